/*
 * Output format for wave data: magnitude is 0, phase is 1 and complex is 2.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXWavesFormat
    {
        Magnitude = 0,
        Phase = 1,
        Complex = 2
    }
}
