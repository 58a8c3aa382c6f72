using System;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.VnaMX;
using Xunit;

/// <summary>
/// Opens an instrument session of its own for each test (tests run in parallel) and its default
/// VNA signal configuration; closes the session afterwards.
/// </summary>
public abstract class InstrumentTest : IDisposable
{
    protected readonly RFmxInstrMX Instr;
    protected readonly RFmxVnaMX Vna;

    protected InstrumentTest()
    {
        Instr = new RFmxInstrMX(GetType().Name + "-" + Guid.NewGuid().ToString("N"), "");
        Vna = Instr.GetVnaSignalConfiguration();
    }

    public void Dispose()
    {
        Instr.Close();
    }

    protected static void AssertNear(double expected, double actual, double tolerance = 1e-3)
    {
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
    }

    /// <summary>Phases in degrees are equal modulo 360; the measured one is wrapped to (-180, 180].</summary>
    protected static void AssertWrappedPhase(double expected, double actual)
    {
        Assert.InRange(actual, -180.0, 180.0);
        double difference = ((actual - expected) % 360 + 540) % 360 - 180;
        AssertNear(0, difference, 1e-2);
    }
}
