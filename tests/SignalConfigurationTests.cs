/*
 * Checks how signal configurations are obtained, set, copied, deleted and disposed through the
 * Instr and Vna objects from InstrumentTest, and how selectors and errors behave. Instances are
 * cached by name with a leading signal:: prefix stripped, so repeated lookups return the same
 * object until it is deleted or disposed. Power level is kept per port, with the signal-wide value
 * as the fallback, and several tests read back -10 as the default. Driver failures surface as
 * RFmxException carrying the code and the offending token, while bad arguments throw
 * ArgumentException, ArgumentNullException or ObjectDisposedException.
 */
using System;
using NationalInstruments;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.VnaMX;
using Xunit;

public class SignalConfigurationTests : InstrumentTest
{
    [Fact]
    public void OpensDefaultAndNamedSignalConfigurations()
    {
        // The prefixed and bare forms name the same configuration and return the cached instance.
        // An empty name, bare or after the prefix, is an ArgumentException, and null is an
        // ArgumentNullException.
        RFmxVnaMX named = Instr.GetVnaSignalConfiguration("sig1");

        Assert.Same(Vna, Instr.GetVnaSignalConfiguration());
        Assert.Equal("sig1", named.SignalConfigurationName);
        Assert.Same(named, Instr.GetVnaSignalConfiguration("signal::sig1"));
        Assert.NotSame(Vna, named);
        Assert.Throws<ArgumentException>(() => Instr.GetVnaSignalConfiguration(""));
        Assert.Throws<ArgumentException>(() => Instr.GetVnaSignalConfiguration("signal::"));
        Assert.Throws<ArgumentNullException>(() => Instr.GetVnaSignalConfiguration(null));
    }

    [Fact]
    public void SetsAndReadsSignalProperties()
    {
        string port2 = RFmxVnaMX.BuildPortString("", "port2");
        // Only port2 gets its own level, so the signal-wide level and port1, never set, both read
        // the default -10.
        Vna.SetPowerLevel(port2, -3);
        Vna.SetIFBandwidth("", 1000);
        Vna.SetFrequencyList("", new[] { 1e9, 2e9 });
        Vna.SetAveragingEnabled("", RFmxVnaMXAveragingEnabled.True);
        // Calibration ports are set and read as an array, while selected ports come back as one
        // comma-separated string. The port1,port2 value is read without this test setting it.
        Vna.SetCorrectionCalibrationPorts("", new[] { "port1", "port3" });

        Vna.GetPowerLevel(port2, out double port2Level);
        Vna.GetPowerLevel("", out double signalLevel);
        Vna.GetPowerLevel(RFmxVnaMX.BuildPortString("", "port1"), out double port1Level);
        Vna.GetIFBandwidth("", out double bandwidth);
        double[] frequencies = null;
        Vna.GetFrequencyList("", ref frequencies);
        Vna.GetAveragingEnabled("", out RFmxVnaMXAveragingEnabled averaging);
        Vna.GetCorrectionCalibrationPorts("", out string[] calibrationPorts);
        Vna.GetSelectedPorts("", out string selectedPorts);

        Assert.Equal(-3, port2Level);
        Assert.Equal(-10, signalLevel);
        Assert.Equal(-10, port1Level);
        Assert.Equal(1000, bandwidth);
        Assert.Equal(new[] { 1e9, 2e9 }, frequencies);
        Assert.Equal(RFmxVnaMXAveragingEnabled.True, averaging);
        Assert.Equal(new[] { "port1", "port3" }, calibrationPorts);
        Assert.Equal("port1,port2", selectedPorts);
    }

