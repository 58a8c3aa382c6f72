/*
 * Reads and writes the S-parameter measurement settings of a session and, through
 * ConfigureSParameter, sets a measurement's ports from a single S-parameter name. Each getter and
 * setter maps to one property id and one typed call on Session.Properties, while
 * ConfigureSParameter goes to Session.Impl instead. Every call holds the session's function lock
 * in read mode for its whole body and first normalises the selector with the session's signal
 * configuration name. Each returns the integer status unchanged. The example program calls
 * ConfigureSParameter through vna.SParams.Configuration after selecting the measurement and before
 * Initiate.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Configures the S-parameters measurement.
    /// </summary>
    public sealed class RFmxVnaMXSParamsConfiguration : RFmxVnaMXSubObject
    {
        /// <summary>
        /// Instances come only from inside the assembly, and because they have no fields of their
        /// own they depend entirely on the inherited Session for locking and storage.
        /// </summary>
        internal RFmxVnaMXSParamsConfiguration(RFmxVnaMX session)
            : base(session)
        {
        }

        /// <summary>
        /// Gets whether the S-parameters measurement is enabled.
        /// </summary>
        public int GetMeasurementEnabled(string selectorString, out bool value)
        {
            int errorCode;
            try
            {
                // The read lock stays held until the return value is known, and the finally exit
                // runs even if validation or GetBool throws.
                Session.SessionFunctionLock.EnterReadLock();
                // Every method rewrites the caller's selector with the session's signal
                // configuration name before touching the store, and only the rewritten string is
                // used afterwards.
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // GetBool writes value directly; the return code is the only sign of a failed
                // read, since this method raises nothing for a nonzero code.
                errorCode = Session.Properties.GetBool(RFmxVnaMXPropertyId.SParamsMeasurementEnabled, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets whether the S-parameters measurement is enabled.
        /// </summary>
        public int SetMeasurementEnabled(string selectorString, bool value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Writes the SParamsMeasurementEnabled flag that the matching getter reads, for
                // the rewritten selector.
                errorCode = Session.Properties.SetBool(RFmxVnaMXPropertyId.SParamsMeasurementEnabled, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the number of S-parameters to measure.
        /// </summary>
        public int GetNumberOfSParameters(string selectorString, out int value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The count comes back as a plain int with no conversion.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.SParamsNumberOfSParameters, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the number of S-parameters to measure.
        /// </summary>
        public int SetNumberOfSParameters(string selectorString, int value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Any int, zero and negatives included, is forwarded unchanged; this method adds
                // no bound of its own.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.SParamsNumberOfSParameters, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the receiver port of the S-parameter.
        /// </summary>
        public int GetReceiverPort(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Ports are exchanged as strings, so this getter does no numeric parsing or range
                // check.
                errorCode = Session.Properties.GetString(RFmxVnaMXPropertyId.SParamsReceiverPort, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the receiver port of the S-parameter.
        /// </summary>
        public int SetReceiverPort(string selectorString, string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // value is checked for null only after the selector has been normalised, so with a
                // bad selector and a null value the selector check runs first.
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Session.Properties.SetString(RFmxVnaMXPropertyId.SParamsReceiverPort, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the source port of the S-parameter.
        /// </summary>
        public int GetSourcePort(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Mirrors GetReceiverPort but reads SParamsSourcePort.
                errorCode = Session.Properties.GetString(RFmxVnaMXPropertyId.SParamsSourcePort, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the source port of the S-parameter.
        /// </summary>
        public int SetSourcePort(string selectorString, string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Same order as SetReceiverPort: selector, then the null check, then a single
                // SetString.
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Session.Properties.SetString(RFmxVnaMXPropertyId.SParamsSourcePort, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the format of the S-parameter results.
        /// </summary>
        public int GetFormat(string selectorString, out RFmxVnaMXSParamsFormat value)
        {
            int errorCode;
            try
            {
                // Reading an enum setting takes one more step than the bool and string getters: an
                // int read followed by a cast.
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Format is kept as an int in the store; the local valueAsInt exists only to feed
                // the cast on the next line.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.SParamsFormat, updatedSelectorString, out int valueAsInt);
                // This cast runs even when errorCode is nonzero, so the returned code decides
                // whether value means anything.
                value = (RFmxVnaMXSParamsFormat)valueAsInt;
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the format of the S-parameter results.
        /// </summary>
        public int SetFormat(string selectorString, RFmxVnaMXSParamsFormat value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The enum's numeric value is what gets stored, so renumbering
                // RFmxVnaMXSParamsFormat members would change the meaning of existing settings.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.SParamsFormat, updatedSelectorString, (int)value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the units of the S-parameter magnitude results.
        /// </summary>
        public int GetMagnitudeUnits(string selectorString, out RFmxVnaMXSParamsMagnitudeUnits value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Magnitude units follow the same int round trip as the format: read as an int,
                // then cast to RFmxVnaMXSParamsMagnitudeUnits whatever the status.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.SParamsMagnitudeUnits, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXSParamsMagnitudeUnits)valueAsInt;
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the units of the S-parameter magnitude results.
        /// </summary>
        public int SetMagnitudeUnits(string selectorString, RFmxVnaMXSParamsMagnitudeUnits value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Stored as the enum's underlying int, exactly as the caller supplied it.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.SParamsMagnitudeUnits, updatedSelectorString, (int)value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets whether the S-parameter phase results are wrapped or unwrapped.
        /// </summary>
        public int GetPhaseTraceType(string selectorString, out RFmxVnaMXSParamsPhaseTraceType value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Wrapped or unwrapped is carried as an int and cast, under the same rule that the
                // return code must be checked before value is used.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.SParamsPhaseTraceType, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXSParamsPhaseTraceType)valueAsInt;
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets whether the S-parameter phase results are wrapped or unwrapped.
        /// </summary>
        public int SetPhaseTraceType(string selectorString, RFmxVnaMXSParamsPhaseTraceType value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Writes the integer form of the phase trace type for the rewritten selector.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.SParamsPhaseTraceType, updatedSelectorString, (int)value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Configures the receiver and source ports of the S-parameter identified by the selector string.
        /// </summary>
        /// <param name="selectorString">A string that identifies the measurement instance.</param>
        /// <param name="sParameter">The S-parameter, in the form S&lt;receiver port&gt;&lt;source port&gt;, for example S21.</param>
        /// <returns>The status code returned by the driver.</returns>
        public int ConfigureSParameter(string selectorString, string sParameter)
        {
            int errorCode;
            try
            {
                // ConfigureSParameter shares the lock and selector steps of the property methods,
                // but hands the whole S-parameter name to Session.Impl instead of writing one
                // property id.
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // sParameter is forwarded as given, with no null check in this method; by the
                // documented form, the example's "S21" carries receiver port 2 and source port 1,
                // and the selector it uses comes from BuildSParameterString.
                errorCode = Session.Impl.SParamsConfigureSParameter(updatedSelectorString, sParameter);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
    }
}
