using System;

namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Specifies the different types of measurements that can be configured on the signal.
    /// </summary>
    [Flags]
    public enum RFmxVnaMXMeasurementTypes
    {
        /// The signal will be configured for SParams measurement.
        SParams = 1,

        /// The signal will be configured for waves measurement.
        Waves = 2,

        /// The signal will be configured for IQ measurement.
        IQ = 4,
    }
}
