// Measures S21 from 1 GHz to 3 GHz in 5 points and prints frequency and magnitude in dB, a line each.
using System;
using System.Globalization;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.VnaMX;

// Opens the instrument named by the first argument, or VNA1 without one, runs one S-parameter
// measurement and prints its points; the finally block disposes the configuration and then closes
// the instrument even when a step throws.
var instrument = new RFmxInstrMX(args.Length > 0 ? args[0] : "VNA1", "");
RFmxVnaMX vna = instrument.GetVnaSignalConfiguration();
try
{
    vna.ConfigureFrequencyListStartStopPoints("", 1e9, 3e9, 5);
    vna.SelectMeasurements("", RFmxVnaMXMeasurementTypes.SParams, false);
    string s21 = RFmxVnaMX.BuildSParameterString("", 0);
    vna.SParams.Configuration.ConfigureSParameter(s21, "S21");
    vna.Initiate("", "");
    vna.WaitForMeasurementComplete("", 10);

    double[] frequencies = null;
    float[] magnitudes = null;
    vna.GetFrequencyList("", ref frequencies);
    vna.SParams.Results.FetchRealData(s21, 10, ref magnitudes);
    for (int i = 0; i < frequencies.Length; i++)
    {
        // Dividing by 1e9 turns 1.5e9 Hz into 1.500, and invariant culture keeps the decimal point
        // a dot on any locale.
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,8:0.000} GHz  S21 {1,8:0.000} dB", frequencies[i] / 1e9, magnitudes[i]));
    }
}
finally
{
    vna.Dispose();
    instrument.Close();
}
