using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class CCryptoFile : IDisposable
{
    string key;

    public CCryptoFile()
    {
        key = "CRYPTO_KEY_PLACEHOLDER";
    }
    private void FreeManagedResources()
    {

    }

    public string Encriptar(string texto)
    {
        TripleDESCryptoServiceProvider des;
        byte[] encriptado;

        MD5CryptoServiceProvider md5 = null;
        byte[] md5Source;

        UTF8Encoding utf8 = null;
        byte[] savedPwd = null;
        md5Source = null;
        md5 = null;
        ICryptoTransform ct;

        des = null;
        ct = null;
        encriptado = null;
        utf8 = new UTF8Encoding();

        md5Source = utf8.GetBytes(texto);
        md5 = new MD5CryptoServiceProvider();

        savedPwd = md5.ComputeHash(utf8.GetBytes(key));
        md5.Clear();

        des = new TripleDESCryptoServiceProvider();
        des.Key = savedPwd;
        des.Mode = CipherMode.ECB;
        des.Padding = PaddingMode.PKCS7;

        ct = des.CreateEncryptor();
        encriptado = ct.TransformFinalBlock(md5Source, 0, md5Source.Length);

        des.Clear();

        return Convert.ToBase64String(encriptado, 0, encriptado.Length);
    }
    public string Desencriptar(string texto)
    {
        TripleDESCryptoServiceProvider des;
        MD5CryptoServiceProvider md5;
        UTF8Encoding utf8;

        byte[] Buffer = null;
        utf8 = null;
        md5 = null;
        byte[] decriptado;

        ICryptoTransform ct;
        byte[] txtCifrado = null;
        des = null;
        ct = null;
        decriptado = null;

        Buffer = Convert.FromBase64String(texto);

        utf8 = new UTF8Encoding();

        md5 = new MD5CryptoServiceProvider();
        txtCifrado = md5.ComputeHash(utf8.GetBytes(key));
        md5.Clear();

    
        des = new TripleDESCryptoServiceProvider();
        des.Key = txtCifrado;
        des.Mode = CipherMode.ECB;
        des.Padding = PaddingMode.PKCS7;

        ct = des.CreateDecryptor();
        decriptado = ct.TransformFinalBlock(Buffer, 0, Buffer.Length);
        des.Clear();

        return utf8.GetString(decriptado);
    }
    public string GetHash(string texto)
    {
        MD5CryptoServiceProvider md5;
        string hash = null;
        md5 = null;
        hash = null;
        UTF8Encoding utf8 = null;

        utf8 = new UTF8Encoding();
        md5 = new MD5CryptoServiceProvider();
                

        md5.ComputeHash(utf8.GetBytes(texto));
        hash = Convert.ToBase64String(md5.Hash);

        return hash;

    }
    public string GetHashKey()
    {
        MD5CryptoServiceProvider md5;
        string hash = null;
        md5 = null;
        hash = null;
        UTF8Encoding utf8 = null;

        utf8 = new UTF8Encoding();
        md5 = new MD5CryptoServiceProvider();


        md5.ComputeHash(utf8.GetBytes(key));
        hash = Convert.ToBase64String(md5.Hash);

        return hash;

    }
    public bool CheckHashKey(string hash_txt)
    {
        MD5CryptoServiceProvider md5;
        bool resultado;
        string hash;
        md5 = null;
        hash = null;
        UTF8Encoding utf8 = null;

        utf8 = new UTF8Encoding();
        md5 = new MD5CryptoServiceProvider();
    

        md5.ComputeHash(utf8.GetBytes(key));
        hash = Convert.ToBase64String(md5.Hash);

        if (hash == hash_txt)
        {
            resultado = true;
        }
        else
        {
            resultado = false;
        }

        return resultado;
    }
    public string GetHashData(BinaryReader br)
    {
        int i;
        byte[] datos;
        int a;
        MD5CryptoServiceProvider md5;

        datos = null;
        md5 = null;
        Stream query_data = null;

        string hash = null;

        query_data = br.BaseStream;
        int num_bytes = (((int)query_data.Length) - ((int)query_data.Position));
        datos = new byte[num_bytes ];

        a = 0;
        int b = 0;

        i = 0;

        for (i = 0; i < datos.Length; i++)
        {
            datos[i] = br.ReadByte();
        }
        md5 = new MD5CryptoServiceProvider();
        md5.ComputeHash(datos);
        hash = Convert.ToBase64String(md5.Hash);

        return hash;
    }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                FreeManagedResources();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
}
