namespace NationalInstruments.RFmx.InstrMX
{
    /// <summary>
    ///     The RFmxVnaMXExtension class allows you to to perform common operations on the RFmx signal.
    /// </summary>
    public static class RFmxVnaMXExtension
    {
        /// <summary>
        /// Returns RFmxVnaMX class member in order for the user to access the signal configuration.
        /// </summary>
        /// <param name="instrSession">The RFmxInstrMX instance you wish to configure.</param>
        /// <remarks>
        /// Global functions of RFmxInstrMX require the base string as input. Because of this, signal configuration
        /// should be stored under the base string instead of qualified signal names, so this property must be used
        /// to access the signal configuration regardless of whether the signal property is noSignal or a qualified/unqualified signal name.
        /// </remarks>
        public static NationalInstruments.RFmx.VnaMX.RFmxVnaMX GetVnaSignalConfiguration(this RFmxInstrMX instrSession)
        {
            return NationalInstruments.RFmx.VnaMX.Internal.RFmxVnaMXSignalConfiguration.GetVnaSignalConfiguration(instrSession);
        }

        /// <summary>Returns the RFmxVnaMX object for the specified signal in order for the user to access the signal configuration.</summary>
        /// <param name="instrSession">Specifies the RFmxInstrMX instance you wish to configure.</param>
        /// <param name="signalName">
        /// <para>Specifies the signal name.</para>
        /// <para>Do not use this property if you want to configure the local instrument signal.</para>
        /// </param>
        public static NationalInstruments.RFmx.VnaMX.RFmxVnaMX GetVnaSignalConfiguration(this RFmxInstrMX instrSession, string signalName)
        {
            // Passed to both checks so any argument exception names the caller's parameter rather
            // than an internal one.
            string paramName = "signalName";
            // The qualifier is stripped before anything else so that a qualified and an
            // unqualified form of the same name reach the same stored configuration, as the
            // remarks on the overload above require.
            string signalToConfigure = NationalInstruments.RFmx.VnaMX.Internal.RFmxVnaMXParameterCheck.ValidateAndRemoveSignalQualifier(signalName, paramName);
            // The empty check runs after stripping because a name made only of a qualifier passes
            // the first check yet leaves nothing to configure; checking first would let it
            // through.
            NationalInstruments.RFmx.VnaMX.Internal.RFmxVnaMXParameterCheck.ValidateSignalNotEmpty(signalToConfigure, paramName);
            return NationalInstruments.RFmx.VnaMX.Internal.RFmxVnaMXSignalConfiguration.GetVnaSignalConfiguration(instrSession, signalToConfigure);
        }
    }
}
