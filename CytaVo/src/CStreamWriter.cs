using System;
using System.IO;

public class CStreamWriter
{
    public String path;
    public String path_root;
    public String path_tables;
    public String path_id;

    //---------------------------------------------------------------------
    public CStreamWriter()
    {
        String path_actual = Environment.CurrentDirectory;

        path_root = path_actual + "\\AppData";
        path_tables = path_actual + "\\AppData\\Tables";
        path_id = path_actual + "\\AppData\\ID";
    }

    /// <summary>
    /// Each record is a length-prefixed id string, then Int64, two UInt32 and two Int16, 20 fixed
    /// bytes. Returns false and writes nothing if the file or id is missing.
    /// </summary>
    public bool WriteTableTimeFlag(String adn, String id_single, bool flag)
    {
        String path_table;
        BinaryReader binReader = null;
        BinaryWriter binWriter = null;
        String id;
        int offset, count, a;
        bool found;

        offset = 0;
        count = 0;
        a = 0;
        found = false;

        path_table = path_tables + "\\" + adn + ".data";

        if (!File.Exists(path_table))
        {
            return false;
        }

        // The using closes the file when the search ends, also when an empty or cut record ends
        // the stream.
        using (binReader = new BinaryReader(File.Open(path_table, FileMode.Open, FileAccess.Read, FileShare.Read)))
        // Se busca el registro con el identificador indicado
        do
        {
            count++;
            id = binReader.ReadString();
            // Counts one length byte plus one byte per character. This matches the stored size
            // only for ids under 128 single-byte characters.
            offset += id.Length + 1;
            binReader.ReadInt64();
            binReader.ReadUInt32();
            binReader.ReadUInt32();
            binReader.ReadInt16();
            binReader.ReadInt16();

            if (id == id_single)
            {
                found = true;
                break;
            }

            a = binReader.PeekChar();
        } while (a != -1);

        if (!found)
        {
            return false;
        }

        // The reader is closed first because its FileShare.Read would block this write handle.
        binWriter = new BinaryWriter(File.Open(path_table, FileMode.Open, FileAccess.Write, FileShare.Write));

        if (!flag)
        {
            // True selects the first Int16 of the matched record, false the second.
            offset += 2;
        }

        // Example: the first record with id "AB" gives 3 + 16 + 0 = 19, the first Int16 after its
        // 3-byte id and 16 bytes of Int64 and two UInt32.
        binWriter.Seek(offset + count * 16 + (count - 1) * 4, SeekOrigin.Begin);
        // Two bytes are overwritten in place, so the file length never changes.
        binWriter.Write((short)2);

        // Cerrando el archivo binario
        binWriter.Close();

        return true;
    }

    /// <summary>
    /// Writes the samples 0 to last_index: the key hash and the hash of the body as two strings,
    /// then the body (sample count, unit flag, five device strings, then per sample the time as
    /// ToBinary, the index and the temperature), which the CStreamReader.ReadDataIcon*OpenDialog
    /// methods read back. Returns false when the file cannot be written.
    /// </summary>
    public bool WriteDataIconSaveDialogHASH(String path, DateTime[] time, uint last_index, float[] temperature, bool unit,
                                            String firmware, String serial_number, String part_number, String date_released, String session)
    {
        MemoryStream body = new MemoryStream();
        BinaryWriter binWriter = new BinaryWriter(body);
        CCryptoFile crypto = new CCryptoFile();
        uint i;

        binWriter.Write(last_index + 1);
        binWriter.Write(unit);
        binWriter.Write(firmware);
        binWriter.Write(serial_number);
        binWriter.Write(part_number);
        binWriter.Write(date_released);
        binWriter.Write(session);
        for (i = 0; i <= last_index; i++)
        {
            binWriter.Write(time[i].ToBinary());
            binWriter.Write(i);
            binWriter.Write(temperature[i]);
        }
        binWriter.Flush();

        try
        {
            using (binWriter = new BinaryWriter(File.Open(path, FileMode.Create, FileAccess.Write)))
            {
                binWriter.Write(crypto.GetHashKey());
                body.Position = 0;
                binWriter.Write(crypto.GetHashData(new BinaryReader(body)));
                binWriter.Write(body.ToArray());
            }
        }
        catch (IOException)
        {
            return false;
        }
        return true;
    }
}
