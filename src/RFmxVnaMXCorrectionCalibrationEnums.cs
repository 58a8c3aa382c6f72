/*
 * Choice lists for calibration setup: kit kind, calibration method and thru method, plus three
 * enumerations hidden from the editor for fixture orientation, undefined-thru delay estimation and
 * undefined-thru medium.
 */
using NationalInstruments.RFmx.VnaMX;
using System.ComponentModel;

namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXCorrectionCalibrationCalkitType
    {
        Electronic = 0,
        Mechanical = 1,
    }

    public enum RFmxVnaMXCorrectionCalibrationMethod
    {
        Sol = 0,
        Solt = 1
    }

    /// <summary>
    /// Values run from 0 to 5, and Auto is 0, so an unset or zeroed value maps to Auto.
    /// </summary>
    public enum RFmxVnaMXCorrectionCalibrationThruMethod
    {
        Auto = 0,
        DefinedThru = 1,
        FlushThru = 2,
        UndefinedThru = 3,
        UndefinedThruUsingDefinedThru = 4,
        DelayThruUsingDefinedThru = 5,
    }

    /// <summary>
    /// EditorBrowsable Never hides this type from IntelliSense listings, but the type stays public
    /// and usable from code.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum RFmxVnaMXCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation
    {
        Port1TowardsvCal = 0,
        Port2TowardsvCal = 1,
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum RFmxVnaMXCorrectionCalibrationUndefinedThruDelayEstimationMethod
    {
        Auto = 0,
        Measure = 1,
        DefinedThru = 2,
        User = 3,
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum RFmxVnaMXCorrectionCalibrationUndefinedThruMedium
    {
        Coax = 0,
        Waveguide = 1,
    }
}
