namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Groups the configuration and the results of the I/Q measurement.
    /// </summary>
    public sealed class RFmxVnaMXIQ : RFmxVnaMXSubObject
    {
        private readonly RFmxVnaMXIQConfiguration _configuration;
        private readonly RFmxVnaMXIQResults _results;

        internal RFmxVnaMXIQ(RFmxVnaMX session)
            : base(session)
        {
            _configuration = new RFmxVnaMXIQConfiguration(session);
            _results = new RFmxVnaMXIQResults(session);
        }

        /// <summary>
        /// Returns the I/Q measurement configuration.
        /// </summary>
        public RFmxVnaMXIQConfiguration Configuration => _configuration;

        /// <summary>
        /// Returns the I/Q measurement results.
        /// </summary>
        public RFmxVnaMXIQResults Results => _results;
    }
}
