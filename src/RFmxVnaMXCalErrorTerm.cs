/*
 * Numbers eleven calibration error terms from 0 to 10, from Directivity through the K, alpha–delta
 * and switch terms.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXCalErrorTerm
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
