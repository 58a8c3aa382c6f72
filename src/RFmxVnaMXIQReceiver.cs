/*
 * Chooses the IQ receiver, test as 0 or reference as 1; the type is hidden from editor listings.
 */
using NationalInstruments.RFmx.VnaMX;
using System.ComponentModel;

namespace NationalInstruments.RFmx.VnaMX
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum RFmxVnaMXIQReceiver
    {
        Test = 0,
        Reference = 1,
    }
}
