/*
 * Exercises S-parameter, wave and IQ measurements through the Vna object from InstrumentTest, and
 * compares fetched traces with closed-form values built from RawTransmission and RawReflection.
 * Most tests follow the same order: configure a frequency list, select a measurement, call
 * Initiate, then fetch. MeasureSParameters and FetchSParameterReal are the shared path. The first
 * sets up and runs a sweep over Frequencies, and the second pulls one trace in whatever format and
 * units the selector currently has. Later tests cover named results, run control, and a signal
 * with nothing enabled, which cannot commit.
 */
using System;
using System.Linq;
using System.Numerics;
using NationalInstruments;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.VnaMX;
using Xunit;

public class MeasurementTests : InstrumentTest
{
    // Points that keep the 1.5 ns transmission phase off the +-180 degree seam.
    static readonly double[] Frequencies = { 1.1e9, 1.3e9, 1.5e9, 1.7e9, 1.9e9 };

    /// <summary>What the instrument reads of the simulated device before correction.</summary>
    static Complex RawTransmission(double f) => Complex.FromPolarCoordinates(0.45, -2 * Math.PI * f * 1.5e-9);

    /// <summary>
    /// Reflection is a fixed 0.05 plus a 0.09 term that rotates with a 0.6 ns delay, so its
    /// magnitude stays between 0.04 and 0.14. It never reaches zero, which keeps the 20·log10
    /// expectations finite.
    /// </summary>
    static Complex RawReflection(double f) => 0.05 + Complex.FromPolarCoordinates(0.09, -2 * Math.PI * f * 0.6e-9);

    /// <summary>
    /// Runs one S-parameter sweep over Frequencies with one trace per name, where trace i is
    /// addressed as BuildSParameterString("", i). resultName goes to Initiate, and an empty name
    /// stores into the default result, as KeepsNamedResults shows.
    /// </summary>
    void MeasureSParameters(string resultName, params string[] sParameters)
    {
        // Start, stop and point count reproduce Frequencies exactly only because its points are
        // evenly spaced: (1.9e9 - 1.1e9) / (5 - 1) = 0.2e9. With uneven spacing the expectations
        // would be computed at frequencies that were never measured.
        Vna.ConfigureFrequencyListStartStopPoints("", Frequencies[0], Frequencies[^1], Frequencies.Length);
        Vna.SelectMeasurements("", RFmxVnaMXMeasurementTypes.SParams, false);
        // The count fixes how many sparamN selectors exist;
        // SParameterRulesRejectWhatTheyCannotMeasure shows that an index past it cannot be
        // fetched.
        Vna.SParams.Configuration.SetNumberOfSParameters("", sParameters.Length);
        for (int i = 0; i < sParameters.Length; i++)
        {
            Vna.SParams.Configuration.ConfigureSParameter(RFmxVnaMX.BuildSParameterString("", i), sParameters[i]);
        }
        Vna.Initiate("", resultName);
        // Waits up to 10 seconds so that the callers' fetches read a finished sweep.
        Vna.WaitForMeasurementComplete("", 10);
    }

    /// <summary>
    /// Returns one float per frequency point, with a 10 second timeout. The array starts null and
    /// is filled by the call. Whether the values are dB, linear or degrees depends on the format
    /// and units currently set on the selector, which callers change between fetches.
    /// </summary>
    float[] FetchSParameterReal(string selector)
    {
        float[] data = null;
        Vna.SParams.Results.FetchRealData(selector, 10, ref data);
        return data;
    }

    [Fact]
    public void ConfiguresTheFrequencyList()
    {
        // Five points from 1 GHz to 3 GHz are spaced (3e9 - 1e9) / 4 = 0.5 GHz apart, giving the
        // list asserted below. Zero points, a stop below start and a zero start are each expected
        // to throw.
        Vna.ConfigureFrequencyListStartStopPoints("", 1e9, 3e9, 5);
        double[] frequencies = null;
        Vna.GetFrequencyList("", ref frequencies);

        Assert.Equal(new[] { 1e9, 1.5e9, 2e9, 2.5e9, 3e9 }, frequencies);
        Assert.Throws<RFmxException>(() => Vna.ConfigureFrequencyListStartStopPoints("", 1e9, 3e9, 0));
        Assert.Throws<RFmxException>(() => Vna.ConfigureFrequencyListStartStopPoints("", 3e9, 1e9, 5));
        Assert.Throws<RFmxException>(() => Vna.ConfigureFrequencyListStartStopPoints("", 0, 1e9, 5));
    }

