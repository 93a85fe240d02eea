/*
 * Encrypts and decrypts text with Triple DES and produces MD5 digests as Base64 strings. Encriptar
 * and Desencriptar each derive the cipher key afresh as the MD5 digest of the key field, so text
 * round-trips only between instances holding the same key string. GetHashKey and CheckHashKey
 * expose or compare that same key digest, and GetHashData digests whatever remains of a stream. No
 * state is kept between calls apart from the key.
 */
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
        byte[] textBytes;

        UTF8Encoding utf8 = null;
        byte[] keyHash = null;
        ICryptoTransform ct;

        utf8 = new UTF8Encoding();

        textBytes = utf8.GetBytes(texto);
        md5 = new MD5CryptoServiceProvider();

        // The 16-byte MD5 digest is the Triple DES key; with 16 bytes, the first 8 are reused as
        // the third key part.
        keyHash = md5.ComputeHash(utf8.GetBytes(key));
        md5.Clear();

        des = new TripleDESCryptoServiceProvider();
        des.Key = keyHash;
        // ECB enciphers each 8-byte block on its own with no IV, so Desencriptar must use the same
        // mode and padding to read the result.
        des.Mode = CipherMode.ECB;
        // PKCS7 always adds padding: a 5-byte text becomes one 8-byte block and an 8-byte text
        // becomes two, so even an empty string yields one block.
        des.Padding = PaddingMode.PKCS7;

        ct = des.CreateEncryptor();
        encriptado = ct.TransformFinalBlock(textBytes, 0, textBytes.Length);

        des.Clear();

        // Base64 turns every 3 bytes into 4 characters, so one 8-byte block becomes 12 characters.
        return Convert.ToBase64String(encriptado, 0, encriptado.Length);
    }
    public string Desencriptar(string texto)
    {
        TripleDESCryptoServiceProvider des;
        MD5CryptoServiceProvider md5;
        UTF8Encoding utf8;

        byte[] cifrado = null;
        byte[] decriptado;

        ICryptoTransform ct;
        byte[] keyHash = null;

        // Throws FormatException when texto is not Base64; a wrong key or altered data shows up as
        // a CryptographicException when the padding check fails.
        cifrado = Convert.FromBase64String(texto);

        utf8 = new UTF8Encoding();

        md5 = new MD5CryptoServiceProvider();
        keyHash = md5.ComputeHash(utf8.GetBytes(key));
        md5.Clear();

    
        des = new TripleDESCryptoServiceProvider();
        des.Key = keyHash;
        des.Mode = CipherMode.ECB;
        des.Padding = PaddingMode.PKCS7;

        ct = des.CreateDecryptor();
        decriptado = ct.TransformFinalBlock(cifrado, 0, cifrado.Length);
        des.Clear();

        return utf8.GetString(decriptado);
    }
    public string GetHash(string texto)
    {
        MD5CryptoServiceProvider md5;
        string hash = null;
        UTF8Encoding utf8 = null;

        utf8 = new UTF8Encoding();
        md5 = new MD5CryptoServiceProvider();
                

        // The returned array is ignored because md5.Hash holds the same digest after the call.
        md5.ComputeHash(utf8.GetBytes(texto));
        // A 16-byte MD5 digest always gives 24 Base64 characters ending in "==".
        hash = Convert.ToBase64String(md5.Hash);

        return hash;

    }
    public string GetHashKey()
    {
        MD5CryptoServiceProvider md5;
        string hash = null;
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
        UTF8Encoding utf8 = null;

        utf8 = new UTF8Encoding();
        md5 = new MD5CryptoServiceProvider();
    

        md5.ComputeHash(utf8.GetBytes(key));
        hash = Convert.ToBase64String(md5.Hash);

        // Ordinal, case-sensitive string comparison of the two Base64 digests.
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
        MD5CryptoServiceProvider md5;

        Stream query_data = null;

        string hash = null;

        query_data = br.BaseStream;
        // Only the bytes from the current position to the end are hashed; the stream must report
        // Length and Position, and the difference must fit in an int.
        int num_bytes = (((int)query_data.Length) - ((int)query_data.Position));
        datos = new byte[num_bytes ];

        for (i = 0; i < datos.Length; i++)
        {
            // Leaves the reader at the end of the stream.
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
