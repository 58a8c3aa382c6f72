/*
 * Reads and writes the waves measurement settings of a session and sets up one wave from a compact
 * name. Each property method takes the session's function lock in read mode, rewrites the caller's
 * selector together with the session's signal configuration name, makes one typed call on
 * Session.Properties keyed by a RFmxVnaMXPropertyId, and releases the lock in a finally block.
 * Enum settings cross that boundary as integers, and strings are checked for null before any
 * write. No value is cached here, so every get asks the property store again. ConfigureWave
 * follows the same locking and selector steps but calls Session.Impl.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Configures the waves measurement.
    /// </summary>
    public sealed class RFmxVnaMXWavesConfiguration : RFmxVnaMXSubObject
    {
        /// <summary>
        /// Created only from within the assembly; every method reads Session for the lock, the
        /// signal configuration name, Properties and Impl, and the class holds no state of its own.
        /// </summary>
        internal RFmxVnaMXWavesConfiguration(RFmxVnaMX session)
            : base(session)
        {
        }

        /// <summary>
        /// Gets whether the waves measurement is enabled.
        /// </summary>
        public int GetMeasurementEnabled(string selectorString, out bool value)
        {
            int errorCode;
            try
            {
                // The lock is held from here until the finally block, covering selector handling,
                // the GetBool call and the out assignment.
                Session.SessionFunctionLock.EnterReadLock();
                // Only the rewritten selector, formed with Session.SignalConfigurationName, is
                // passed on; the caller's raw string is not used after this point.
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The status is returned as is, and this method raises nothing for a nonzero code,
                // so value should be trusted only when the status reports success.
                errorCode = Session.Properties.GetBool(RFmxVnaMXPropertyId.WavesMeasurementEnabled, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets whether the waves measurement is enabled.
        /// </summary>
        public int SetMeasurementEnabled(string selectorString, bool value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Writes the WavesMeasurementEnabled flag that GetMeasurementEnabled reads back.
                errorCode = Session.Properties.SetBool(RFmxVnaMXPropertyId.WavesMeasurementEnabled, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the number of waves to measure.
        /// </summary>
        public int GetNumberOfWaves(string selectorString, out int value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The wave count is read straight into the out parameter with no conversion.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.WavesNumberOfWaves, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the number of waves to measure.
        /// </summary>
        public int SetNumberOfWaves(string selectorString, int value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // No bound is applied here, so zero or a negative count reaches SetInt unchanged.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.WavesNumberOfWaves, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the receiver that measures the wave.
        /// </summary>
        public int GetReceiver(string selectorString, out RFmxVnaMXWavesReceiver value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Unlike the port getters, this getter reads the receiver as an int into a local
                // first.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.WavesReceiver, updatedSelectorString, out int valueAsInt);
                // The cast runs whether or not GetInt succeeded, so a caller must check the
                // returned code before acting on value.
                value = (RFmxVnaMXWavesReceiver)valueAsInt;
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the receiver that measures the wave.
        /// </summary>
        public int SetReceiver(string selectorString, RFmxVnaMXWavesReceiver value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Writes the enum's numeric value, so renumbering RFmxVnaMXWavesReceiver would
                // change which receiver stored settings select.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.WavesReceiver, updatedSelectorString, (int)value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the receiver port of the wave.
        /// </summary>
        public int GetReceiverPort(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // To this class the receiver port is an opaque string; it is neither parsed nor
                // range checked.
                errorCode = Session.Properties.GetString(RFmxVnaMXPropertyId.WavesReceiverPort, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the receiver port of the wave.
        /// </summary>
        public int SetReceiverPort(string selectorString, string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The null check comes after selector normalisation, so with a bad selector and a
                // null value the selector is checked first.
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Session.Properties.SetString(RFmxVnaMXPropertyId.WavesReceiverPort, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the source port of the wave.
        /// </summary>
        public int GetSourcePort(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Reads WavesSourcePort the same way GetReceiverPort reads the receiver port.
                errorCode = Session.Properties.GetString(RFmxVnaMXPropertyId.WavesSourcePort, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the source port of the wave.
        /// </summary>
        public int SetSourcePort(string selectorString, string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Same step order as SetReceiverPort: selector, null check, one SetString.
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Session.Properties.SetString(RFmxVnaMXPropertyId.WavesSourcePort, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the format of the wave results.
        /// </summary>
        public int GetFormat(string selectorString, out RFmxVnaMXWavesFormat value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Format is an integer in the store and is cast to RFmxVnaMXWavesFormat whatever
                // errorCode holds.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.WavesFormat, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXWavesFormat)valueAsInt;
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the format of the wave results.
        /// </summary>
        public int SetFormat(string selectorString, RFmxVnaMXWavesFormat value)
        {
            int errorCode;
            try
            {
                // Enum setters convert with a plain int cast before SetInt, so there is no lookup
                // table between the enum and the store.
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The enum's numeric value is stored, so the members' numbers must stay as they
                // are for existing settings to keep their meaning.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.WavesFormat, updatedSelectorString, (int)value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the units of the wave magnitude results.
        /// </summary>
        public int GetMagnitudeUnits(string selectorString, out RFmxVnaMXWavesMagnitudeUnits value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Magnitude units use the same int-and-cast read as the format, and the status
                // must be checked first in the same way.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.WavesMagnitudeUnits, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXWavesMagnitudeUnits)valueAsInt;
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the units of the wave magnitude results.
        /// </summary>
        public int SetMagnitudeUnits(string selectorString, RFmxVnaMXWavesMagnitudeUnits value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Writes the integer form of the units for the rewritten selector.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.WavesMagnitudeUnits, updatedSelectorString, (int)value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets whether the wave phase results are wrapped or unwrapped.
        /// </summary>
        public int GetPhaseTraceType(string selectorString, out RFmxVnaMXWavesPhaseTraceType value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Phase trace type is read as an int and cast to RFmxVnaMXWavesPhaseTraceType,
                // again regardless of the returned code.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.WavesPhaseTraceType, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXWavesPhaseTraceType)valueAsInt;
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets whether the wave phase results are wrapped or unwrapped.
        /// </summary>
        public int SetPhaseTraceType(string selectorString, RFmxVnaMXWavesPhaseTraceType value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Stored as its underlying int, exactly as passed in.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.WavesPhaseTraceType, updatedSelectorString, (int)value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Configures the receiver, receiver port and source port of the wave identified by the selector string.
        /// </summary>
        /// <param name="selectorString">A string that identifies the measurement instance.</param>
        /// <param name="wave">The wave, in the form a&lt;receiver port&gt;&lt;source port&gt; or b&lt;receiver port&gt;&lt;source port&gt;, for example b21.</param>
        /// <returns>The status code returned by the driver.</returns>
        public int ConfigureWave(string selectorString, string wave)
        {
            // errorCode is assigned on every normal path through the try, so the final return
            // always has a value; an exception propagates only after the lock is released.
            int errorCode;
            try
            {
                // ConfigureWave shares the lock and selector steps of the property methods, but
                // hands the whole wave name to Session.Impl rather than writing one property id.
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // wave is forwarded unchanged, with no null check in this method; read against the
                // documented form, b21 is a b wave with receiver port 2 and source port 1.
                errorCode = Session.Impl.WavesConfigureWave(updatedSelectorString, wave);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
    }
}