    [Fact]
    public void MeasuresSParameters()
    {
        // S21 becomes sparam0 and S11 becomes sparam1, in argument order.
        MeasureSParameters("", "S21", "S11");
        string s21 = RFmxVnaMX.BuildSParameterString("", 0);
        string s11 = RFmxVnaMX.BuildSParameterString("", 1);

        // Before SetFormat the traces come back as dB magnitude, so S21 reads 20·log10(0.45) ≈
        // -6.94. The phase format is set only on the s21 selector, and the complex fetch still
        // returns the full values after that change.
        float[] s21Magnitude = FetchSParameterReal(s21);
        float[] s11Magnitude = FetchSParameterReal(s11);
        Vna.SParams.Configuration.SetFormat(s21, RFmxVnaMXSParamsFormat.Phase);
        float[] s21Phase = FetchSParameterReal(s21);
        ComplexSingle[] s21Complex = null;
        Vna.SParams.Results.FetchComplexData(s21, 10, ref s21Complex);

        Assert.Equal(Frequencies.Length, s21Magnitude.Length);
        for (int k = 0; k < Frequencies.Length; k++)
        {
            Complex expected = RawTransmission(Frequencies[k]);
            AssertNear(20 * Math.Log10(0.45), s21Magnitude[k]);
            AssertNear(20 * Math.Log10(RawReflection(Frequencies[k]).Magnitude), s11Magnitude[k]);
            // The expected phase is passed unwrapped. At 1.1 GHz it is -360·1.1e9·1.5e-9 = -594
            // degrees, which wraps to 126. The five points wrap to 126, 18, -90, 162 and 54, so
            // none lies within 18 degrees of ±180.
            AssertWrappedPhase(-360 * Frequencies[k] * 1.5e-9, s21Phase[k]);
            // ComplexSingle values are single precision, so the real and imaginary parts are
            // compared within 1e-5.
            AssertNear(expected.Real, s21Complex[k].Real, 1e-5);
            AssertNear(expected.Imaginary, s21Complex[k].Imaginary, 1e-5);
        }
    }

    [Fact]
    public void SParameterFormatsFollowTheirSettings()
    {
        MeasureSParameters("", "S21");
        string s21 = RFmxVnaMX.BuildSParameterString("", 0);

        // Linear units give the raw 0.45 instead of its dB value.
        Vna.SParams.Configuration.SetMagnitudeUnits(s21, RFmxVnaMXSParamsMagnitudeUnits.Linear);
        float[] linear = FetchSParameterReal(s21);
        Vna.SParams.Configuration.SetFormat(s21, RFmxVnaMXSParamsFormat.Phase);
        Vna.SParams.Configuration.SetPhaseTraceType(s21, RFmxVnaMXSParamsPhaseTraceType.Unwrapped);
        float[] unwrapped = FetchSParameterReal(s21);
        Vna.SParams.Configuration.SetFormat(s21, RFmxVnaMXSParamsFormat.Complex);

        Assert.All(linear, value => AssertNear(0.45, value));
        // Unwrapped phase is checked as differences from the first point, which cancels whatever
        // whole turns the trace starts at. For k = 1 the step is -360·0.2e9·1.5e-9 = -108 degrees,
        // and for k = 4 it is -432, past a full turn, which a wrapped trace could not show.
        for (int k = 1; k < Frequencies.Length; k++)
        {
            AssertNear(-360 * (Frequencies[k] - Frequencies[0]) * 1.5e-9, unwrapped[k] - unwrapped[0], 1e-2);
        }
        // After the switch to Complex format, the real-valued fetch is expected to throw.
        Assert.Throws<RFmxException>(() => FetchSParameterReal(s21));
    }

