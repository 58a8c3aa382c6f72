/*
 * Magnitude units for S-parameter results, with dB as 0 and linear as 1.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXSParamsMagnitudeUnits
    {
        dB = 0,
        Linear = 1
    }
}
