namespace NationalInstruments.RFmx.VnaMX
{
  /// <summary>
  ///  Specifies the undefined thru delay estimation method for through calibration.
  /// </summary>
    public enum RFmxVnaMXUndefinedThruDelayEstimationMethod
    {
        /// <summary>
        ///  Specifies that the estimation method is selected automatically.
        /// </summary>
        Auto = 0,

        /// <summary>
        ///  Specifies that the undefined thru delay is estimated from measurement.
        /// </summary>
        Measure = 1,

        /// <summary>
        ///  Specifies that the undefined thru delay is estimated from a defined thru.
        /// </summary>
        DefinedThru = 2,

        /// <summary>
        ///  Specifies that you define the undefined thru delay estimate.
        /// </summary>
        User = 3,
    }
}
