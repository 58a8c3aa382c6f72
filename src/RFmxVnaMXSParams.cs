namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Groups the configuration and the results of the S-parameters measurement.
    /// </summary>
    public sealed class RFmxVnaMXSParams : RFmxVnaMXSubObject
    {
        private readonly RFmxVnaMXSParamsConfiguration _configuration;
        private readonly RFmxVnaMXSParamsResults _results;

        internal RFmxVnaMXSParams(RFmxVnaMX session)
            : base(session)
        {
            _configuration = new RFmxVnaMXSParamsConfiguration(session);
            _results = new RFmxVnaMXSParamsResults(session);
        }

        /// <summary>
        /// Returns the S-parameters measurement configuration.
        /// </summary>
        public RFmxVnaMXSParamsConfiguration Configuration => _configuration;

        /// <summary>
        /// Returns the S-parameters measurement results.
        /// </summary>
        public RFmxVnaMXSParamsResults Results => _results;
    }
}