    [Fact]
    public void SParameterRulesRejectWhatTheyCannotMeasure()
    {
        MeasureSParameters("", "S21");
        string sparam0 = RFmxVnaMX.BuildSParameterString("", 0);

        // Each call is expected to throw: port 5 in S51, a name that does not start with S, a
        // selector without an sparam index, and fetching sparam1 when only one S-parameter was
        // configured.
        Assert.Throws<RFmxException>(() => Vna.SParams.Configuration.ConfigureSParameter(sparam0, "S51"));
        Assert.Throws<RFmxException>(() => Vna.SParams.Configuration.ConfigureSParameter(sparam0, "X21"));
        Assert.Throws<RFmxException>(() => Vna.SParams.Configuration.ConfigureSParameter("", "S21"));
        Assert.Throws<RFmxException>(() => FetchSParameterReal(RFmxVnaMX.BuildSParameterString("", 1)));
        Assert.Throws<RFmxException>(() => Vna.SelectMeasurements("", (RFmxVnaMXMeasurementTypes)8, false));
    }

    [Fact]
    public void EnableAllTracesMeasuresEveryPortPair()
    {
        Vna.ConfigureFrequencyListStartStopPoints("", 1e9, 2e9, 3);
        // Passing true turns on every trace, and the four asserted below match a 2×2 port set such
        // as the port1,port2 selection read in SignalConfigurationTests.
        Vna.SelectMeasurements("", RFmxVnaMXMeasurementTypes.SParams, true);
        Vna.Initiate("", "");

        Vna.SParams.Configuration.GetNumberOfSParameters("", out int count);
        // Trace index 1 receives on port1 from source port2, that is S12. Its magnitude equals the
        // forward 0.45, so the reverse path reads the same transmission.
        Vna.SParams.Configuration.GetReceiverPort(RFmxVnaMX.BuildSParameterString("", 1), out string receiver);
        Vna.SParams.Configuration.GetSourcePort(RFmxVnaMX.BuildSParameterString("", 1), out string source);
        float[] s12 = FetchSParameterReal(RFmxVnaMX.BuildSParameterString("", 1));

        Assert.Equal(4, count);
        Assert.Equal("port1", receiver);
        Assert.Equal("port2", source);
        Assert.All(s12, value => AssertNear(20 * Math.Log10(0.45), value));
    }

    [Fact]
    public void MeasuresWaves()
    {
        Vna.ConfigureFrequencyListStartStopPoints("", 1e9, 3e9, 5);
        Vna.SelectMeasurements("", RFmxVnaMXMeasurementTypes.Waves, false);
        // port1 is set to -10 dBm and the signal-wide level to 0 afterwards. The -10 in the dBm
        // expectation shows the port value still governs after the later signal-wide set.
        Vna.SetPowerLevel(RFmxVnaMX.BuildPortString("", "port1"), -10);
        Vna.SetPowerLevel("", 0);
        string wave0 = RFmxVnaMX.BuildWaveString("", 0);
        // b21 is read on the Test receiver, as asserted below, and reconfiguring the wave to c21
        // is expected to be rejected.
        Vna.Waves.Configuration.ConfigureWave(wave0, "b21");
        Vna.Initiate("", "");

        float[] dBm = null, watts = null, dBmV = null;
        Vna.Waves.Results.FetchRealData(wave0, 10, ref dBm);
        Vna.Waves.Configuration.SetMagnitudeUnits(wave0, RFmxVnaMXWavesMagnitudeUnits.W);
        Vna.Waves.Results.FetchRealData(wave0, 10, ref watts);
        Vna.Waves.Configuration.SetMagnitudeUnits(wave0, RFmxVnaMXWavesMagnitudeUnits.dBmV);
        Vna.Waves.Results.FetchRealData(wave0, 10, ref dBmV);
        Vna.Waves.Configuration.GetReceiver(wave0, out RFmxVnaMXWavesReceiver receiver);

        // Amplitude is in square-root watts. -10 dBm is 1e-4 W, so 0.45·√1e-4 = 0.0045, which
        // gives 2.025e-5 W and -10 + 20·log10(0.45) ≈ -16.94 dBm. Across 50 ohms it is
        // 0.0045·√50·1000 ≈ 31.8 mV, about 30.05 dBmV.
        double amplitude = 0.45 * Math.Sqrt(1e-4);
        Assert.Equal(RFmxVnaMXWavesReceiver.Test, receiver);
        Assert.All(dBm, value => AssertNear(-10 + 20 * Math.Log10(0.45), value));
        Assert.All(watts, value => AssertNear(amplitude * amplitude, value, 1e-9));
        Assert.All(dBmV, value => AssertNear(20 * Math.Log10(amplitude * Math.Sqrt(50) * 1000), value));
        Assert.Throws<RFmxException>(() => Vna.Waves.Configuration.ConfigureWave(wave0, "c21"));
    }

