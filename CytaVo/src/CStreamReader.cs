/*
 * Reads the program's binary files with BinaryReader: per-device calibration tables and battery
 * values under AppData, the culture string, and the sample files written by
 * CStreamWriter.WriteDataIconSaveDialogHASH. Most readers check File.Exists, open the file for
 * shared reading, read fields in the order they were written and close it. They return null, 0 or
 * "error" when the file is absent. The three ReadDataIcon*OpenDialog methods parse one layout (two
 * hash strings, a count, a unit flag, five strings, then 16-byte records) and each keeps a
 * different part, while CheckRecordCount bounds array sizes by the bytes left in the file.
 */
using System;
using System.IO;
using System.Windows.Forms;

public class CStreamReader
{
    public String path;
    public String path_root;
    public String path_tables;
    public String path_id;

    //---------------------------------------------------------------------
    public CStreamReader()
    {
        // The paths come from the working directory at construction time, so an instance made
        // after the directory changes points at a different AppData tree.
        String path_actual = Environment.CurrentDirectory;

        path_root = path_actual + "\\AppData";
        path_tables = path_actual + "\\AppData\\Tables";
        path_id = path_actual + "\\AppData\\ID";
    }

    public bool CheckTableCalibration(String adn)
    {
        String path_calibration;

        // The calibration file name is the adn string itself plus ".data" inside the ID folder,
        // the same name ReadTableCalibration opens.
        path_calibration = path_id + "\\" + adn + ".data";

        return File.Exists(path_calibration);
    }

    public float[,] ReadTableCalibration(String adn)
    {
        String path_calibration;
        int i, a;
        float[,] table_calibration = null;
        BinaryReader binReader = null;
        bool flag;
        uint value;

        i = 0;
        a = 0;

        path_calibration = path_id + "\\" + adn + ".data";
        flag = File.Exists(path_calibration);

        if (flag)
        {
            binReader = new BinaryReader(File.Open(path_calibration, FileMode.Open, FileAccess.Read, FileShare.Read));

            // Each row is four floats of 4 bytes, hence 16 bytes per record; a count the file
            // cannot hold throws before any array is allocated.
            value = CheckRecordCount(binReader, binReader.ReadUInt32(), 16);

            table_calibration = new float[value, 4];

            // The position test stops the loop at end of file, so rows past the last complete read
            // keep their default 0 values.
            while (i < value && a != -1)
            {
                table_calibration[i, 0] = binReader.ReadSingle(); //period
                table_calibration[i, 1] = binReader.ReadSingle(); //duration
                table_calibration[i, 2] = binReader.ReadSingle(); //frequency
                table_calibration[i, 3] = binReader.ReadSingle(); //temeprature

                // Example: with count 2 and 32 bytes of rows, the position reaches Length after
                // the second row, a becomes -1 and i is 2.
                a = binReader.BaseStream.Position < binReader.BaseStream.Length ? 0 : -1;
                i++;
            }

            // Cerrando el archivo binario
            binReader.Close();

            return table_calibration;
        }

        return null;
    }

