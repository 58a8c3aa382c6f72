/*
 * Output format for S-parameter data: magnitude is 0, phase is 1 and complex is 2.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXSParamsFormat
    {
        Magnitude = 0,
        Phase = 1,
        Complex = 2
    }
}
