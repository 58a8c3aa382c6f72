using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.VnaMX.Internal;

namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// This sub object allows you to fetch IQ results.
    /// </summary>
    public sealed class RFmxVnaMXIQResults : RFmxVnaMXSubObject
    {
        internal RFmxVnaMXIQResults(RFmxVnaMX session)
            : base(session)
        {
        }

        /// <summary>
        /// Fetches the IQ data for the result instance identified by the selector string.
        /// </summary>
        /// <param name="selectorString">A string that identifies a particular result instance.</param>
        /// <param name="timeout">Time, in seconds, to wait for the measurement to complete.</param>
        /// <param name="data">Receives the IQ data.</param>
        /// <returns>The status code returned by the driver.</returns>
        public int FetchData(string selectorString, double timeout, ref ComplexWaveform<ComplexSingle> data)
        {
            int error;

            // The read lock is entered inside the try, so the finally always runs ExitReadLock,
            // even when EnterReadLock itself throws.
            try
            {
                Session.SessionFunctionLock.EnterReadLock();

                // The caller's selector is checked against this session's signal configuration
                // name before the driver sees it.
                string updatedSelectorString = RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);

                // The driver status code is passed back unchanged; data is written through the ref
                // argument.
                error = Session.Impl.IQFetchData(updatedSelectorString, timeout, ref data);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }

            return error;
        }
    }
}
