/*
 * Exercises the calibration workflow of the Vna session inherited from InstrumentTest. The
 * workflow covers configuring a sweep and kit, stepping through acquisitions, saving calsets,
 * managing and reading them back, and applying correction to S-parameter measurements. Calibrate
 * runs a complete two-port mechanical SOLT calibration over the three points in Frequencies, and
 * most tests start from the calset cal1 it saves. Calls must follow a fixed order: frequency list,
 * ports, kit and method, initiate, acquire every step, then save. Several tests check that this
 * order is enforced. Most tests make all driver calls first and assert afterwards, so the captured
 * values show the state at each point.
 */
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using NationalInstruments;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.VnaMX;
using Xunit;

public class CalibrationTests : InstrumentTest
{
    /// <summary>
    /// Calibrate takes start, stop and point count from this array, so it must stay evenly spaced.
    /// 1e9 to 2e9 in three points gives exactly 1e9, 1.5e9 and 2e9, which ManagesCalsets compares
    /// against the saved frequency grid.
    /// </summary>
    static readonly double[] Frequencies = { 1e9, 1.5e9, 2e9 };

    void Calibrate(string calsetName)
    {
        Vna.ConfigureFrequencyListStartStopPoints("", Frequencies[0], Frequencies[^1], Frequencies.Length);
        Vna.SetCorrectionCalibrationPorts("", new[] { "port1", "port2" });
        Vna.SetCorrectionCalibrationCalkitType("", RFmxVnaMXCorrectionCalibrationCalkitType.Mechanical);
        Vna.SetCorrectionCalibrationMethod("", RFmxVnaMXCorrectionCalibrationMethod.Solt);
        Vna.CalibrationInitiate("");
        // The step count depends on the ports, kit type and method set above and is read only
        // after CalibrationInitiate; for two ports with SOLT the tests expect seven.
        Vna.GetCorrectionCalibrationStepCount("", out int steps);
        for (int step = 0; step < steps; step++)
        {
            // Every step must be acquired before CalibrationSave succeeds;
            // CalibratesAndSavesACalset shows that saving with one step missing throws.
            Vna.CalibrationAcquire(RFmxVnaMX.BuildCalstepString("", step), 10);
        }
        Vna.CalibrationSave("", calsetName);
    }

    string[] CalsetNames()
    {
        // The driver fills the array through the ref parameter, so starting from null is enough;
        // callers compare the result in list order.
        string[] names = null;
        Vna.GetAllCalsetNames("", ref names);
        return names;
    }

    [Fact]
    public void CalibratesAndSavesACalset()
    {
        // Same setup as Calibrate, written out so the loop can read each step's description and
        // hold back the last acquisition.
        Vna.ConfigureFrequencyListStartStopPoints("", 1e9, 2e9, 3);
        Vna.SetCorrectionCalibrationPorts("", new[] { "port1", "port2" });
        Vna.SetCorrectionCalibrationCalkitType("", RFmxVnaMXCorrectionCalibrationCalkitType.Mechanical);
        Vna.SetCorrectionCalibrationMethod("", RFmxVnaMXCorrectionCalibrationMethod.Solt);

        Vna.CalibrationInitiate("");
        Vna.GetCorrectionCalibrationStepCount("", out int steps);
        string[] descriptions = new string[steps];
        for (int step = 0; step < steps; step++)
        {
            // The description is read for every step, including the last one, which is not
            // acquired in this loop.
            Vna.GetCorrectionCalibrationStepDescription(RFmxVnaMX.BuildCalstepString("", step), out descriptions[step]);
            // All steps but the last are acquired here, leaving the session one step short so the
            // two throwing calls below can be checked.
            if (step < steps - 1)
            {
                Vna.CalibrationAcquire(RFmxVnaMX.BuildCalstepString("", step), 10);
            }
        }
        Assert.Throws<RFmxException>(() => Vna.CalibrationSave("", "cal1"));
        // Valid step indices run from 0 to steps - 1, so index steps is out of range and throws.
        Assert.Throws<RFmxException>(() => Vna.CalibrationAcquire(RFmxVnaMX.BuildCalstepString("", steps), 10));
        Vna.CalibrationAcquire(RFmxVnaMX.BuildCalstepString("", steps - 1), 10);
        // With the final step acquired the save succeeds and ends the session, which is why
        // acquiring step 0 afterwards throws.
        Vna.CalibrationSave("", "cal1");

        // Two ports with SOLT give 2 × 3 + 1 = 7 steps. Descriptions 0, 5 and 6 check the first
        // step, the last per-port step and the thru.
        Assert.Equal(7, steps);
        Assert.Equal("Connect Open to port1", descriptions[0]);
        Assert.Equal("Connect Load to port2", descriptions[5]);
        Assert.Equal("Connect Thru between port1 and port2", descriptions[6]);
        Assert.Equal(new[] { "cal1" }, CalsetNames());
        Assert.Throws<RFmxException>(() => Vna.CalibrationAcquire(RFmxVnaMX.BuildCalstepString("", 0), 10));
    }

