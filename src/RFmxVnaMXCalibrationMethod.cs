namespace NationalInstruments.RFmx.VnaMX
{
  /// <summary>
  ///  Specifies the calibration method to perform.
  /// </summary>
    public enum RFmxVnaMXCalibrationMethod
    {
        /// <summary>
        ///  Specifies Short-Open-Load (SOL) calibration.
        /// </summary>
        Sol = 0,

        /// <summary>
        ///  Specifies Short-Open-Load-Through (SOLT) calibration.
        /// </summary>
        Solt = 1,
    }
}