    [Fact]
    public void ReferenceReceiverReadsTheIncidentWave()
    {
        Vna.ConfigureFrequencyListStartStopPoints("", 1e9, 2e9, 2);
        Vna.SelectMeasurements("", RFmxVnaMXMeasurementTypes.Waves, false);
        Vna.Waves.Configuration.SetNumberOfWaves("", 2);
        // With the level left at its default -10 dBm, a11 reads the full incident level. a21 is
        // expected at 0.45·0.01 = 0.0045 of it: -10 + 20·log10(0.0045) ≈ -56.94 dBm.
        Vna.Waves.Configuration.ConfigureWave(RFmxVnaMX.BuildWaveString("", 0), "a11");
        Vna.Waves.Configuration.ConfigureWave(RFmxVnaMX.BuildWaveString("", 1), "a21");
        Vna.Initiate("", "");

        float[] incident = null, leakage = null;
        Vna.Waves.Results.FetchRealData(RFmxVnaMX.BuildWaveString("", 0), 10, ref incident);
        Vna.Waves.Results.FetchRealData(RFmxVnaMX.BuildWaveString("", 1), 10, ref leakage);

        Assert.All(incident, value => AssertNear(-10, value));
        Assert.All(leakage, value => AssertNear(-10 + 20 * Math.Log10(0.45 * 0.01), value));
    }

    [Fact]
    public void FetchesIQData()
    {
        Vna.ConfigureFrequencyListStartStopPoints("", 1e9, 2e9, 3);
        Vna.SelectMeasurements("", RFmxVnaMXMeasurementTypes.IQ, false);
        // A 0.4 ms acquisition with a sample interval of 1e-4 s, the reciprocal of the 10 kHz IF
        // bandwidth, gives 0.0004 / 1e-4 = 4 samples per frequency point, so three points yield
        // the 12 samples asserted.
        Vna.IQ.Configuration.SetAcquisitionTime("", 0.0004);
        Vna.SetIFBandwidth("", 10000);
        Vna.IQ.Configuration.SetReceiverPort("", "port2");
        Vna.Initiate("", "");

        ComplexWaveform<ComplexSingle> waveform = null;
        Vna.IQ.Results.FetchData("", 10, ref waveform);
        ComplexSingle[] samples = waveform.GetRawData();

        Assert.Equal(3 * 4, waveform.SampleCount);
        AssertNear(1e-4, waveform.PrecisionTiming.SampleInterval.TotalSeconds, 1e-12);
        AssertNear(0, waveform.PrecisionTiming.TimeOffset.TotalSeconds, 1e-12);
        double[] frequencies = { 1e9, 1.5e9, 2e9 };
        // Samples are grouped by point, so i / 4 picks the frequency: samples 0-3 at 1 GHz, 4-7 at
        // 1.5 GHz and 8-11 at 2 GHz. Each sample is the transmission scaled by √1e-4 = 0.01.
        for (int i = 0; i < samples.Length; i++)
        {
            Complex expected = RawTransmission(frequencies[i / 4]) * Math.Sqrt(1e-4);
            AssertNear(expected.Real, samples[i].Real, 1e-6);
            AssertNear(expected.Imaginary, samples[i].Imaginary, 1e-6);
        }
    }