    [Fact]
    public void CalibrationRulesFollowTheKitAndTheState()
    {
        // Initiating before any frequency list is configured throws.
        Assert.Throws<RFmxException>(() => Vna.CalibrationInitiate(""));
        Vna.ConfigureFrequencyListStartStopPoints("", 1e9, 2e9, 3);
        // The kit type is left at its default here; with three ports and that default the test
        // expects a single step.
        Vna.SetCorrectionCalibrationPorts("", new[] { "port1", "port2", "port3" });

        Vna.CalibrationInitiate("");
        Vna.GetCorrectionCalibrationStepCount("", out int electronicSteps);
        // One step is acquired and then aborted, so nothing from this session is kept.
        Vna.CalibrationAcquire(RFmxVnaMX.BuildCalstepString("", 0), 10);
        Vna.CalibrationAbort("");
        Vna.SetCorrectionCalibrationCalkitType("", RFmxVnaMXCorrectionCalibrationCalkitType.Mechanical);
        Vna.CalibrationInitiate("");
        Vna.GetCorrectionCalibrationStepCount("", out int solSteps);
        // Setting this list does not throw. The final assertion only checks that
        // CalibrationInitiate fails afterwards, with the second session still open and port7 in
        // the list.
        Vna.SetCorrectionCalibrationPorts("", new[] { "port1", "port7" });

        Assert.Equal(1, electronicSteps);
        // The mechanical kit with the same three ports raises the count to nine, three per port.
        Assert.Equal(9, solSteps);
        // The second session acquired nothing, so saving throws, and the next assertion shows no
        // calset exists at all.
        Assert.Throws<RFmxException>(() => Vna.CalibrationSave("", "aborted"));
        Assert.Empty(CalsetNames());
        Assert.Throws<RFmxException>(() => Vna.CalibrationInitiate(""));
    }

    [Fact]
    public void ManagesCalsets()
    {
        Calibrate("cal1");
        // A random file name in the temp folder keeps repeated or parallel runs from sharing a
        // file.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cal");

        // Copying keeps the source, so cal1 and cal2 both exist until cal1 is cleared.
        Vna.CopyCalset("", "cal1", "cal2");
        string[] afterCopy = CalsetNames();
        Vna.CalsetSaveToFile("", "cal1", path);
        Vna.ClearCalset("", "cal1");
        string[] afterClear = CalsetNames();
        Vna.CalsetLoadFromFile("", "loaded", path);
        // The file is deleted right after loading, so the final assertion that loading from the
        // same path throws depends on this deletion.
        File.Delete(path);

        double[] grid = null, loadedGrid = null;
        Vna.CalsetGetFrequencyGrid("", "cal2", RFmxVnaMXCalFrequencyGrid.Directivity, ref grid);
        Vna.CalsetGetFrequencyGrid("", "loaded", RFmxVnaMXCalFrequencyGrid.Directivity, ref loadedGrid);
        ComplexSingle[] tracking = null, loadedTracking = null;
        Vna.CalsetGetErrorTerm("", "cal2", RFmxVnaMXCalErrorTerm.ReflectionTracking, "port2", "port2", ref tracking);
        Vna.CalsetGetErrorTerm("", "loaded", RFmxVnaMXCalErrorTerm.ReflectionTracking, "port2", "port2", ref loadedTracking);

        Assert.Equal(new[] { "cal1", "cal2" }, afterCopy);
        Assert.Equal(new[] { "cal2" }, afterClear);
        // Names come back in creation order, with the loaded calset after cal2.
        Assert.Equal(new[] { "cal2", "loaded" }, CalsetNames());
        Assert.Equal(Frequencies, grid);
        // The loaded calset must match the copy in grid and error terms, so the file round trip
        // keeps the data exactly.
        Assert.Equal(grid, loadedGrid);
        Assert.Equal(tracking, loadedTracking);
        // Once cleared, cal1 can neither be cleared again nor used as a copy source.
        Assert.Throws<RFmxException>(() => Vna.ClearCalset("", "cal1"));
        Assert.Throws<RFmxException>(() => Vna.CopyCalset("", "cal1", "cal3"));
        Assert.Throws<RFmxException>(() => Vna.CalsetLoadFromFile("", "missing", path));
    }

