/*
 * Exercises the calibration-kit manager on the Vna session: creating kits, adding connectors and
 * calibration elements, and setting and reading every property. It also covers validating,
 * exporting and importing kits, and loading element S-parameters from Touchstone files. DefineKit
 * builds one fully populated kit, kit1 with connector c1 and element open1. AssertKitAsDefined
 * reads every property back and compares it with what DefineKit wrote, and tests pair the two
 * around operations that must preserve a kit. Temporary files get random names and are deleted
 * within each test.
 */
using System;
using System.IO;
using NationalInstruments;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.VnaMX;
using Xunit;

public class CalkitTests : InstrumentTest
{
    /// <summary>
    /// Connector and Element extend Kit, so they address c1 and open1 inside kit1; they refer to
    /// nothing until DefineKit creates those items.
    /// </summary>
    static readonly string Kit = RFmxVnaMX.BuildCalkitString("", "kit1");
    static readonly string Connector = RFmxVnaMX.BuildConnectorString(Kit, "c1");
    static readonly string Element = RFmxVnaMX.BuildCalibrationElementString(Kit, "open1");

    /// <summary>A complete kit: one connector and one open element on it, every field set.</summary>
    void DefineKit()
    {
        // The kit must exist before anything is set on it. Connector c1 is added before the
        // element whose port connector list names it, though that list is only checked by
        // validation, as ValidatesACalkit shows.
        Vna.CalkitManagerCreateCalkit("", "kit1");
        Vna.CalkitManagerCalkitSetDescription(Kit, "Test kit");
        Vna.CalkitManagerCalkitSetVersion(Kit, "1.2");
        Vna.CalkitManagerCalkitAddConnector(Kit, "c1");
        Vna.CalkitManagerCalkitConnectorSetDescription(Connector, "3.5 mm");
        Vna.CalkitManagerCalkitConnectorSetGender(Connector, RFmxVnaMXCalkitManagerCalkitConnectorGender.Female);
        Vna.CalkitManagerCalkitConnectorSetType(Connector, "APC-3.5");
        Vna.CalkitManagerCalkitConnectorSetImpedance(Connector, 50);
        Vna.CalkitManagerCalkitConnectorSetMinimumFrequency(Connector, 1e6);
        Vna.CalkitManagerCalkitConnectorSetMaximumFrequency(Connector, 26.5e9);
        Vna.CalkitManagerCalkitAddCalibrationElement(Kit, "open1");
        Vna.CalkitManagerCalkitCalibrationElementSetDescription(Element, "Open standard");
        // The element gets two types; ValidatesACalkit shows that an empty type list fails
        // validation.
        Vna.CalkitManagerCalkitCalibrationElementSetTypes(Element, new[] { RFmxVnaMXCalkitManagerCalkitCalibrationElementType.Open, RFmxVnaMXCalkitManagerCalkitCalibrationElementType.Reflect });
        Vna.CalkitManagerCalkitCalibrationElementSetPortConnectors(Element, new[] { "c1" });
        // Reflect-model, delay-model and S-parameter fields are all set even though the definition
        // selects the reflect model. AssertKitAsDefined reads every group back, so each is stored
        // independently of that choice.
        Vna.CalkitManagerCalkitCalibrationElementSetSParameterDefinition(Element, RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterDefinition.ReflectModel);
        Vna.CalkitManagerCalkitCalibrationElementSetMinimumFrequency(Element, 2e6);
        Vna.CalkitManagerCalkitCalibrationElementSetMaximumFrequency(Element, 20e9);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelSetModelType(Element, RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelType.ReflectShort);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelSetSParameterAvailability(Element, RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelSParameterAvailability.Known);
        // The C0 to C3 coefficients reach magnitudes as small as -0.16e-45. AssertKitAsDefined
        // compares them exactly, also after export and import, so they must round-trip without
        // loss.
        Vna.CalkitManagerCalkitCalibrationElementReflectModelSetC0(Element, 49.4e-15);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelSetC1(Element, -310e-27);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelSetC2(Element, 23e-36);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelSetC3(Element, -0.16e-45);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelSetOffsetDelay(Element, 29.2e-12);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelSetOffsetLoss(Element, 2.2e9);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelSetOffsetZ0(Element, 50);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelSetReferenceImpedance(Element, 75);
        Vna.CalkitManagerCalkitCalibrationElementDelayModelSetDelay(Element, 1e-10);
        Vna.CalkitManagerCalkitCalibrationElementSParameterSetFrequency(Element, new[] { 1e9, 2e9 });
        Vna.CalkitManagerCalkitCalibrationElementSParameterSetSParameterAvailability(Element, RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterAvailability.Known);
        // Each S-parameter array has one entry per frequency set just above, two points.
        Vna.CalkitManagerCalkitCalibrationElementSParameterSetS11(Element, new[] { new ComplexDouble(1, 0), new ComplexDouble(0.9, -0.1) });
        Vna.CalkitManagerCalkitCalibrationElementSParameterSetS12(Element, new[] { new ComplexDouble(0, 0), new ComplexDouble(0, 0.1) });
        Vna.CalkitManagerCalkitCalibrationElementSParameterSetS21(Element, new[] { new ComplexDouble(0.2, 0), new ComplexDouble(0, 0.2) });
        Vna.CalkitManagerCalkitCalibrationElementSParameterSetS22(Element, new[] { new ComplexDouble(0.3, 0), new ComplexDouble(0, 0.3) });
    }

