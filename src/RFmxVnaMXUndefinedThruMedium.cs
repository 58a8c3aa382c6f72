namespace NationalInstruments.RFmx.VnaMX
{
  /// <summary>
  ///  Specifies the medium of the undefined through standard.
  /// </summary>
    public enum RFmxVnaMXUndefinedThruMedium
    {
        /// <summary>
        ///  Specifies a coaxial medium for the through standard.
        /// </summary>
        Coax = 0,

        /// <summary>
        ///  Specifies a waveguide medium for the through standard.
        /// </summary>
        Waveguide = 1,
    }
}