    [Fact]
    public void ReadsErrorTerms()
    {
        Calibrate("cal1");

        ComplexSingle[] directivity = null, transmission = null, loadMatch = null;
        // Each error term is addressed by a port pair: directivity uses one port twice, while
        // transmission tracking and load match take two distinct ports.
        Vna.CalsetGetErrorTerm("", "cal1", RFmxVnaMXCalErrorTerm.Directivity, "port1", "port1", ref directivity);
        Vna.CalsetGetErrorTerm("", "cal1", RFmxVnaMXCalErrorTerm.TransmissionTracking, "port2", "port1", ref transmission);
        Vna.CalsetGetErrorTerm("", "cal1", RFmxVnaMXCalErrorTerm.LoadMatch, "port2", "port1", ref loadMatch);

        Assert.Equal(Frequencies.Length, directivity.Length);
        // Expected values are directivity 0.05 + 0j and transmission tracking of magnitude 0.9.
        // The tracking is compared through √(re² + im²), so its phase is free. Load match must
        // have a real part of exactly zero.
        Assert.All(directivity, d => { AssertNear(0.05, d.Real, 1e-6); AssertNear(0, d.Imaginary, 1e-6); });
        Assert.All(transmission, t => AssertNear(0.9, Math.Sqrt(t.Real * t.Real + t.Imaginary * t.Imaginary), 1e-5));
        Assert.All(loadMatch, m => Assert.Equal(0f, m.Real));
        Assert.Throws<RFmxException>(() => Vna.CalsetGetErrorTerm("", "nope", RFmxVnaMXCalErrorTerm.Directivity, "port1", "port1", ref directivity));
        // Transmission tracking between a port and itself throws, and so does any term for port3,
        // which was not calibrated.
        Assert.Throws<RFmxException>(() => Vna.CalsetGetErrorTerm("", "cal1", RFmxVnaMXCalErrorTerm.TransmissionTracking, "port1", "port1", ref directivity));
        Assert.Throws<RFmxException>(() => Vna.CalsetGetErrorTerm("", "cal1", RFmxVnaMXCalErrorTerm.Directivity, "port3", "port3", ref directivity));
        double[] grid = null;
        // An unknown calset name fails for the frequency grid as it does for error terms.
        Assert.Throws<RFmxException>(() => Vna.CalsetGetFrequencyGrid("", "nope", RFmxVnaMXCalFrequencyGrid.Directivity, ref grid));
    }

    [Fact]
    public void AppliesCorrection()
    {
        Calibrate("cal1");
        // The single 5 GHz point differs from the calset grid. Restoring the Stimulus
        // configuration below replaces it, which is why s21 has Frequencies.Length points.
        Vna.SetFrequencyList("", new[] { 5e9 });
        Vna.SelectMeasurements("", RFmxVnaMXMeasurementTypes.SParams, false);
        Vna.SParams.Configuration.SetNumberOfSParameters("", 2);
        // Index 0 holds S21 and index 1 holds S11; the fetches below use the same indices.
        Vna.SParams.Configuration.ConfigureSParameter(RFmxVnaMX.BuildSParameterString("", 0), "S21");
        Vna.SParams.Configuration.ConfigureSParameter(RFmxVnaMX.BuildSParameterString("", 1), "S11");

        Vna.SelectActiveCalset("", "cal1", RFmxVnaMXRestoreConfiguration.Stimulus);
        Vna.SetCorrectionEnabled("", RFmxVnaMXCorrectionEnabled.True);
        Vna.Initiate("", "");
        float[] s21 = null, s11 = null, rawS21 = null;
        Vna.SParams.Results.FetchRealData(RFmxVnaMX.BuildSParameterString("", 0), 10, ref s21);
        Vna.SParams.Results.FetchRealData(RFmxVnaMX.BuildSParameterString("", 1), 10, ref s11);
        Vna.GetCorrectionActiveCalsetName("", out string active);
        // Disabling correction and initiating again yields raw S21 from the same stimulus.
        Vna.SetCorrectionEnabled("", RFmxVnaMXCorrectionEnabled.False);
        Vna.Initiate("", "");
        Vna.SParams.Results.FetchRealData(RFmxVnaMX.BuildSParameterString("", 0), 10, ref rawS21);

        Assert.Equal("cal1", active);
        Assert.Equal(Frequencies.Length, s21.Length);
        // Corrected S21 is expected at 20·log10(0.5) ≈ -6.02 dB and raw S21 at 20·log10(0.45) ≈
        // -6.94 dB. The ratio 0.45 / 0.5 = 0.9 matches the transmission tracking magnitude
        // ReadsErrorTerms expects.
        Assert.All(s21, v => AssertNear(20 * Math.Log10(0.5), v));
        Assert.All(s11, v => AssertNear(-20, v));
        Assert.All(rawS21, v => AssertNear(20 * Math.Log10(0.45), v));
        // Selecting an unknown calset throws, whatever the restore option.
        Assert.Throws<RFmxException>(() => Vna.SelectActiveCalset("", "nope", RFmxVnaMXRestoreConfiguration.None));
    }