    /// <summary>Reads every field DefineKit sets back and checks it.</summary>
    void AssertKitAsDefined()
    {
        // All values are read before any assertion, so a getter that throws fails the test before
        // any mismatch is reported.
        Vna.CalkitManagerCalkitGetDescription(Kit, out string kitDescription);
        Vna.CalkitManagerCalkitGetVersion(Kit, out string version);
        Vna.CalkitManagerCalkitConnectorGetDescription(Connector, out string connectorDescription);
        Vna.CalkitManagerCalkitConnectorGetGender(Connector, out var gender);
        Vna.CalkitManagerCalkitConnectorGetType(Connector, out string connectorType);
        Vna.CalkitManagerCalkitConnectorGetImpedance(Connector, out double impedance);
        Vna.CalkitManagerCalkitConnectorGetMinimumFrequency(Connector, out double connectorMinimum);
        Vna.CalkitManagerCalkitConnectorGetMaximumFrequency(Connector, out double connectorMaximum);
        Vna.CalkitManagerCalkitCalibrationElementGetDescription(Element, out string elementDescription);
        RFmxVnaMXCalkitManagerCalkitCalibrationElementType[] types = null;
        Vna.CalkitManagerCalkitCalibrationElementGetTypes(Element, ref types);
        string[] portConnectors = null;
        Vna.CalkitManagerCalkitCalibrationElementGetPortConnectors(Element, ref portConnectors);
        Vna.CalkitManagerCalkitCalibrationElementGetSParameterDefinition(Element, out var definition);
        Vna.CalkitManagerCalkitCalibrationElementGetMinimumFrequency(Element, out double elementMinimum);
        Vna.CalkitManagerCalkitCalibrationElementGetMaximumFrequency(Element, out double elementMaximum);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelGetModelType(Element, out var modelType);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelGetSParameterAvailability(Element, out var modelAvailability);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelGetC0(Element, out double c0);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelGetC1(Element, out double c1);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelGetC2(Element, out double c2);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelGetC3(Element, out double c3);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelGetOffsetDelay(Element, out double offsetDelay);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelGetOffsetLoss(Element, out double offsetLoss);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelGetOffsetZ0(Element, out double offsetZ0);
        Vna.CalkitManagerCalkitCalibrationElementReflectModelGetReferenceImpedance(Element, out double referenceImpedance);
        Vna.CalkitManagerCalkitCalibrationElementDelayModelGetDelay(Element, out double delay);
        double[] frequencies = null;
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetFrequency(Element, ref frequencies);
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetSParameterAvailability(Element, out var sParameterAvailability);
        ComplexDouble[] s11 = null, s12 = null, s21 = null, s22 = null;
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetS11(Element, ref s11);
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetS12(Element, ref s12);
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetS21(Element, ref s21);
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetS22(Element, ref s22);

        Assert.Equal("Test kit", kitDescription);
        Assert.Equal("1.2", version);
        Assert.Equal("3.5 mm", connectorDescription);
        Assert.Equal(RFmxVnaMXCalkitManagerCalkitConnectorGender.Female, gender);
        Assert.Equal("APC-3.5", connectorType);
        // Doubles are grouped into arrays for one exact comparison; a mismatch then reports the
        // whole group.
        Assert.Equal(new[] { 50, 1e6, 26.5e9 }, new[] { impedance, connectorMinimum, connectorMaximum });
        Assert.Equal("Open standard", elementDescription);
        Assert.Equal(new[] { RFmxVnaMXCalkitManagerCalkitCalibrationElementType.Open, RFmxVnaMXCalkitManagerCalkitCalibrationElementType.Reflect }, types);
        Assert.Equal(new[] { "c1" }, portConnectors);
        Assert.Equal(RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterDefinition.ReflectModel, definition);
        Assert.Equal(RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelType.ReflectShort, modelType);
        Assert.Equal(RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelSParameterAvailability.Known, modelAvailability);
        Assert.Equal(new[] { 2e6, 20e9, 49.4e-15, -310e-27, 23e-36, -0.16e-45, 29.2e-12, 2.2e9, 50, 75, 1e-10 },
            new[] { elementMinimum, elementMaximum, c0, c1, c2, c3, offsetDelay, offsetLoss, offsetZ0, referenceImpedance, delay });
        Assert.Equal(new[] { 1e9, 2e9 }, frequencies);
        Assert.Equal(RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterAvailability.Known, sParameterAvailability);
        Assert.Equal(new[] { new ComplexDouble(1, 0), new ComplexDouble(0.9, -0.1) }, s11);
        Assert.Equal(new[] { new ComplexDouble(0, 0), new ComplexDouble(0, 0.1) }, s12);
        Assert.Equal(new[] { new ComplexDouble(0.2, 0), new ComplexDouble(0, 0.2) }, s21);
        Assert.Equal(new[] { new ComplexDouble(0.3, 0), new ComplexDouble(0, 0.3) }, s22);
    }

