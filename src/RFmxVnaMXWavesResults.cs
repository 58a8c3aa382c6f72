using NationalInstruments.RFmx.VnaMX.Internal;

namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// This sub object allows you to fetch waves results.
    /// </summary>
    public sealed class RFmxVnaMXWavesResults : RFmxVnaMXSubObject
    {
        internal RFmxVnaMXWavesResults(RFmxVnaMX session)
            : base(session)
        {
        }

        /// <summary>
        /// Fetches the real data, in the configured format and units, of the wave identified by the selector string.
        /// </summary>
        /// <param name="selectorString">A string that identifies a particular result instance.</param>
        /// <param name="timeout">Time, in seconds, to wait for the measurement to complete.</param>
        /// <param name="realData">Receives the real data, in the configured format and units.</param>
        /// <returns>The status code returned by the driver.</returns>
        public int FetchRealData(string selectorString, double timeout, ref float[] realData)
        {
            int error;

            try
            {
                Session.SessionFunctionLock.EnterReadLock();

                string updatedSelectorString = RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);

                error = Session.Impl.WavesFetchRealData(updatedSelectorString, timeout, ref realData);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }

            return error;
        }

        /// <summary>
        /// Fetches the complex data of the wave identified by the selector string.
        /// </summary>
        /// <param name="selectorString">A string that identifies a particular result instance.</param>
        /// <param name="timeout">Time, in seconds, to wait for the measurement to complete.</param>
        /// <param name="complexData">Receives the complex data.</param>
        /// <returns>The status code returned by the driver.</returns>
        public int FetchComplexData(string selectorString, double timeout, ref ComplexSingle[] complexData)
        {
            int error;

            try
            {
                Session.SessionFunctionLock.EnterReadLock();

                string updatedSelectorString = RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);

                error = Session.Impl.WavesFetchComplexData(updatedSelectorString, timeout, ref complexData);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }

            return error;
        }
    }
}
