/*
 * Two settings for limited configuration change: Disabled is 0 and NoChange is 1.
 */
using NationalInstruments.RFmx.VnaMX;

namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXLimitedConfigurationChange
    {
        Disabled = 0,
        NoChange = 1,
    }
}
