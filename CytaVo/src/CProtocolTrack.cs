using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

public class CProtocolTrack : IDisposable
{
    public SerialPort m_serialPort;
    public CProtocolTrack()
    {

    }

    private void FreeManagedResources()
    {

    }

    public bool ProcesaRespuesta(ref tTrama pet, ref tTrama rec)
    {
        if (TestErrores(ref pet, ref rec))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    

    public bool TestErrores(ref tTrama pet, ref tTrama rec)
    {
        ushort CRC_Calculado;
        ushort CRC_Recibido;

        CRC_Calculado = GetCRC(ref rec, (uint)((rec.length - 2)));
        CRC_Recibido = (ushort)(rec.Buff[rec.length - 2] | (rec.Buff[rec.length - 1] << 8));

        if (CRC_Calculado != CRC_Recibido)
        {
            return true;
        }
        else if (rec.Buff[0] == 119)
        {
            return true;
        }
        else if (CRC_Calculado == CRC_Recibido && CRC_Recibido == 0 && CRC_Calculado == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public ushort GetCRC(ref tTrama ptr, uint size)
    {
        ushort CRC16;
        int i;

        int j;
        byte lsb;

        CRC16 = 0;

        for (i = 0; i < (size ); i++)
        {
            CRC16 = ((ushort)(CRC16 ^ (ptr.Buff[i])));
            for (j = 0; j < (0x8); j++)
            {
                lsb = (byte)(CRC16 & 0x1);
                CRC16 = (ushort)((CRC16 >> 1));
                if (lsb != 0)
                {
                    CRC16 = ((ushort)(CRC16 ^ 0xA001));
                }
            }
        }

        return CRC16;
    }

    /// <summary>
    /// Sends pet and receives the reply into rec, whose length the caller sets to the expected
    /// reply length. A refusal ('w') is three bytes long. True means error, as in
    /// ProcesaRespuesta, and covers a port that cannot be opened and a reply that does not
    /// arrive within the port's ReadTimeout.
    /// </summary>
    public bool EnviaTrama(ref tTrama pet, ref tTrama rec)
    {
        ushort crc;
        int received = 0;

        crc = GetCRC(ref pet, (uint)(pet.length - 2));
        pet.Buff[pet.length - 2] = (byte)(crc & 0xFF);
        pet.Buff[pet.length - 1] = (byte)(crc >> 8);
        try
        {
            if (!m_serialPort.IsOpen)
            {
                m_serialPort.Open();
            }
            m_serialPort.DiscardInBuffer();
            m_serialPort.Write(pet.Buff, 0, pet.length);
            while (received < rec.length)
            {
                received += m_serialPort.Read(rec.Buff, received, rec.length - received);
                if (rec.Buff[0] == 119)
                {
                    rec.length = 3;
                }
            }
        }
        catch (Exception)
        {
            // Closed, so that the next exchange opens the port afresh: a logger plugged in again
            // is a new device behind the same name.
            m_serialPort.Close();
            return true;
        }
        return ProcesaRespuesta(ref pet, ref rec);
    }

    private static tTrama NewTrama(char command, int payload)
    {
        tTrama trama;
        trama.length = payload + 3;
        trama.Buff = new byte[trama.length];
        trama.Buff[0] = (byte)command;
        return trama;
    }

    private bool Command(ref tTrama pet, int reply_payload, out tTrama rec)
    {
        rec = NewTrama(' ', reply_payload);
        return EnviaTrama(ref pet, ref rec);
    }

    public bool WriteSynch()
    {
        tTrama pet = NewTrama('S', 0), rec;
        return Command(ref pet, 0, out rec);
    }

    /// <summary>
    /// Reads the 11 status words, in the order of Main_Window's *_status fields, and the session
    /// id.
    /// </summary>
    public bool ReadStatus(ushort[] status, out string id_single)
    {
        tTrama pet = NewTrama('I', 0), rec;
        int i;

        id_single = null;
        if (Command(ref pet, 2 * 11 + 16, out rec))
        {
            return true;
        }
        for (i = 0; i < 11; i++)
        {
            status[i] = BitConverter.ToUInt16(rec.Buff, 1 + 2 * i);
        }
        id_single = System.Text.Encoding.ASCII.GetString(rec.Buff, 23, 16).TrimEnd('\0');
        return false;
    }

    public bool ReadSamples(ushort first, byte count, ushort[] samples, int offset)
    {
        tTrama pet = NewTrama('R', 3), rec;
        int i;

        BitConverter.GetBytes(first).CopyTo(pet.Buff, 1);
        pet.Buff[3] = count;
        if (Command(ref pet, 2 * count, out rec))
        {
            return true;
        }
        for (i = 0; i < count; i++)
        {
            samples[offset + i] = BitConverter.ToUInt16(rec.Buff, 1 + 2 * i);
        }
        return false;
    }

    public bool WriteProgram(uint start, ushort samples_rate, ushort samples_number, ushort battery, string id_single)
    {
        tTrama pet = NewTrama('P', 4 + 2 + 2 + 2 + 16), rec;
        byte[] id = System.Text.Encoding.ASCII.GetBytes(id_single);

        BitConverter.GetBytes(start).CopyTo(pet.Buff, 1);
        BitConverter.GetBytes(samples_rate).CopyTo(pet.Buff, 5);
        BitConverter.GetBytes(samples_number).CopyTo(pet.Buff, 7);
        BitConverter.GetBytes(battery).CopyTo(pet.Buff, 9);
        Array.Copy(id, 0, pet.Buff, 11, Math.Min(id.Length, 16));
        return Command(ref pet, 0, out rec);
    }

    /// <summary>
    /// Tries a status request on each port name in turn and leaves m_serialPort set to the first
    /// that answers; with none, the port keeps its name. Progress is reported as a percentage with
    /// the port name as UserState. Serves the main window and the port dialog alike.
    /// </summary>
    public bool SearchPort(BackgroundWorker worker, DoWorkEventArgs e)
    {
        String[] names = SerialPort.GetPortNames();
        String name = m_serialPort.PortName;
        ushort[] status = new ushort[11];
        string id_single;
        bool found;
        int i;

        Array.Sort(names);
        worker.ReportProgress(0);
        for (i = 0; i < names.Length; i++)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                break;
            }
            worker.ReportProgress((i + 1) * 100 / names.Length, names[i]);
            m_serialPort.Close();
            m_serialPort.PortName = names[i];
            found = !ReadStatus(status, out id_single);
            // Closed again so that the dialogs can still rename the port.
            m_serialPort.Close();
            if (found)
            {
                return true;
            }
        }
        m_serialPort.PortName = name;
        return false;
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

public struct tTrama
{
    public byte[] Buff;
    public int length;
}