    [Fact]
    public void KeepsNamedResults()
    {
        // r1 holds the S21 run. sparam0 is then changed to S11 and stored as r2, and a last run
        // goes to the default result, which the names list leaves out but defaultExists reports.
        MeasureSParameters("r1", "S21");
        Vna.SParams.Configuration.ConfigureSParameter(RFmxVnaMX.BuildSParameterString("", 0), "S11");
        Vna.Initiate("", "r2");
        Vna.Initiate("", "");

        Vna.GetAllNamedResultNames("", out string[] names, out bool defaultExists);
        float[] r1 = FetchSParameterReal(RFmxVnaMX.BuildSParameterString(RFmxVnaMX.BuildResultString("r1"), 0));
        float[] r2 = FetchSParameterReal(RFmxVnaMX.BuildSParameterString(RFmxVnaMX.BuildResultString("r2"), 0));
        // Clearing r1 leaves only r2, and ClearAllNamedResults empties the named list while the
        // default result survives. After that, fetching r2 or clearing r1 again throws.
        Vna.ClearNamedResult(RFmxVnaMX.BuildResultString("r1"));
        Vna.GetAllNamedResultNames("", out string[] afterClear, out _);
        Vna.ClearAllNamedResults("");
        Vna.GetAllNamedResultNames("", out string[] afterClearAll, out bool defaultStillExists);

        Assert.Equal(new[] { "r1", "r2" }, names);
        Assert.True(defaultExists);
        AssertNear(20 * Math.Log10(0.45), r1[0]);
        AssertNear(20 * Math.Log10(RawReflection(Frequencies[0]).Magnitude), r2[0]);
        Assert.Equal(new[] { "r2" }, afterClear);
        Assert.Empty(afterClearAll);
        Assert.True(defaultStillExists);
        Assert.Throws<RFmxException>(() => FetchSParameterReal(RFmxVnaMX.BuildSParameterString(RFmxVnaMX.BuildResultString("r2"), 0)));
        Assert.Throws<RFmxException>(() => Vna.ClearNamedResult(RFmxVnaMX.BuildResultString("r1")));
    }

    [Fact]
    public void ControlsTheRun()
    {
        // A second signal named other supplies the distinct handle compared at the end.
        RFmxVnaMX other = Instr.GetVnaSignalConfiguration("other");
        Vna.SelectMeasurements("", RFmxVnaMXMeasurementTypes.SParams, false);
        // A measurement is selected but this test has not yet configured a frequency list, so
        // Commit and Initiate are expected to throw. Once the list is set, Commit returns 0.
        Assert.Throws<RFmxException>(() => Vna.Commit(""));
        Assert.Throws<RFmxException>(() => Vna.Initiate("", ""));
        Vna.ConfigureFrequencyListStartStopPoints("", 1e9, 2e9, 2);

        Assert.Equal(0, Vna.Commit(""));
        Vna.Initiate("", "");
        // No wait follows Initiate, yet the run is expected to be done. Aborting a finished run
        // still returns 0.
        Vna.CheckMeasurementStatus("", out bool isDone);
        Assert.True(isDone);
        Assert.Equal(0, Vna.AbortMeasurements(""));
        // Each signal configuration reports its own nonzero handle.
        Vna.GetVecmInstanceHandle("", out long handle);
        other.GetVecmInstanceHandle("", out long otherHandle);
        Assert.NotEqual(0, handle);
        Assert.NotEqual(handle, otherHandle);
    }

    [Fact]
    public void NothingEnabledCannotRun()
    {
        Vna.ConfigureFrequencyListStartStopPoints("", 1e9, 2e9, 2);
        // Only the frequency list is configured and S-parameters start disabled, so Commit throws
        // until SetMeasurementEnabled turns them on.
        Vna.SParams.Configuration.GetMeasurementEnabled("", out bool enabled);

        Assert.False(enabled);
        Assert.Throws<RFmxException>(() => Vna.Commit(""));
        Vna.SParams.Configuration.SetMeasurementEnabled("", true);
        Assert.Equal(0, Vna.Commit(""));
    }
}