    [Fact]
    public void GenericAttributeCallsReachTheSameValues()
    {
        // Each generic setter takes the property id as an int, and the typed getters below read
        // the same stored values. CorrectionEnabled, written as a bool, reads back both as the
        // enum True and as a bool. The fixture array holds the single complex value set here.
        int fixture = (int)RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureS11;
        Vna.SetAttributeDouble("", (int)RFmxVnaMXPropertyId.SweepDelay, 0.25);
        Vna.SetAttributeInt("", (int)RFmxVnaMXPropertyId.AveragingCount, 8);
        Vna.SetAttributeString("", (int)RFmxVnaMXPropertyId.GroundTerminatedPorts, "port4");
        Vna.SetAttributeBool("", (int)RFmxVnaMXPropertyId.CorrectionEnabled, true);
        Vna.SetAttributeDoubleArray("", (int)RFmxVnaMXPropertyId.FrequencyList, new[] { 5e8 });
        Vna.SetAttributeComplexDoubleArray("", fixture, new[] { new ComplexDouble(1, -2) });

        Vna.GetSweepDelay("", out double sweepDelay);
        Vna.GetAveragingCount("", out int averagingCount);
        Vna.GetGroundTerminatedPorts("", out string groundPorts);
        Vna.GetCorrectionEnabled("", out RFmxVnaMXCorrectionEnabled correction);
        Vna.GetAttributeBool("", (int)RFmxVnaMXPropertyId.CorrectionEnabled, out bool correctionAsBool);
        double[] frequencies = null;
        Vna.GetAttributeDoubleArray("", (int)RFmxVnaMXPropertyId.FrequencyList, ref frequencies);
        ComplexDouble[] s11 = null;
        Vna.GetCorrectionCalibrationCalkitElectronicFixtureS11("", ref s11);

        Assert.Equal(0.25, sweepDelay);
        Assert.Equal(8, averagingCount);
        Assert.Equal("port4", groundPorts);
        Assert.Equal(RFmxVnaMXCorrectionEnabled.True, correction);
        Assert.True(correctionAsBool);
        Assert.Equal(new[] { 5e8 }, frequencies);
        Assert.Equal(new ComplexDouble(1, -2), Assert.Single(s11));
    }

    [Fact]
    public void ResetBringsTheDefaultsBack()
    {
        string port2 = RFmxVnaMX.BuildPortString("", "port2");
        Vna.SetPowerLevel("", -20);
        Vna.SetPowerLevel(port2, -5);
        Vna.SetIFBandwidth("", 10);

        // Resetting port2's own level makes it fall back to the signal-wide -20, not to a default.
        // ResetToDefault then restores the signal defaults: -10 and an IF bandwidth of 100000.
        Vna.ResetAttribute(port2, RFmxVnaMXPropertyId.PowerLevel);
        Vna.GetPowerLevel(port2, out double afterPortReset);
        Vna.ResetToDefault("");
        Vna.GetPowerLevel("", out double level);
        Vna.GetIFBandwidth("", out double bandwidth);

        Assert.Equal(-20, afterPortReset);
        Assert.Equal(-10, level);
        Assert.Equal(100000, bandwidth);
    }

    [Fact]
    public void SelectorNamingTheSignalIsRejected()
    {
        // A selector may not name a signal, even after a port token or in a different letter case.
        // A null selector or null value throws ArgumentNullException.
        Assert.Throws<ArgumentException>(() => Vna.SetPowerLevel("signal::other", 0));
        Assert.Throws<ArgumentException>(() => Vna.SetPowerLevel("port::port1/Signal::other", 0));
        Assert.Throws<ArgumentNullException>(() => Vna.GetPowerLevel(null, out _));
        Assert.Throws<ArgumentNullException>(() => Vna.SetSelectedPorts("", null));
    }