    string[] CalkitIDs()
    {
        string[] ids = null;
        Vna.CalkitManagerGetCalkitIDs("", ref ids);
        return ids;
    }

    /// <summary>
    /// Guid format N is 32 hexadecimal digits without hyphens, giving a fresh file name in the temp
    /// folder on every call.
    /// </summary>
    static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);

    [Fact]
    public void DefinesACalkit()
    {
        DefineKit();
        // kit2 exists only to check that kit IDs are listed in creation order.
        Vna.CalkitManagerCreateCalkit("", "kit2");
        // A second connector and element are added to kit1 alongside c1 and open1; they must not
        // disturb the fields checked by AssertKitAsDefined.
        Vna.CalkitManagerCalkitAddConnector(Kit, "c2");
        Vna.CalkitManagerCalkitAddCalibrationElement(Kit, "load1");
        string[] connectors = null, elements = null;
        Vna.CalkitManagerCalkitGetConnectorIDs(Kit, ref connectors);
        Vna.CalkitManagerCalkitGetCalibrationElementIDs(Kit, ref elements);

        AssertKitAsDefined();
        Assert.Equal(new[] { "kit1", "kit2" }, CalkitIDs());
        Assert.Equal(new[] { "c1", "c2" }, connectors);
        // IDs come back in insertion order, open1 before load1, not sorted.
        Assert.Equal(new[] { "open1", "load1" }, elements);

        // Removing c2 and load1 leaves only the items DefineKit created.
        Vna.CalkitManagerCalkitRemoveConnector(Kit, "c2");
        Vna.CalkitManagerCalkitRemoveCalibrationElement(Kit, "load1");
        Vna.CalkitManagerCalkitGetConnectorIDs(Kit, ref connectors);
        Vna.CalkitManagerCalkitGetCalibrationElementIDs(Kit, ref elements);
        Assert.Equal(new[] { "c1" }, connectors);
        Assert.Equal(new[] { "open1" }, elements);
    }

    [Fact]
    public void UnknownOrDuplicateCalkitItemsThrow()
    {
        DefineKit();

        // Creating or adding an ID that already exists throws rather than replacing the existing
        // item.
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerCreateCalkit("", "kit1"));
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerCalkitAddConnector(Kit, "c1"));
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerCalkitAddCalibrationElement(Kit, "open1"));
        // Selectors naming a kit, connector or element that does not exist throw, as does removing
        // an unknown connector.
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerCalkitGetDescription(RFmxVnaMX.BuildCalkitString("", "none"), out _));
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerCalkitConnectorGetImpedance(RFmxVnaMX.BuildConnectorString(Kit, "none"), out _));
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerCalkitCalibrationElementGetDescription(RFmxVnaMX.BuildCalibrationElementString(Kit, "none"), out _));
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerCalkitRemoveConnector(Kit, "none"));
        // An empty selector names no kit, so a kit-level getter throws on it.
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerCalkitGetDescription("", out _));
    }

    [Fact]
    public void ValidatesACalkit()
    {
        DefineKit();
        // A complete kit validates with a return value of 0, while the invalid kits below throw
        // instead of returning.
        Assert.Equal(0, Vna.CalkitManagerValidateCalkit("", "kit1"));

        // Each fault is introduced alone and reverted before the next, so each exception reflects
        // one problem. The faults are an unknown connector c9, then an empty type list, then a kit
        // with no connectors.
        Vna.CalkitManagerCalkitCalibrationElementSetPortConnectors(Element, new[] { "c1", "c9" });
        var missingConnector = Assert.Throws<RFmxException>(() => Vna.CalkitManagerValidateCalkit("", "kit1"));
        Vna.CalkitManagerCalkitCalibrationElementSetPortConnectors(Element, new[] { "c1" });
        Vna.CalkitManagerCalkitCalibrationElementSetTypes(Element, new RFmxVnaMXCalkitManagerCalkitCalibrationElementType[0]);
        var noTypes = Assert.Throws<RFmxException>(() => Vna.CalkitManagerValidateCalkit("", "kit1"));
        Vna.CalkitManagerCreateCalkit("", "empty");
        var empty = Assert.Throws<RFmxException>(() => Vna.CalkitManagerValidateCalkit("", "empty"));

        // Messages are matched by substring, so the wording around the name or phrase is free.
        Assert.Contains("c9", missingConnector.Message);
        Assert.Contains("no types", noTypes.Message);
        Assert.Contains("no connectors", empty.Message);
    }

    [Fact]
    public void ExportsAndImportsACalkit()
    {
        DefineKit();
        string path = TempFile(".ckit");

        // Export writes a file that outlives the kit. ImportCalkit takes only the path, so the kit
        // comes back under the ID stored in the file, kit1.
        Vna.CalkitManagerExportCalkit("", "kit1", path);
        Vna.CalkitManagerDeleteCalkit("", "kit1");
        string[] afterDelete = CalkitIDs();
        Vna.CalkitManagerImportCalkit("", path);
        // The file is deleted right after import, so the later import from the same path must
        // fail.
        File.Delete(path);

        Assert.Empty(afterDelete);
        Assert.Equal(new[] { "kit1" }, CalkitIDs());
        // AssertKitAsDefined after the round trip checks that every field survives export and
        // import exactly, including the tiny reflect coefficients.
        AssertKitAsDefined();
        // Removing the kit drops it from the ID list, and removing it a second time throws.
        Vna.CalkitManagerRemoveCalkit("", "kit1");
        Assert.Empty(CalkitIDs());
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerImportCalkit("", path));
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerRemoveCalkit("", "kit1"));
    }

    [Fact]
    public void ImportRejectsAFileThatIsNoCalkit()
    {
        string path = TempFile(".ckit");
        // The connector-values line holds the non-numeric token oops where numbers are expected.
        File.WriteAllText(path, "calkit broken\nconnector c1\nconnector-values 3 50 oops 1\n");

        // The import throws and, as the last assertion shows, leaves no partial kit behind even
        // though the file's first line names one.
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerImportCalkit("", path));
        File.Delete(path);
        Assert.Empty(CalkitIDs());
    }

    [Fact]
    public void ReadsElementSParametersFromTouchstoneFiles()
    {
        DefineKit();
        // Three one-port files, one per Touchstone data format: RI (real, imaginary), MA
        // (magnitude, angle in degrees) and DB (dB magnitude, angle in degrees).
        string ri = TempFile(".s1p"), ma = TempFile(".s1p"), db = TempFile(".s1p");
        // Lines starting with ! and text after ! on a data line are comments. The option line sets
        // the frequency unit, S-parameters, format and 50 ohm reference, so 100 and 200 in MHz
        // become 100e6 and 200e6 Hz.
        File.WriteAllText(ri, "! open standard\n# MHz S RI R 50\n100 0.5 -0.5\n200 0.25 0 ! second point\n");
        File.WriteAllText(ma, "# GHz S MA R 50\n1 0.5 90\n");
        File.WriteAllText(db, "# Hz S DB R 50\n1000 -20 180\n");

        Vna.CalkitManagerCalkitCalibrationElementSParameterSetFromFile(Element, ri);
        double[] frequencies = null;
        ComplexDouble[] s11 = null;
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetFrequency(Element, ref frequencies);
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetS11(Element, ref s11);
        Assert.Equal(new[] { 100e6, 200e6 }, frequencies);
        Assert.Equal(new[] { new ComplexDouble(0.5, -0.5), new ComplexDouble(0.25, 0) }, s11);

        // Loading replaces the earlier two points entirely. 0.5 at 90 degrees is 0.5·cos 90° +
        // j·0.5·sin 90° = 0 + 0.5j, and the real part is only near zero, so it is compared with a
        // tolerance.
        Vna.CalkitManagerCalkitCalibrationElementSParameterSetFromFile(Element, ma);
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetFrequency(Element, ref frequencies);
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetS11(Element, ref s11);
        Assert.Equal(new[] { 1e9 }, frequencies);
        AssertNear(0, s11[0].Real, 1e-12);
        AssertNear(0.5, s11[0].Imaginary, 1e-12);

        // -20 dB is a magnitude of 10^(-20/20) = 0.1, and 180 degrees turns it into -0.1 + 0j; Hz
        // leaves 1000 unscaled.
        Vna.CalkitManagerCalkitCalibrationElementSParameterSetFromFile(Element, db);
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetFrequency(Element, ref frequencies);
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetS11(Element, ref s11);
        Assert.Equal(new[] { 1000.0 }, frequencies);
        AssertNear(-0.1, s11[0].Real, 1e-12);
        AssertNear(0, s11[0].Imaginary, 1e-12);

        // A data line with only one value after the frequency is rejected.
        File.WriteAllText(db, "# GHz S RI R 50\n1 0.5\n");
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerCalkitCalibrationElementSParameterSetFromFile(Element, db));
        // THz is not accepted as a unit and is rejected as well.
        File.WriteAllText(db, "# THz S RI R 50\n1 0.5 0\n");
        Assert.Throws<RFmxException>(() => Vna.CalkitManagerCalkitCalibrationElementSParameterSetFromFile(Element, db));
        // The failed loads left the element unchanged: the frequency is still the 1000 Hz point
        // from the DB file.
        Vna.CalkitManagerCalkitCalibrationElementSParameterGetFrequency(Element, ref frequencies);
        Assert.Equal(new[] { 1000.0 }, frequencies);
        // Cleanup runs only when every assertion above has passed.
        foreach (string path in new[] { ri, ma, db })
        {
            File.Delete(path);
        }
    }
}
