namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Groups the configuration and the results of the waves measurement.
    /// </summary>
    public sealed class RFmxVnaMXWaves : RFmxVnaMXSubObject
    {
        private readonly RFmxVnaMXWavesConfiguration _configuration;
        private readonly RFmxVnaMXWavesResults _results;

        internal RFmxVnaMXWaves(RFmxVnaMX session)
            : base(session)
        {
            _configuration = new RFmxVnaMXWavesConfiguration(session);
            _results = new RFmxVnaMXWavesResults(session);
        }

        /// <summary>
        /// Returns the waves measurement configuration.
        /// </summary>
        public RFmxVnaMXWavesConfiguration Configuration => _configuration;

        /// <summary>
        /// Returns the waves measurement results.
        /// </summary>
        public RFmxVnaMXWavesResults Results => _results;
    }
}
