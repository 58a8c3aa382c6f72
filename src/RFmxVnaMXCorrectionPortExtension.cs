/*
 * Two False/True switches, each with values 0 and 1: one for port extension and one for its DC
 * loss setting.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXCorrectionPortExtensionDCLossEnabled
    {
        False = 0,
        True = 1
    }

    public enum RFmxVnaMXCorrectionPortExtensionEnabled
    {
        False = 0,
        True = 1
    }
}
