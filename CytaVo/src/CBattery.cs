using System;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;


public class CBattery
{
    public CBattery()
    {
    }

    public void program(ref float battery_level)
    {
        battery_level = battery_level - 1.0f / 100.0f;
    }

    /// <summary>
    /// High byte is the whole part, low byte the hundredths: 0x033B gives 3 + 59/100 = 3.59, and
    /// 0x0364 gives 4.0 because a low byte above 99 spills over.
    /// </summary>
    public float decode(ushort battery_short)
    {
        float battery_float = 0;
        byte TempLSB;
        byte TempMSB;

        TempLSB = (byte)((battery_short & 0xFF));
        TempMSB = (byte)(((battery_short >> 8) & 0xFF));

        battery_float = (float)(TempMSB + (TempLSB / 100.0));

        return battery_float;
    }

    /// <summary>
    /// Meant for 0 to 255.99, since the whole part keeps only its low eight bits.
    /// </summary>
    public ushort EncodeBattery(float battery_float)
    {
        ushort code_battery = 0;

        byte tempMSB;
        byte tempLSB;

        tempMSB = (byte)((uint)battery_float & 0xFF);
        // Rounded, as a float such as 3.59 is stored just below its hundredths.
        tempLSB = (byte)((uint)Math.Round(((double)battery_float - tempMSB) * 100.0) & 0xFF);

        code_battery = (ushort)(code_battery | tempMSB); //Cast to ushort prevents loss due to type promotion.
        code_battery = (ushort)(code_battery << 8);
        code_battery = (ushort)(code_battery | tempLSB); //Cast to ushort prevents loss due to type promotion.

        return code_battery;
    }
}
