/*
 * On/off switch for port subsetting, with False as 0 and True as 1.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXCorrectionPortSubsetEnabled
    {
        False = 0,
        True = 1
    }
}
