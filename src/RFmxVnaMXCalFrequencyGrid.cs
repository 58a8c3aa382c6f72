/*
 * Holds the same eleven members with the same values, 0 through 10, as the calibration error-term
 * enumeration.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXCalFrequencyGrid
    {
        Directivity = 0,
        SourceMatch = 1,
        ReflectionTracking = 2,
        TransmissionTracking = 3,
        LoadMatch = 4,
        K = 5,
        alpha = 6,
        beta = 7,
        gamma = 8,
        delta = 9,
        SwitchTerm = 10
    }
}
