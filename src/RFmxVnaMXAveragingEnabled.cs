/*
 * On/off switch for trace averaging, with False as 0 and True as 1.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXAveragingEnabled
    {
        False = 0,
        True = 1
    }
}
