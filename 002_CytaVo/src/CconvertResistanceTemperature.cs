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
}
