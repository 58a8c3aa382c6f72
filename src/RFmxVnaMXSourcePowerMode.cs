/*
 * Source power mode choices, with Auto as 0 and Off as 1.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXSourcePowerMode
    {
        Auto = 0,
        Off = 1
    }
}
