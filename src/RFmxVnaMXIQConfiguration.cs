/*
 * Exposes the I/Q measurement settings of a session as paired get and set methods, each reading or
 * writing one property through Session.Properties. Every method follows the same sequence: take
 * the session's function lock in read mode, pass the selector string and the session's signal
 * configuration name through ValidateAndUpdateSelectorString, make one typed property call, and
 * release the lock in a finally block. The integer status from the property call is returned
 * unchanged, and getters deliver their value through an out parameter. Enum settings travel as
 * integers and are cast at the boundary, and string setters check their value for null before the
 * write.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Configures the I/Q measurement.
    /// </summary>
    public sealed class RFmxVnaMXIQConfiguration : RFmxVnaMXSubObject
    {
        /// <summary>
        /// Internal, so only the assembly creates instances; the class keeps no fields of its own
        /// and reaches the lock, the signal configuration name and the property store through the
        /// inherited Session.
        /// </summary>
        internal RFmxVnaMXIQConfiguration(RFmxVnaMX session)
            : base(session)
        {
        }

        /// <summary>
        /// Gets whether the I/Q measurement is enabled.
        /// </summary>
        public int GetMeasurementEnabled(string selectorString, out bool value)
        {
            int errorCode;
            try
            {
                // Entering the lock before validation puts the selector check, the read and the
                // out assignment under it, and the finally block releases it whether they return
                // or throw.
                Session.SessionFunctionLock.EnterReadLock();
                // The normalised string, built from the caller's selector and
                // Session.SignalConfigurationName, is what the property call sees; the raw
                // selectorString is not used again.
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // A nonzero status is handed back as the return value, not raised, so callers must
                // check it before relying on value.
                errorCode = Session.Properties.GetBool(RFmxVnaMXPropertyId.IQMeasurementEnabled, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            // errorCode is assigned on every normal path through the try, so this return always
            // has a value; if anything throws, the exception propagates after the lock has been
            // released.
            return errorCode;
        }

        /// <summary>
        /// Sets whether the I/Q measurement is enabled.
        /// </summary>
        public int SetMeasurementEnabled(string selectorString, bool value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Writes the IQMeasurementEnabled property that GetMeasurementEnabled reads, keyed
                // by the same normalised selector.
                errorCode = Session.Properties.SetBool(RFmxVnaMXPropertyId.IQMeasurementEnabled, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the number of I/Q measurements.
        /// </summary>
        public int GetNumberOfIQMeasurements(string selectorString, out int value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Read as a plain int; GetInt assigns the out value itself, so there is no
                // conversion step between the store and the caller.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.IQNumberOfIQMeasurements, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the number of I/Q measurements.
        /// </summary>
        public int SetNumberOfIQMeasurements(string selectorString, int value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The count is forwarded as given; this class places no bound on it, so zero or a
                // negative number reaches SetInt unchanged.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.IQNumberOfIQMeasurements, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the acquisition time, in seconds, at each frequency point.
        /// </summary>
        public int GetAcquisitionTime(string selectorString, out double value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Acquisition time is a double in seconds per frequency point and is passed
                // through with no unit conversion.
                errorCode = Session.Properties.GetDouble(RFmxVnaMXPropertyId.IQAcquisitionTime, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the acquisition time, in seconds, at each frequency point.
        /// </summary>
        public int SetAcquisitionTime(string selectorString, double value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // No range check on the time happens here; zero or negative seconds are forwarded
                // to SetDouble as given.
                errorCode = Session.Properties.SetDouble(RFmxVnaMXPropertyId.IQAcquisitionTime, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the receiver that acquires the I/Q data.
        /// </summary>
        public int GetReceiver(string selectorString, out RFmxVnaMXIQReceiver value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The receiver is held as an int in the property store and is read into a local
                // before conversion.
                errorCode = Session.Properties.GetInt(RFmxVnaMXPropertyId.IQReceiver, updatedSelectorString, out int valueAsInt);
                // The cast runs whatever errorCode holds, so on a failed read value is still an
                // enum built from valueAsInt; check the return first.
                value = (RFmxVnaMXIQReceiver)valueAsInt;
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the receiver that acquires the I/Q data.
        /// </summary>
        public int SetReceiver(string selectorString, RFmxVnaMXIQReceiver value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The enum's numeric value is what gets stored, so renumbering RFmxVnaMXIQReceiver
                // would change which receiver an existing value selects.
                errorCode = Session.Properties.SetInt(RFmxVnaMXPropertyId.IQReceiver, updatedSelectorString, (int)value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the receiver port of the I/Q acquisition.
        /// </summary>
        public int GetReceiverPort(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The port is a plain string; this getter neither parses nor checks it.
                errorCode = Session.Properties.GetString(RFmxVnaMXPropertyId.IQReceiverPort, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the receiver port of the I/Q acquisition.
        /// </summary>
        public int SetReceiverPort(string selectorString, string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The null check follows selector normalisation, so a call with both a bad
                // selector and a null value is checked on the selector first.
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Session.Properties.SetString(RFmxVnaMXPropertyId.IQReceiverPort, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the source port of the I/Q acquisition.
        /// </summary>
        public int GetSourcePort(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // The source port is read the same way as the receiver port, as an unparsed string
                // for the normalised selector.
                errorCode = Session.Properties.GetString(RFmxVnaMXPropertyId.IQSourcePort, updatedSelectorString, out value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the source port of the I/Q acquisition.
        /// </summary>
        public int SetSourcePort(string selectorString, string value)
        {
            int errorCode;
            try
            {
                Session.SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, Session.SignalConfigurationName);
                // Same order as SetReceiverPort: selector first, then the null check, then one
                // SetString for IQSourcePort.
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Session.Properties.SetString(RFmxVnaMXPropertyId.IQSourcePort, updatedSelectorString, value);
            }
            finally
            {
                Session.SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
    }
}
