using System;


internal class CConvertResistanceTemperature
{

    //  VARIABLES DENIFINITION  -----------------------------------------------------------------------------------------------------------------

    public float CoefficientA;
    public float CoefficientB;
    public float Ro;

    public CConvertResistanceTemperature()
    {
        float constant_pow;
        constant_pow = (float)Math.Pow(10, -3);
        CoefficientA = (float)((3.90802001953125) * constant_pow);

        constant_pow = (float)Math.Pow(10, -7);
        CoefficientB = (float)((-5.802000045776367) * constant_pow);

        Ro = 1000;
    }

    public float TemperatureToResistance(float _temperature)
    {
        float resistance;
        float first_part;
        float second_part;

        first_part = (float)((double)(CoefficientA) * (_temperature));
        second_part = (float)((CoefficientB * (Math.Pow(_temperature, 2))));

        resistance = (float)((Ro * (1.0 + first_part + second_part)));

        return resistance;
    }

    public float ResistanceToTemperature(float _resistance)
    {
        float _temperature;

        float first_part;
        float sqrt_part;
        float second_part;
        float third_part;
        float num;

        num = (float)((1 - ((double)(_resistance) / Ro)));

        third_part = (float)(Math.Pow(CoefficientA, 2));
        first_part = (float)(Math.Sqrt(third_part - (4.0 * CoefficientB * num)));
        second_part = (float)((2.0 * CoefficientB));
        sqrt_part = (float)((-CoefficientA + (double)first_part));

        _temperature = (float)(((double)sqrt_part / second_part));

        return _temperature;
    }

    /// <summary>
    /// Turns a raw sample, the sensor oscillator's frequency, into a temperature through a
    /// calibration table (rows of period, duration, frequency, temperature in rising frequency):
    /// linear in frequency between the resistances of the two rows that enclose it, the first or
    /// last pair outside the table.
    /// </summary>
    public float FrequencyToTemperature(float[,] table, float frequency)
    {
        int i = 1;
        float resistance_low, resistance_high;

        while (i < table.GetLength(0) - 1 && table[i, 2] < frequency)
        {
            i++;
        }
        resistance_low = TemperatureToResistance(table[i - 1, 3]);
        resistance_high = TemperatureToResistance(table[i, 3]);

        return ResistanceToTemperature(resistance_low + (resistance_high - resistance_low) * (frequency - table[i - 1, 2]) / (table[i, 2] - table[i - 1, 2]));
    }
}
