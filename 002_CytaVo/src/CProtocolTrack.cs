using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel.Design;

public class CProtocolTrack : IDisposable
{
    public SerialPort m_serialPort;
    public CProtocolTrack()
    {

    }

    private void kt()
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
        CRC_Recibido = (ushort)((((ushort)((rec.Buff[rec.length - 2] & 0xFF))) | (((ushort)((rec.Buff[rec.length - 1] & 0xFF))) << 8)));

        if (CRC_Calculado != CRC_Recibido)
        {
            return true;
        }
        else if (rec.Buff[0] == 119)
        {
            return true;
        }
        else if ((Convert.ToInt32((CRC_Calculado == CRC_Recibido)) & Convert.ToInt32((CRC_Recibido == 0)) & Convert.ToInt32((CRC_Calculado == 0))) != 0)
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
        ushort cont1;
        byte cont2;

        CRC16 = 0;

        for (i = 0; i < (size ); i++)
        {
            CRC16 = ((ushort)(CRC16 ^ (ptr.Buff[i])));
            for (j = 0; j < (0x8); j++)
            {
                cont2 = (byte)((CRC16 & 0x1));
                CRC16 = (ushort)((CRC16 >> 1));
                if (cont2 != 0)
                {
                    CRC16 = ((ushort)(CRC16 ^ 0xA001));
                }
            }
        }

        cont1 = CRC16;

        return cont1;
    }

    protected virtual void Dispose(bool disposing) {
        if (disposing) {
            kt();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
