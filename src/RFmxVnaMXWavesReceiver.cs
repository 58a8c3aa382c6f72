/*
 * Receiver choice for wave measurements, with test as 0 and reference as 1.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXWavesReceiver
    {
        Test = 0,
        Reference = 1,
    }
}