    unsafe public float[] ReadDataIconTemperatureOpenDialog(String path, bool* value)
    {
        BinaryReader binReader = null;
        int i, a;
        float[] Data = null;
        bool flag;
        uint total;

        String hash_key, hash_data, firmware, serial_number, part_number, date_released;

        hash_key = null;
        hash_data = null;
        Data = null;

        i = 0;
        a = 0;
        flag = File.Exists(path);

        if (flag)
        {
            // Se abre el archivo cuyo nombre retorna el dialogo ubicado por el usuario.
            binReader = new BinaryReader(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read));
            // Se lee el cabecera del archivo: 
            hash_key = binReader.ReadString();
            hash_data = binReader.ReadString();
            // The 16-byte size matches one record (8-byte time, 4-byte index, 4-byte temperature);
            // the bytes counted as remaining also include the flag and five strings still ahead.
            total = CheckRecordCount(binReader, binReader.ReadUInt32(), 16);

            Data = new float[total];

            // The unit flag is handed back through the caller's pointer, since the return value
            // carries the temperatures.
            value[0] = binReader.ReadBoolean();

            firmware = binReader.ReadString();
            serial_number = binReader.ReadString();
            part_number = binReader.ReadString();
            date_released = binReader.ReadString();
            binReader.ReadString();

            // Se leen los datos del cuerpo del archivo: se leyen hasta el final del archivo
            while (i < total && a != -1)
            {
                // Time and index are read only to advance to the temperature of the same record.
                binReader.ReadInt64();
                binReader.ReadUInt32();
                Data[i] = binReader.ReadSingle();

                i++;

                // PeekChar returns -1 at end of stream, which ends the loop even when fewer than
                // total records were written.
                a = binReader.PeekChar();
            }

            //Cerrando el archivo binario.
            binReader.Close();

            return Data;
        }
        return null;
    }

    public DateTime[] ReadDataIconTimeOpenDialog(String path)
    {
        BinaryReader binReader = null;
        int i, a;
        DateTime[] Time = null;
        long time;
        bool flag;
        uint total;

        String hash_key, hash_data, firmware, serial_number, part_number, date_released;

        hash_key = null;
        hash_data = null;
        Time = null;

        i = 0;
        a = 0;
        flag = File.Exists(path);

        time = 0;

        if (flag)
        {
            // Se abre el archivo cuyo nombre retorna el dialogo ubicado por el usuario.
            binReader = new BinaryReader(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read));
            // Se lee el cabecera del archivo: 
            hash_key = binReader.ReadString();
            hash_data = binReader.ReadString();
            total = CheckRecordCount(binReader, binReader.ReadUInt32(), 16);

            Time = new DateTime[total];

            binReader.ReadBoolean();

            firmware = binReader.ReadString();
            serial_number = binReader.ReadString();
            part_number = binReader.ReadString();
            date_released = binReader.ReadString();
            binReader.ReadString();

            // Se leen los datos del cuerpo del archivo: se leyen hasta el final del archivo
            while (i < total && a != -1)
            {
                time = binReader.ReadInt64();
                binReader.ReadUInt32();
                // FromBinary turns the Int64 produced by DateTime.ToBinary back into the stored
                // time, keeping its Kind.
                Time[i] = DateTime.FromBinary(time);
                binReader.ReadSingle();

                i++;

                a = binReader.PeekChar();
            }

            //Cerrando el archivo binario.
            binReader.Close();

            return Time;
        }
        return null;

    }

    /// <summary>
    /// Returns the five header strings in file order (firmware, serial number, part number, release
    /// date, session) and reads the records only to walk through them.
    /// </summary>
    public String[] ReadDataIconInfoOpenDialog(String path)
    {
        BinaryReader binReader = null;
        String[] DataInfo = new String[5];
        int i, a;
        bool flag;
        uint total;

        String hash_key, hash_data;

        hash_key = null;
        hash_data = null;
        i = 0;
        a = 0;
        flag = File.Exists(path);

        DataInfo = new String[5];

        if (flag)
        {
            // Se abre el archivo cuyo nombre retorna el dialogo ubicado por el usuario.
            binReader = new BinaryReader(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read));
            // Se lee el cabecera del archivo: 
            hash_key = binReader.ReadString();
            hash_data = binReader.ReadString();
            // The count is not bounded here because no array is sized from it; the loop still
            // stops at end of stream.
            total = binReader.ReadUInt32();

            binReader.ReadBoolean();

            DataInfo[0] = binReader.ReadString();
            DataInfo[1] = binReader.ReadString();
            DataInfo[2] = binReader.ReadString();
            DataInfo[3] = binReader.ReadString();
            DataInfo[4] = binReader.ReadString();

            // Se leen los datos del cuerpo del archivo: se leyen hasta el final del archivo
            while (i < total && a != -1)
            {
                binReader.ReadInt64();
                binReader.ReadUInt32();
                binReader.ReadSingle();
                i++;

                a = binReader.PeekChar();
            }

            //Cerrando el archivo binario.
            binReader.Close();

            return DataInfo;
        }
        return null;
    }

    /// <summary>
    /// True when the file's two leading strings are the key hash and the hash of the rest of the
    /// file, as CStreamWriter.WriteDataIconSaveDialogHASH writes them.
    /// </summary>
    public bool CheckDataIconHash(String path)
    {
        CCryptoFile crypto = new CCryptoFile();
        bool result;

        using (BinaryReader binReader = new BinaryReader(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read)))
        {
            try
            {
                result = crypto.CheckHashKey(binReader.ReadString());
                // C# evaluates the left operand first, so the stored hash string is consumed
                // before GetHashData hashes the rest of the stream; the key result is kept through
                // the && so both checks must pass.
                result = binReader.ReadString() == crypto.GetHashData(binReader) && result;
            }
            catch (EndOfStreamException)
            {
                // A file too short to hold both strings counts as not matching instead of raising.
                result = false;
            }
        }
        return result;
    }

    public String ReadCulture()
    {
        BinaryReader binReader = null;
        String result;
        String data_string = null;

        String path;

        bool flag;

        // The culture file is found under the working directory, not under AppData, and holds one
        // length-prefixed string.
        path = Environment.CurrentDirectory + "\\culture";

        flag = File.Exists(path + "\\culture.data");

        if (flag)
        {
            binReader = new BinaryReader(
                File.Open(path + "\\culture.data", FileMode.Open, FileAccess.Read, FileShare.Read)
                );

            // Se lee todo el contenido del archivo:

            data_string = binReader.ReadString();

            //Cerrando el archivo binario.
            binReader.Close();

            result = data_string;
        }
        else
        {
            result = "error";
        }

        return result;
    }

    /// <summary>
    /// Compares the declared count with what the remaining bytes can hold; example: 40 bytes left
    /// and recordSize 16 allow 40 / 16 = 2 records, so a count of 3 throws and a count of 0 yields
    /// an empty array.
    /// </summary>
    private static uint CheckRecordCount(BinaryReader reader, uint count, int recordSize)
    {
        long remaining = reader.BaseStream.Length - reader.BaseStream.Position;
        if (count > remaining / recordSize)
        {
            // The callers open their readers without using blocks, so the file is closed here
            // before the exception leaves.
            reader.Close();
            throw new InvalidDataException("Record count exceeds file size.");
        }
        return count;
    }

    public float ReadBattery(String adn)
    {
        string path;
        BinaryReader binReader = null;
        float result, data;
        bool flag;
        int n, a;

        n = 0; a = 0;
        // The battery file lives in the Tables folder with a "bat_" prefix, and only its first
        // float is read.
        path = path_tables + "\\" + "bat_" + adn + ".data";

        flag = File.Exists(path);

        if (flag)
        {
            binReader = new BinaryReader( File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read) );
            // Se lee todo el contenido del archivo:
 
            data = binReader.ReadSingle();

            //Cerrando el archivo binario.
            binReader.Close();

            result = data;
        }

        else
        {
            result = 0f;

        }

        return result;

    }

}
