/*
 * On/off switch for calibration correction, with False as 0 and True as 1.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXCorrectionEnabled
    {
        False = 0,
        True = 1
    }
}