    [Fact]
    public void CloneCopiesTheSourceValues()
    {
        RFmxVnaMX source = Instr.GetVnaSignalConfiguration("source");
        source.SetPowerLevel("", -7);
        source.SetPowerLevel(RFmxVnaMX.BuildPortString("", "port3"), -2);

        // The copy's name drops the signal:: prefix, and the copy is registered for later lookup.
        // Both the signal-wide and the port3 levels are copied, and a later change on the copy
        // leaves the source at -7. Cloning again onto an existing name fails with RFmxException.
        source.CloneSignalConfiguration("signal::copy", out RFmxVnaMX copy);
        copy.GetPowerLevel("", out double level);
        copy.GetPowerLevel(RFmxVnaMX.BuildPortString("", "port3"), out double port3Level);
        copy.SetPowerLevel("", 0);
        source.GetPowerLevel("", out double sourceLevel);

        Assert.Equal("copy", copy.SignalConfigurationName);
        Assert.Same(copy, Instr.GetVnaSignalConfiguration("copy"));
        Assert.Equal(-7, level);
        Assert.Equal(-2, port3Level);
        Assert.Equal(-7, sourceLevel);
        Assert.Throws<RFmxException>(() => source.CloneSignalConfiguration("copy", out _));
    }

    [Fact]
    public void DeleteRemovesTheSignalOnTheInstrument()
    {
        RFmxVnaMX named = Instr.GetVnaSignalConfiguration("doomed");
        named.SetPowerLevel("", 3);

        // Deleting returns 0 and disposes the object. A new lookup of the name gives a new
        // instance back at the default -10, so the 3 set earlier is gone. A second delete on the
        // disposed object still returns 0.
        Assert.Equal(0, named.DeleteSignalConfiguration());
        RFmxVnaMX again = Instr.GetVnaSignalConfiguration("doomed");
        again.GetPowerLevel("", out double level);

        Assert.True(named.IsDisposed);
        Assert.NotSame(named, again);
        Assert.Equal(-10, level);
        Assert.Throws<ObjectDisposedException>(() => named.GetPowerLevel("", out _));
        Assert.Throws<ObjectDisposedException>(() => named.Initiate("", ""));
        Assert.Equal(0, named.DeleteSignalConfiguration());
    }

    [Fact]
    public void DisposedConfigurationsThrow()
    {
        RFmxVnaMX named = Instr.GetVnaSignalConfiguration("short-lived");
        // After disposal, calls on either object throw ObjectDisposedException, and Instr hands
        // out new instances, including a working default configuration.
        named.Dispose();
        Vna.Dispose();

        Assert.Throws<ObjectDisposedException>(() => named.SetIFBandwidth("", 1));
        Assert.Throws<ObjectDisposedException>(() => Vna.GetError(out _, out _));
        Assert.NotSame(named, Instr.GetVnaSignalConfiguration("short-lived"));
        Instr.GetVnaSignalConfiguration().GetPowerLevel("", out double level);
        Assert.Equal(-10, level);
    }

    [Fact]
    public void DriverErrorsThrowWithDescriptionAndCode()
    {
        // Each driver failure is expected to put the rejected token (port9, bogus7) or the type
        // involved (string) in the message, together with its error code.
        var unknownPort = Assert.Throws<RFmxException>(() => Vna.SetPowerLevel(RFmxVnaMX.BuildPortString("", "port9"), 0));
        var wrongType = Assert.Throws<RFmxException>(() => Vna.GetAttributeDouble("", (int)RFmxVnaMXPropertyId.SelectedPorts, out _));
        var unknownToken = Assert.Throws<RFmxException>(() => Vna.GetPowerLevel("bogus7", out _));

        Assert.Contains("port9", unknownPort.Message);
        Assert.Contains("Error code: -200004", unknownPort.Message);
        Assert.Contains("string", wrongType.Message);
        Assert.Contains("-200006", wrongType.Message);
        Assert.Contains("bogus7", unknownToken.Message);
        Assert.Contains("-200002", unknownToken.Message);
    }

