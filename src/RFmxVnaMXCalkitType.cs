namespace NationalInstruments.RFmx.VnaMX
{
  /// <summary>
  ///  Specifies the standards used for calibration.
  /// </summary>
    public enum RFmxVnaMXCalkitType
    {
        /// <summary>
        ///  Specifies that the calibration standards are electronic.
        /// </summary>
        Electronic = 0,

        /// <summary>
        ///  Specifies that the calibration standards are mechanical.
        /// </summary>
        Mechanical = 1,
    }
}