    [Fact]
    public void CorrectionNeedsACalsetOfTheSameFrequencies()
    {
        Calibrate("cal1");
        // With None the calset's stimulus is not restored. The list set next gives 1, 1.5 and 2.5
        // GHz, whose last point does not match the calset's 2 GHz.
        Vna.SelectActiveCalset("", "cal1", RFmxVnaMXRestoreConfiguration.None);
        Vna.SetCorrectionEnabled("", RFmxVnaMXCorrectionEnabled.True);
        Vna.SetFrequencyList("", new[] { 1e9, 1.5e9, 2.5e9 });
        Vna.SelectMeasurements("", RFmxVnaMXMeasurementTypes.SParams, false);
        Vna.SParams.Configuration.ConfigureSParameter(RFmxVnaMX.BuildSParameterString("", 0), "S21");
        Vna.Initiate("", "");

        float[] s21 = null;
        Vna.SParams.Results.FetchRealData(RFmxVnaMX.BuildSParameterString("", 0), 10, ref s21);

        // S21 is expected at the raw 0.45 level: with the grids mismatched, correction is not
        // applied, and no error is raised.
        Assert.All(s21, v => AssertNear(20 * Math.Log10(0.45), v));
    }

    [Fact]
    public void ConfiguresPortSubsetAndFixtureData()
    {
        // Configuring a subset also turns it on, as the enabled read-back shows.
        Vna.ConfigureCorrectionPortSubset("", new[] { "port2", "port3" });
        Vna.GetCorrectionPortSubsetPorts("", out string[] subset);
        Vna.GetCorrectionPortSubsetEnabled("", out RFmxVnaMXCorrectionPortSubsetEnabled enabled);

        var s11 = new[] { new ComplexDouble(0.1, 0.2), new ComplexDouble(0.3, 0.4) };
        var s21 = new[] { new ComplexDouble(0.9, 0), new ComplexDouble(0.8, -0.1) };
        var s12 = new[] { new ComplexDouble(0.7, 0), new ComplexDouble(0.6, 0.1) };
        var s22 = new[] { new ComplexDouble(0.05, 0), new ComplexDouble(0.04, 0.01) };
        // Each S-parameter array has one entry per frequency, two points here.
        Vna.ConfigurevCalFixtureData("", new[] { 1e9, 2e9 }, s11, s21, s12, s22, RFmxVnaMXCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation.Port2TowardsvCal);
        ComplexDouble[] readS11 = null, readS21 = null, readS12 = null, readS22 = null;
        Vna.GetCorrectionCalibrationCalkitElectronicFixtureS11("", ref readS11);
        Vna.GetCorrectionCalibrationCalkitElectronicFixtureS21("", ref readS21);
        Vna.GetCorrectionCalibrationCalkitElectronicFixtureS12("", ref readS12);
        Vna.GetCorrectionCalibrationCalkitElectronicFixtureS22("", ref readS22);
        Vna.GetCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation("", out var orientation);

        Assert.Equal(new[] { "port2", "port3" }, subset);
        Assert.Equal(RFmxVnaMXCorrectionPortSubsetEnabled.True, enabled);
        // Equality is exact, so the fixture values must come back unchanged.
        Assert.Equal(s11, readS11);
        Assert.Equal(s21, readS21);
        Assert.Equal(s12, readS12);
        Assert.Equal(s22, readS22);
        Assert.Equal(RFmxVnaMXCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation.Port2TowardsvCal, orientation);
        // A subset naming port6 is rejected immediately.
        Assert.Throws<RFmxException>(() => Vna.ConfigureCorrectionPortSubset("", new[] { "port1", "port6" }));
    }

    [Fact]
    public void UnequalFixtureArraysFailBeforeTheDriver()
    {
        var one = new[] { new ComplexDouble(1, 0) };
        var two = new[] { new ComplexDouble(1, 0), new ComplexDouble(2, 0) };

        // s21 has two points while the others have one, so the call raises ArgumentException
        // rather than RFmxException. Its message names the arrays frequency, s11, s21, s12, s22.
        var e = Assert.Throws<ArgumentException>(() => Vna.ConfigurevCalFixtureData("signal::ignored", new[] { 1e9 }, one, two, one, one, default));
        // A null s12 and an empty s22 next to one-point arrays are accepted, so null and empty
        // arrays are not counted as a length mismatch; s12 then reads back empty.
        Vna.ConfigurevCalFixtureData("", new[] { 1e9 }, one, one, null, new ComplexDouble[0], default);
        ComplexDouble[] s12 = null;
        Vna.GetCorrectionCalibrationCalkitElectronicFixtureS12("", ref s12);

        Assert.Contains("frequency,s11,s21,s12,s22", e.Message);
        Assert.Empty(s12);
    }
}