    [Fact]
    public void ErrorQueriesReturnCodeAndText()
    {
        Assert.Throws<RFmxException>(() => Vna.SetPowerLevel(RFmxVnaMX.BuildPortString("", "port5"), 0));

        Vna.GetError(out int errorCode, out string errorDescription);
        Vna.GetWarning(out int warningCode, out string warningDescription);
        // GetErrorString looks up text for any code, not only a pending one. The port error's text
        // mentions port1 to port4, and code 0 maps to "No error.".
        Vna.GetErrorString(-200004, out string portText);
        Vna.GetErrorString(0, out string noErrorText);

        // The exception carried the error, so none is left pending on the session.
        Assert.Equal(0, errorCode);
        Assert.Equal("", errorDescription);
        Assert.Equal(0, warningCode);
        Assert.Equal("", warningDescription);
        Assert.Contains("port1 to port4", portText);
        Assert.Equal("No error.", noErrorText);
    }

    [Fact]
    public void ClosedSessionGivesInvalidHandleAndANewSessionStartsAfresh()
    {
        // A unique session name keeps this test's state apart from sessions opened elsewhere. A
        // second RFmxInstrMX under the same name sees the level 1 set through the first.
        string name = "closing-" + Guid.NewGuid().ToString("N");
        var first = new RFmxInstrMX(name, "");
        RFmxVnaMX vna = first.GetVnaSignalConfiguration();
        vna.SetPowerLevel("", 1);
        var shared = new RFmxInstrMX(name, "");
        shared.GetVnaSignalConfiguration().GetPowerLevel("", out double sharedLevel);

        // After Close, calls on the old configuration throw RFmxException carrying -200001, not
        // ObjectDisposedException. A session opened afterwards under the same name reads the
        // default -10.
        first.Close();
        var e = Assert.Throws<RFmxException>(() => vna.GetPowerLevel("", out _));
        var second = new RFmxInstrMX(name, "");
        second.GetVnaSignalConfiguration().GetPowerLevel("", out double freshLevel);
        second.Close();

        Assert.Equal(1, sharedLevel);
        Assert.Contains("-200001", e.Message);
        Assert.Equal(-10, freshLevel);
    }

    [Fact]
    public void BuildsSelectorStrings()
    {
        // Builders add a prefix (result::, port::, ckit::, conn::, calel::) only when it is
        // missing in any letter case, and join a non-empty parent with a slash. An empty result
        // name yields an empty string, index builders append the number with no separator, and
        // segment index -1 gives segment::all.
        Assert.Equal("result::r1", RFmxVnaMX.BuildResultString("r1"));
        Assert.Equal("RESULT::r1", RFmxVnaMX.BuildResultString("RESULT::r1"));
        Assert.Equal("", RFmxVnaMX.BuildResultString(""));
        Assert.Equal("port::port2", RFmxVnaMX.BuildPortString("", "port2"));
        Assert.Equal("sparam0/PORT::port1", RFmxVnaMX.BuildPortString("sparam0", "PORT::port1"));
        Assert.Equal("result::r/port::port1", RFmxVnaMX.BuildPortString("result::r", "port1"));
        Assert.Equal("sparam3", RFmxVnaMX.BuildSParameterString("", 3));
        Assert.Equal("result::r/wave2", RFmxVnaMX.BuildWaveString("result::r", 2));
        Assert.Equal("segment::all", RFmxVnaMX.BuildSegmentString("", -1));
        Assert.Equal("calstep0", RFmxVnaMX.BuildCalstepString("", 0));
        Assert.Equal("ckit::k", RFmxVnaMX.BuildCalkitString("", "k"));
        Assert.Equal("ckit::k", RFmxVnaMX.BuildCalkitString("", "ckit::k"));
        Assert.Equal("ckit::k/conn::c", RFmxVnaMX.BuildConnectorString("ckit::k", "c"));
        Assert.Equal("ckit::k/calel::e", RFmxVnaMX.BuildCalibrationElementString("ckit::k", "calel::e"));
        // A null parent or a null name throws ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => RFmxVnaMX.BuildPortString(null, "port1"));
        Assert.Throws<ArgumentNullException>(() => RFmxVnaMX.BuildCalkitString("", null));
    }
}
