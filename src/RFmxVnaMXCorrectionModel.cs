using System.ComponentModel;

namespace NationalInstruments.RFmx.VnaMX
{
    /// Specifies the error model used in calibration.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum RFmxVnaMXCorrectionModel
    {
        /// This model uses the directivity and reflection tracking errors for each port,
        /// and the transmission tracking for the opposite port.
        EightTerm = 0,

        /// This model uses all 10 errors for a two-port VNA.
        TenTerm = 1,
    }
}
