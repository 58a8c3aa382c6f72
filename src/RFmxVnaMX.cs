using NationalInstruments.RFmx.InstrMX;
using System;
using System.ComponentModel;
using System.Security;
using System.Threading;

namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Represents a signal configuration that contains the properties for the Vna personality.
    /// </summary>
    public sealed class RFmxVnaMX : ISignalConfiguration, IDisposable
    {
        #region private members
        /// <summary>
        /// Fixed at construction and never reassigned. Every selector string is validated against
        /// this name, and Dispose compares it with DefaultSignalName to decide whether to delete
        /// the configuration on the instrument.
        /// </summary>
        private string _signalConfigurationName;
        /// <summary>
        /// Read through the Impl property, which throws once the object is disposed. Dispose(bool)
        /// calls _impl.Dispose directly.
        /// </summary>
        private Internal.RFmxVnaMXImpl _impl;
        private Internal.RFmxVnaMXProperties _properties;
        /// <summary>
        /// Set only inside Dispose(bool), while the write lock is held. After that, every Impl
        /// access throws.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// Readers are the ordinary get, set and measurement calls, so they may run concurrently.
        /// The write lock is taken only to delete or dispose, which waits for all in-flight calls
        /// to finish first.
        /// </summary>
        private ReaderWriterLockSlim _sessionFunctionLock;
        private RFmxInstrMX _instrSession;
        private RFmxVnaMXSParams _sParams;
        private RFmxVnaMXWaves _waves;
        private RFmxVnaMXIQ _iQ;
        #endregion

        #region internal members
        /// <summary>
        /// Name of the default signal configuration. A configuration with this name is only
        /// disposed locally and never deleted on the instrument.
        /// </summary>
        internal static string DefaultSignalName = string.Empty;
        /// <summary>
        /// Name shown to users for the default configuration. It differs from DefaultSignalName,
        /// which is an empty string.
        /// </summary>
        internal static string DefaultSignalNameUserVisible = "default@VNA";
        #endregion

        #region constructor
        /// <summary>
        /// The cloning flag goes only to RFmxVnaMXImpl. The lock and the measurement objects are
        /// built the same way whether or not this is a clone.
        /// </summary>
        internal RFmxVnaMX(RFmxInstrMX instrSession, string signalConfigurationName, bool cloning)
        {
            _instrSession = instrSession;
            _signalConfigurationName = signalConfigurationName;
            // Impl is created before InitializeAttributes. The measurement objects constructed
            // there receive this instance and may reach Impl through it.
            _impl = new Internal.RFmxVnaMXImpl(this, instrSession, signalConfigurationName, cloning);
            InitializeAttributes();
        }

        /// <summary>
        /// Builds the lock and the child objects that all share this configuration's lock.
        /// </summary>
        private void InitializeAttributes()
        {
            // Recursion is required. DeleteSignalConfiguration holds the write lock and then calls
            // Dispose(bool), which enters the write lock again on the same thread. Without
            // recursion support that second entry would throw.
            _sessionFunctionLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            _properties = new Internal.RFmxVnaMXProperties(this);
            _sParams = new RFmxVnaMXSParams(this);
            _waves = new RFmxVnaMXWaves(this);
            _iQ = new RFmxVnaMXIQ(this);
        }
        #endregion

        #region internal properties 
        /// <summary>
        /// Exposed internally so the SParams, Waves and IQ objects created with this instance can
        /// guard their calls with the same lock.
        /// </summary>
        internal ReaderWriterLockSlim SessionFunctionLock
        {
            get
            {
                return _sessionFunctionLock;
            }
        }

        /// <summary>
        /// Every operation that reaches the instrument goes through this getter, so using a
        /// disposed configuration throws instead of calling into a released implementation.
        /// </summary>
        internal Internal.RFmxVnaMXImpl Impl
        {
            get
            {
                ThrowIfDisposed();
                return _impl;
            }
        }

        /// <summary>
        /// Unlike Impl, this getter does not check for disposal. Property get and set calls
        /// therefore rely on the Properties object itself to reject use after dispose.
        /// </summary>
        internal Internal.RFmxVnaMXProperties Properties
        {
            get
            {
                return _properties;
            }
        }

        #endregion

        #region properties 
        /// <summary>
        /// Gets the signal configuration name.
        /// </summary>
        public string SignalConfigurationName
        {
            // The getter carries the SecurityCritical attribute, matching the getter of
            // SignalConfigurationType.
            [SecurityCritical]
            get
            {
                return _signalConfigurationName;
            }
        }

        /// <summary>
        /// Gets the signal configuration type.
        /// </summary>
        public Type SignalConfigurationType
        {
            [SecurityCritical]
            get
            {
                // Always reports this concrete type, whatever the configuration name is.
                return typeof(RFmxVnaMX);
            }
        }

        /// <summary>
        /// Returns an instance of the S-parameters measurements for the signal configuration.
        /// </summary>
        public RFmxVnaMXSParams SParams => _sParams;

        /// <summary>
        /// Returns an instance of the waves measurements for the signal configuration.
        /// </summary>
        public RFmxVnaMXWaves Waves => _waves;

        /// <summary>
        /// Returns an instance of the I/Q measurements for the signal configuration.
        /// </summary>
        public RFmxVnaMXIQ IQ => _iQ;
        #endregion

        #region public methods
        
        /// <summary>
        /// Hidden from editors but still public. The selected ports are exchanged as a single
        /// string, not as an array.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetSelectedPorts(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                // Every public call below follows the same shape: take the read lock, qualify the
                // selector string with this configuration's name, forward the call, release the
                // lock in finally, and return the driver status code unchanged.
                SessionFunctionLock.EnterReadLock();
                // The caller's selector string is checked and rewritten so the property is
                // addressed within this signal configuration.
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetString(RFmxVnaMXPropertyId.SelectedPorts, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SetSelectedPorts(string selectorString, string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // Null strings are rejected before reaching the driver. Empty strings are passed
                // through.
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Properties.SetString(RFmxVnaMXPropertyId.SelectedPorts, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the array of frequency points.
        /// </summary>
        /// <remarks>
        /// <para> You must configure this property only after configuring the frequency list by using the <see cref="ConfigureFrequencyListStartStopPoints" />. Refer to the Configuration topic that is relevant to the selected measurement for the related calculations.</para>
        /// <para>For S-parameters and waves measurements, you must call the <see cref="Initiate" />.</para>
        /// <para> For I/Q measurement, you must call the <see cref="Commit" /> before querying the property. Refer to I/Q Measurements topic for more information.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>
        /// </remarks>
        public int GetFrequencyList(string selectorString, ref double[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The array is passed by ref so the property reader can supply or replace the
                // caller's buffer.
                errorCode = Properties.GetDoubleArray(RFmxVnaMXPropertyId.FrequencyList, updatedSelectorString, ref value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the array of frequency points.
        /// </summary>
        /// <remarks>
        /// <para> You must configure this property only after configuring the frequency list by using the <see cref="ConfigureFrequencyListStartStopPoints" />. Refer to the Configuration topic that is relevant to the selected measurement for the related calculations.</para>
        /// <para>For S-parameters and waves measurements, you must call the <see cref="Initiate" />.</para>
        /// <para> For I/Q measurement, you must call the <see cref="Commit" /> before querying the property. Refer to I/Q Measurements topic for more information.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>
        /// </remarks>
        public int SetFrequencyList(string selectorString, double[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDoubleArray(RFmxVnaMXPropertyId.FrequencyList, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Gets the output power level of the device.
        /// </summary>
        /// <remarks>
        ///<para>For S-parameters and waves measurements:</para>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For I/Q measurement:</para>
        ///<para>You must call the <see cref="Commit" /> before querying the property. Refer to I/Q Measurements topic for more information.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para> 
        /// </remarks>
        public int GetPowerLevel(string selectorString, out double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetDouble(RFmxVnaMXPropertyId.PowerLevel, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the output power level of the device.
        /// </summary>
        /// <remarks>
        ///<para>For S-parameters and waves measurements:</para>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For I/Q measurement:</para>
        ///<para>You must call the <see cref="Commit" /> before querying the property. Refer to I/Q Measurements topic for more information.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para> 
        /// </remarks>
        public int SetPowerLevel(string selectorString, double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDouble(RFmxVnaMXPropertyId.PowerLevel, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Gets the IF bandwidth.
        /// </summary>
        /// <remarks>
        ///<para>For S-parameters and waves measurements:</para>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For I/Q measurement:</para>
        ///<para>You must call the <see cref="Commit" /> before querying the property. Refer to I/Q Measurements topic for more information.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para> 
        /// </remarks>
        public int GetIFBandwidth(string selectorString, out double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetDouble(RFmxVnaMXPropertyId.IFBandwidth, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the IF bandwidth.
        /// </summary>
        /// <remarks>
        ///<para>For S-parameters and waves measurements:</para>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For I/Q measurement:</para>
        ///<para>You must call the <see cref="Commit" /> before querying the property. Refer to I/Q Measurements topic for more information.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para> 
        /// </remarks>
        public int SetIFBandwidth(string selectorString, double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDouble(RFmxVnaMXPropertyId.IFBandwidth, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Gets the sweep delay between the points on the frequency list.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int GetSweepDelay(string selectorString, out double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetDouble(RFmxVnaMXPropertyId.SweepDelay, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the sweep delay between the points on the frequency list.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int SetSweepDelay(string selectorString, double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDouble(RFmxVnaMXPropertyId.SweepDelay, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the time for which the instrument dwells on each point of the frequency list.. 
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetDwellTime(string selectorString, out double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetDouble(RFmxVnaMXPropertyId.DwellTime, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the time for which the instrument dwells on each point of the frequency list during a measurement loop.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SetDwellTime(string selectorString, double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDouble(RFmxVnaMXPropertyId.DwellTime, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the separate attenuation for the test receiver.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetTestReceiverAttenuation(string selectorString, out double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetDouble(RFmxVnaMXPropertyId.TestReceiverAttenuation, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the separate attenuation for the test receiver.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetTestReceiverAttenuation(string selectorString, double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDouble(RFmxVnaMXPropertyId.TestReceiverAttenuation, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the averaging mode.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetAveragingEnabled(string selectorString, out RFmxVnaMXAveragingEnabled value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The driver stores enum properties as int. The value is cast back without a range
                // check, so an int outside the enum's defined members comes through as an
                // undefined enum value.
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.AveragingEnabled, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXAveragingEnabled)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the averaging mode.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetAveragingEnabled(string selectorString, RFmxVnaMXAveragingEnabled value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The enum travels to the driver as its underlying int value, so the numeric
                // values of the enum members must match the driver's.
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.AveragingEnabled, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the number of acquisitions to average.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetAveragingCount(string selectorString, out int value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.AveragingCount, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the number of acquisitions to average.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetAveragingCount(string selectorString, int value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.AveragingCount, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets whether the VNA software will enable the application of the specified calset. 
        /// </summary>
        /// <remarks>
        /// <para>You must call the <see cref="Initiate" />.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionEnabled(string selectorString, out RFmxVnaMXCorrectionEnabled value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.CorrectionEnabled, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXCorrectionEnabled)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets whether the VNA software will enable the application of the specified calset. 
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionEnabled(string selectorString, RFmxVnaMXCorrectionEnabled value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.CorrectionEnabled, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets whether the calibration is created from a subset of the physical VNA ports over the specified frequency points.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionPortSubsetEnabled(string selectorString, out RFmxVnaMXCorrectionPortSubsetEnabled value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.CorrectionPortSubsetEnabled, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXCorrectionPortSubsetEnabled)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets whether the calibration is created from a subset of the physical VNA ports over the specified frequency points.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionPortSubsetEnabled(string selectorString, RFmxVnaMXCorrectionPortSubsetEnabled value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.CorrectionPortSubsetEnabled, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets whether the measurements at a specified VNA port are offset to match the measurement plane to the DUT test port
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionPortExtensionEnabled(string selectorString, out RFmxVnaMXCorrectionPortExtensionEnabled value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.CorrectionPortExtensionEnabled, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXCorrectionPortExtensionEnabled)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets whether the measurements at a specified VNA port are offset to match the measurement plane to the DUT test port
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionPortExtensionEnabled(string selectorString, RFmxVnaMXCorrectionPortExtensionEnabled value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.CorrectionPortExtensionEnabled, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the one-way delay, in seconds, of the coaxial cables, waveguides, or other propagation media used between the VNA ports and the test device under measurement. This property applies only if you specify the extension delay and the extension DC loss properties.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionPortExtensionDelay(string selectorString, out double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetDouble(RFmxVnaMXPropertyId.CorrectionPortExtensionDelay, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the one-way delay, in seconds, of the coaxial cables, waveguides, or other propagation media used between the VNA ports and the test device under measurement. This property applies only if you specify the extension delay and the extension DC loss properties.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionPortExtensionDelay(string selectorString, double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDouble(RFmxVnaMXPropertyId.CorrectionPortExtensionDelay, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets whether the DC loss of the coaxial cables, waveguides, or other propagation media must be considered linear over the specified frequency points. If you do not specify this property, the DC loss as specified for the specified calset is considered for the extension calculation.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionPortExtensionDCLossEnabled(string selectorString, out RFmxVnaMXCorrectionPortExtensionDCLossEnabled value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.CorrectionPortExtensionDCLossEnabled, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXCorrectionPortExtensionDCLossEnabled)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets whether the DC loss of the coaxial cables, waveguides, or other propagation media must be considered linear over the specified frequency points. If you do not specify this property, the DC loss as specified for the specified calset is considered for the extension calculation.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionPortExtensionDCLossEnabled(string selectorString, RFmxVnaMXCorrectionPortExtensionDCLossEnabled value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.CorrectionPortExtensionDCLossEnabled, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the DC loss attribute value read from the calset stored in the calibration file. DC loss attribute value is used for loss determination for Port Extension calculation.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionPortExtensionLossDCLoss(string selectorString, out double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetDouble(RFmxVnaMXPropertyId.CorrectionPortExtensionLossDCLoss, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the DC loss attribute value read from the calset stored in the calibration file. DC loss attribute value is used for loss determination for Port Extension calculation.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionPortExtensionLossDCLoss(string selectorString, double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDouble(RFmxVnaMXPropertyId.CorrectionPortExtensionLossDCLoss, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the RF connector type of the VNA ports used to acquire measurements when you perform calibration and during measurement.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionCalibrationConnectorType(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetString(RFmxVnaMXPropertyId.CorrectionCalibrationConnectorType, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the RF connector type of the VNA ports used to acquire measurements when you perform calibration and during measurement.
        ///<para>You can only change the connector type after a session is open. If you change the connector type once a calset is created, the calset will be invalid, because for every connector type, you must perform a new calibration.</para>
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionCalibrationConnectorType(string selectorString, string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Properties.SetString(RFmxVnaMXPropertyId.CorrectionCalibrationConnectorType, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets whether the VNA software uses the calibration kit that is in the plugin dialog box to calibrate the signal configuration instance or the definition file specified by the Ecal Module Electronic Resource Name (Calibration\Calkit\Electronic\Resource Name) property. You must also set the Ecal Module Type (Calibration\Calkit\Electronic\Type) property.
        ///<para> Refer to installed VNA software documentation for information about supported types and how to obtain new calibration kits.</para>
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionCalibrationCalkitType(string selectorString, out RFmxVnaMXCorrectionCalibrationCalkitType value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitType, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXCorrectionCalibrationCalkitType)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets whether the VNA software uses the calibration kit that is in the plugin dialog box to calibrate the signal configuration instance or the definition file specified by the Ecal Module Electronic Resource Name (Calibration\Calkit\Electronic\Resource Name) property. You must also set the Ecal Module Type (Calibration\Calkit\Electronic\Type) property.
        ///<para> Refer to installed VNA software documentation for information about supported types and how to obtain new calibration kits.</para>
        ///<para>You can only change the Ecal Module Type after a session is open. If you change Ecal module type once a calset is created, the calset will be invalid, because for every Ecal module type, you must perform a new calibration.</para>
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionCalibrationCalkitType(string selectorString, RFmxVnaMXCorrectionCalibrationCalkitType value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitType, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the name of the Ecal module calkit definition file to use with the electronic Ecal module. 
        ///<para> For example, the name for most of Keysight Ecal modules are named using the Ecal model number, AKA the serial number printed on the side of the Ecal module.</para>
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionCalibrationCalkitElectronicResourceName(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetString(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicResourceName, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Sets the name of the Ecal module calkit definition file to use with the electronic Ecal module. 
        ///<para> For example, the name for most of Keysight Ecal modules are named using the Ecal model number, AKA the serial number printed on the side of the Ecal module.</para>
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionCalibrationCalkitElectronicResourceName(string selectorString, string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Properties.SetString(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicResourceName, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the physical orientation of the electronic Ecal module. You must specify the orientation of the Ecal module so that the signals are routed to the appropriate ports. This information is stored in the individual Ecal definition files. If you do not specify this property, the orientation either defaults to the orientation specified in the Ecal definition file or to the orientation specified for the last successful calibration.
        /// <list type="bullet">
        /// <item><term>"UserDefined"</term></item>
        /// <description>Ecal module is free floating and is not installed in the fixture interface.</description>
        /// <item><term>"Fixed"</term></item>
        /// <description>Assumes installation when the Ecal module probe on top.</description>
        /// <item><term>"Flipped"</term></item>
        /// <description>Assumes installation when the Ecal module probe faces down.</description>
        /// </list>
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionCalibrationCalkitElectronicOrientation(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetString(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicOrientation, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Sets the physical orientation of the electronic Ecal module. You must specify the orientation of the Ecal module so that the signals are routed to the appropriate ports. This information is stored in the individual Ecal definition files. If you do not specify this property, the orientation either defaults to the orientation specified in the Ecal definition file or to the orientation specified for the last successful calibration.
        /// <list type="bullet">
        /// <item><term>"UserDefined"</term></item>
        /// <description>Ecal module is free floating and is not installed in the fixture interface.</description>
        /// <item><term>"Fixed"</term></item>
        /// <description>Assumes installation when the Ecal module probe on top.</description>
        /// <item><term>"Flipped"</term></item>
        /// <description>Assumes installation when the Ecal module probe faces down.</description>
        /// </list>
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionCalibrationCalkitElectronicOrientation(string selectorString, string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Properties.SetString(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicOrientation, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Gets the S11 measurement of the fixture from the test port to the input of the fixture. 
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetCorrectionCalibrationCalkitElectronicFixtureS11(string selectorString, ref ComplexDouble[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // Complex arrays use the same ref-buffer convention as the double array getters.
                errorCode = Properties.GetComplexDoubleArray(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureS11, updatedSelectorString, ref value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S11 measurement of the fixture from the test port to the input of the fixture. 
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SetCorrectionCalibrationCalkitElectronicFixtureS11(string selectorString, ComplexDouble[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetComplexDoubleArray(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureS11, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the S21 measurement of the fixture from the input of the fixture to the output of the fixture.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetCorrectionCalibrationCalkitElectronicFixtureS21(string selectorString, ref ComplexDouble[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetComplexDoubleArray(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureS21, updatedSelectorString, ref value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S21 measurement of the fixture from the input of the fixture to the output of the fixture.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SetCorrectionCalibrationCalkitElectronicFixtureS21(string selectorString, ComplexDouble[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetComplexDoubleArray(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureS21, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Gets the S12 measurement of the fixture from the output of the fixture to the input of the fixture. S12 is calculated as a function of other S-parameters.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetCorrectionCalibrationCalkitElectronicFixtureS12(string selectorString, ref ComplexDouble[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetComplexDoubleArray(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureS12, updatedSelectorString, ref value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Sets the S12 measurement of the fixture from the output of the fixture to the input of the fixture. S12 is calculated as a function of other S-parameters.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SetCorrectionCalibrationCalkitElectronicFixtureS12(string selectorString, ComplexDouble[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetComplexDoubleArray(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureS12, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the S22 measurement of the fixture from the output of the fixture to the output port.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetCorrectionCalibrationCalkitElectronicFixtureS22(string selectorString, ref ComplexDouble[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetComplexDoubleArray(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureS22, updatedSelectorString, ref value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S22 measurement of the fixture from the output of the fixture to the output port.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SetCorrectionCalibrationCalkitElectronicFixtureS22(string selectorString, ComplexDouble[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetComplexDoubleArray(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureS22, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Gets the orientation of the mechanical Cal Kit. When you set this property to FLIP, S21 is applied as S12, S22 is applied as S11, S23 is applied as S23 and S32 is applied as S31.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation(string selectorString, out RFmxVnaMXCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureSParameterOrientation, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the orientation of the mechanical Cal Kit. When you set this property to FLIP, S21 is applied as S12, S22 is applied as S11, S23 is applied as S23 and S32 is applied as S31.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SetCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation(string selectorString, RFmxVnaMXCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitElectronicFixtureSParameterOrientation, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the name of the mechanical Cal Kit definition file to use with the mechanical calibration kit.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionCalibrationCalkitMechanicalName(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetString(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitMechanicalName, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Sets the name of the mechanical Cal Kit definition file to use with the mechanical calibration kit.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionCalibrationCalkitMechanicalName(string selectorString, string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Properties.SetString(RFmxVnaMXPropertyId.CorrectionCalibrationCalkitMechanicalName, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the calibration method.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionCalibrationMethod(string selectorString, out RFmxVnaMXCorrectionCalibrationMethod value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.CorrectionCalibrationMethod, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXCorrectionCalibrationMethod)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Sets the calibration method.
        /// </summary>
        public int SetCorrectionCalibrationMethod(string selectorString, RFmxVnaMXCorrectionCalibrationMethod value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.CorrectionCalibrationMethod, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the calibration thru integration method. This property specifies the Reflect-Thru-Reflect and Multiple-Reflect Thru calibration integration method.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionCalibrationThruMethod(string selectorString, out RFmxVnaMXCorrectionCalibrationThruMethod value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.CorrectionCalibrationThruMethod, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXCorrectionCalibrationThruMethod)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the calibration thru integration method. This property specifies the Reflect-Thru-Reflect and Multiple-Reflect Thru calibration integration method.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionCalibrationThruMethod(string selectorString, RFmxVnaMXCorrectionCalibrationThruMethod value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.CorrectionCalibrationThruMethod, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the coaxial mechanical thru one-way delay.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionCalibrationThruCoaxDelay(string selectorString, out double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetDouble(RFmxVnaMXPropertyId.CorrectionCalibrationThruCoaxDelay, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the coaxial mechanical thru one-way delay.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetCorrectionCalibrationThruCoaxDelay(string selectorString, double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDouble(RFmxVnaMXPropertyId.CorrectionCalibrationThruCoaxDelay, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the total number of calibration steps required to calibrate the VNA.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionCalibrationStepCount(string selectorString, out int value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.CorrectionCalibrationStepCount, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets a description of the current calibration step.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetCorrectionCalibrationStepDescription(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetString(RFmxVnaMXPropertyId.CorrectionCalibrationStepDescription, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Gets the name of the active calset.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetCorrectionActiveCalsetName(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetString(RFmxVnaMXPropertyId.CorrectionActiveCalsetName, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the name of the active calset.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SetCorrectionActiveCalsetName(string selectorString, string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Properties.SetString(RFmxVnaMXPropertyId.CorrectionActiveCalsetName, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets how some of the RFmx properties are configured for a limited number of signal configurations by allowing the VNA software to satisfy system requirements.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetLimitedConfigurationChange(string selectorString, out RFmxVnaMXLimitedConfigurationChange value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.LimitedConfigurationChange, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXLimitedConfigurationChange)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets how some of the RFmx properties are configured for a limited number of signal configurations by allowing the VNA software to satisfy system requirements.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetLimitedConfigurationChange(string selectorString, RFmxVnaMXLimitedConfigurationChange value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.LimitedConfigurationChange, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets how the VNA software will sweep the RF source power. Use this property to specify if there must be power sensor calibrations at the active frequency points during the sweep. This property is only applicable only to the VNAs that support this property. All other models of VNAs sweep the power based on factory calibration.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetSourcePowerMode(string selectorString, out RFmxVnaMXSourcePowerMode value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(RFmxVnaMXPropertyId.SourcePowerMode, updatedSelectorString, out int valueAsInt);
                value = (RFmxVnaMXSourcePowerMode)valueAsInt;
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets how the VNA software will sweep the RF source power. Use this property to specify if there must be power sensor calibrations at the active frequency points during the sweep. This property is only applicable only to the VNAs that support this property. All other models of VNAs sweep the power based on factory calibration.
        /// </summary>
        /// <remarks>
        ///<para>You must call the <see cref="Initiate" />.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetSourcePowerMode(string selectorString, RFmxVnaMXSourcePowerMode value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(RFmxVnaMXPropertyId.SourcePowerMode, updatedSelectorString, (int)value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Gets a comma-delimited list of ports that should be configured to be ground-terminated ports. Calls to acquire both waves or S-parameters will terminate the specified ports with ground..
        /// </summary>
        /// <remarks>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetGroundTerminatedPorts(string selectorString, out string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetString(RFmxVnaMXPropertyId.GroundTerminatedPorts, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Sets a comma-delimited list of ports that should be configured to be ground-terminated ports. Calls to acquire both waves or S-parameters will terminate the specified ports with ground..
        /// </summary>
        /// <remarks>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetGroundTerminatedPorts(string selectorString, string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Properties.SetString(RFmxVnaMXPropertyId.GroundTerminatedPorts, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Gets the timeout for fetching result.
        /// </summary>
        /// <remarks>
        /// <para>For I/Q measurement, you must call the <see cref="Commit" /> before querying the property. Refer to I/Q Measurements topic for more information.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int GetResultFetchTimeout(string selectorString, out double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetDouble(RFmxVnaMXPropertyId.ResultFetchTimeout, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Sets the timeout for fetching result.
        /// </summary>
        /// <remarks>
        /// <para>For I/Q measurement, you must call the <see cref="Commit" /> before querying the property. Refer to I/Q Measurements topic for more information.</para>
        ///<para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SetResultFetchTimeout(string selectorString, double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDouble(RFmxVnaMXPropertyId.ResultFetchTimeout, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Aborts the current acquisition.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int AbortMeasurements(string selectorString)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // Goes through Impl, so it throws if the configuration has been disposed.
                errorCode = Impl.AbortMeasurements(updatedSelectorString);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Enables calibration capture mode by initiating the acquisition and measurements for S-parameter measurements, sending instructions code to start calibration and setting the Correction Calibration Step Count and the Correction Calibration Step Description.
        /// </summary>
        /// <remarks>
        /// <para>You must call the <see cref="Initiate" />.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int CalibrationInitiate(string selectorString)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // Calibration operations take the read lock like every other call. The lock does
                // not serialize two calibration sequences on the same configuration against each
                // other.
                errorCode = Impl.CalibrationInitiate(updatedSelectorString);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Copies the raw acquisitions from the VNA software to the calibration captured data array.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int CalibrationAcquire(string selectorString, double timeout)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The timeout is forwarded unchanged. Its unit and its meaning for special values
                // are defined by the driver.
                errorCode = Impl.CalibrationAcquire(updatedSelectorString, timeout);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Performs a sending abort code that does not complete successfully.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int CalibrationAbort(string selectorString)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalibrationAbort(updatedSelectorString);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Commits the calset in memory, which includes sending the calset information to the physical VNA ports and internal sensor for Power Sweep Mode (Source Power Mode) acquisitions. 
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int CalibrationSave(string selectorString, string calsetName)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The calset name must not be null. An empty name is passed to the driver as is.
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calsetName, "calsetName");
                errorCode = Impl.CalibrationSave(updatedSelectorString, calsetName);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Clears the in-memory calset for the specified signal name, and return VNA to the Preset state.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int ClearCalset(string selectorString, string calsetName)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calsetName, "calsetName");
                errorCode = Impl.ClearCalset(updatedSelectorString, calsetName);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Loads the specified calibration data file  (.cal) and assigns it the specified calset name.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int CalsetLoadFromFile(string selectorString, string calsetName, string calsetFilePath)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calsetName, "calsetName");
                // Both the calset name and the file path are checked for null before anything is
                // sent to the driver.
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calsetFilePath, "calsetFilePath");
                errorCode = Impl.CalsetLoadFromFile(updatedSelectorString, calsetName, calsetFilePath);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Saves the calset specified by the Calset Name parameter to the specified file.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int CalsetSaveToFile(string selectorString, string calsetName, string calsetFilePath)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calsetName, "calsetName");
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calsetFilePath, "calsetFilePath");
                errorCode = Impl.CalsetSaveToFile(updatedSelectorString, calsetName, calsetFilePath);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Checks the status of the acquisition and returns the Boolean value that indicates whether the instrument lost triggers during the acquisition.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int CheckMeasurementStatus(string selectorString, out bool isDone)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // isDone is assigned by Impl even when the call returns an error code, because an
                // out parameter must always be assigned.
                errorCode = Impl.CheckMeasurementStatus(updatedSelectorString, out isDone);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Clears all named results that belong to this signal configuration, restricted by the selector string.
        /// </summary>
        /// <remarks>
        /// <para>You can configure multiple named results under a single signal configuration.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int ClearAllNamedResults(string selectorString)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.ClearAllNamedResults(updatedSelectorString);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Clears the named result specified by the selector string.
        /// </summary>
        /// <remarks>
        /// <para> Use "result::r1" selector string to clear the results corresponding to result name "r1".</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int ClearNamedResult(string selectorString)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.ClearNamedResult(updatedSelectorString);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Copies the calset in memory and copies the name to a new calset.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int CopyCalset(string selectorString, string sourceCalsetName, string newCalsetName)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(sourceCalsetName, "sourceCalsetName");
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(newCalsetName, "newCalsetName");
                errorCode = Impl.CopyCalset(updatedSelectorString, sourceCalsetName, newCalsetName);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Selects the calset that is active for corrections.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int SelectActiveCalset(string selectorString, string calsetName, RFmxVnaMXRestoreConfiguration restoreConfiguration)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calsetName, "calsetName");
                // The restore option is sent as its int value.
                errorCode = Impl.SelectActiveCalset(updatedSelectorString, calsetName, (int)restoreConfiguration);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Commits the acquisition settings to hardware for equal to or greater than VNAs for I/Q measurement.
        /// </summary>
        /// <remarks>
        /// For S-parameters and waves measurements instrument will generate an error.
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>   
        /// </remarks>
        public int Commit(string selectorString)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.Commit(updatedSelectorString);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        /// <summary>
        /// Gets the VECM instance handle used for acquiring I/Q measurements in this signal configuration.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetVecmInstanceHandle(string selectorString, out long vecmInstanceHandle)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.GetVecmInstanceHandle(updatedSelectorString, out vecmInstanceHandle);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Starts a measurement and returns immeiately without waiting for the measurement to complete in none blocking mode.
        /// </summary>
        /// <remarks>
        /// <para>For More information refer to the Measurement section that is relevant to the selected measurement.</para>
        /// </remarks>
        public int Initiate(string selectorString, string resultName)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(resultName, "resultName");
                // A null result name is rejected. An empty name is forwarded and refers to
                // whatever the driver treats as the default result.
                errorCode = Impl.Initiate(updatedSelectorString, resultName);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Resets to default all the advanced properties under this signal configuration instance.
        /// </summary>
        public int ResetToDefault(string selectorString)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.ResetToDefault(updatedSelectorString);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Toggles the on and off state of both the sweepable measurement and trace.  
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int SelectMeasurements(string selectorString, RFmxVnaMXMeasurementTypes measurement, bool enableAllTraces)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The measurement selection is sent as its int value, and enableAllTraces is
                // passed through.
                errorCode = Impl.SelectMeasurements(updatedSelectorString, (int)measurement, enableAllTraces);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Commits the properties under this signal configuration to hardware, if not done already, and waits for the measurement specified in selector string to complete, until timeout
        /// </summary>
        /// <remarks>
        /// <para>You must call the <see cref="Initiate" />.</para>
        /// <para>The Abort Measurements instruction terminates measurements that you initiate and returns the signal configuration to the Idle state.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int WaitForMeasurementComplete(string selectorString, double timeout)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // Blocks while holding the read lock. Other reader calls can still run during the
                // wait, but deleting or disposing this configuration waits until the call returns.
                errorCode = Impl.WaitForMeasurementComplete(updatedSelectorString, timeout);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Imports a calibration kit (.calkit) into the Cal Kit Manager database from the given file path. If a calibration kit with a similar name already exists in the database, that calibration kit is overwritten or data is merged with this new imported calibration kit in the database.  
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>      
        /// </remarks>
        public int CalkitManagerImportCalkit(string selectorString, string calkitFilePath)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calkitFilePath, "calkitFilePath");
                errorCode = Impl.CalkitManagerImportCalkit(updatedSelectorString, calkitFilePath);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Exports a calibration kit from the Cal Kit Manager database to the given file path.  
        /// </summary>
        /// <remarks>
        /// <para>The given cal kit file path should not already exist. Otherwise, the export will fail with "calkit_already_exists" message.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerExportCalkit(string selectorString, string calkitID, string calkitFilePath)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calkitID, "calkitID");
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calkitFilePath, "calkitFilePath");
                errorCode = Impl.CalkitManagerExportCalkit(updatedSelectorString, calkitID, calkitFilePath);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Defines and creates a user cal kit instance.  
        /// </summary>
        /// <remarks>
        /// <para>Refer to Working with Calibration Kits (Plugin) topic in VNA Solutions Help for more information on basic Cal Kit Manager concepts.</para>
        /// <para>This instrument will return the "cal_kit_already_exists" error code if the specified CalKit ID already exists in the database. In such a case, the cal kit will not be created, as that would overwrite a pre-existing cal kit in the database.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerCreateCalkit(string selectorString, string calkitID)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calkitID, "calkitID");
                errorCode = Impl.CalkitManagerCreateCalkit(updatedSelectorString, calkitID);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Removes the specified cal kit from the Cal Kit Manager database. You can use this instruction to delete or modify cal kits with the "user" namespace.  
        /// </summary>
        /// <remarks>
        /// <para>Refer to Working with Calibration Kits (Plugin) topic in VNA Solutions Help for more information on basic Cal Kit Manager (Namespace and Precedence) concepts.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerRemoveCalkit(string selectorString, string calkitID)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calkitID, "calkitID");
                errorCode = Impl.CalkitManagerRemoveCalkit(updatedSelectorString, calkitID);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Deletes the specified cal kit from the Cal Kit Manager database.  
        /// </summary>
        /// <remarks>
        /// <para>Unlike Remove operation, Delete operation will remove the referenced calkit from the disk, and this operation is irreversible.</para>
        /// <para>Attempting to delete calkit definitions such as Eucalyptus, Ecal_N49 or Ecal_N27 with a pre-defined CalKit ID will return the cal_kit_cannot_be_deleted code.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerDeleteCalkit(string selectorString, string calkitID)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calkitID, "calkitID");
                errorCode = Impl.CalkitManagerDeleteCalkit(updatedSelectorString, calkitID);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Validates a cal kit to ensure it is compatible with VNA. All the fields in the cal kit are verified for their existence and for their presence in the supported dictionaries. Refer to properties for what constitutes a valid cal kit in the Cal Kit Manager.  
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerValidateCalkit(string selectorString, string calkitID)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calkitID, "calkitID");
                errorCode = Impl.CalkitManagerValidateCalkit(updatedSelectorString, calkitID);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Adds a connector ID to cal kit. A connector ID can have only one entry for every cal element in the cal kit.  
        /// </summary>
        /// <remarks>
        /// <para>Attempting to add the same connector ID for a second time will return an error.</para>
        /// <para>Use the Set Connector to Calibration Element instruction to set the connector for each calibration element in the cal kit.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerCalkitAddConnector(string selectorString, string connectorID)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(connectorID, "connectorID");
                errorCode = Impl.CalkitManagerCalkitAddConnector(updatedSelectorString, connectorID);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Removes a connector ID from cal kit.  
        /// </summary>
        /// <remarks>
        /// <para>Attempting to delete a non-existing connector will return "connector_does_not_exist" error message. Removing a connector from a cal kit also removes all the assignments to this connector ID in all calibration elements.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerCalkitRemoveConnector(string selectorString, string connectorID)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(connectorID, "connectorID");
                errorCode = Impl.CalkitManagerCalkitRemoveConnector(updatedSelectorString, connectorID);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Adds a new calibration element to the cal kit.   
        /// </summary>
        /// <remarks>
        /// <para>A maximum of 18 cal elements are allowed in a cal kit.</para>
        /// <para>Attempting to add an existing calibration element will return "calibration_element_already_exists" error message.</para>   
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerCalkitAddCalibrationElement(string selectorString, string calibrationElementID)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calibrationElementID, "calibrationElementID");
                errorCode = Impl.CalkitManagerCalkitAddCalibrationElement(updatedSelectorString, calibrationElementID);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Removes an existing calibration element from the cal kit. 
        /// </summary>
        /// <remarks>
        /// <para>To create a valid calibration, a full set (i.e. supported standard types) of cal element types must be defined in the CalKit.</para>
        /// <para>Attempting to delete a non-existing calibration element will return "calibration_element_does_not_exist" error message.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerCalkitRemoveCalibrationElement(string selectorString, string calibrationElementID)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calibrationElementID, "calibrationElementID");
                errorCode = Impl.CalkitManagerCalkitRemoveCalibrationElement(updatedSelectorString, calibrationElementID);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets information describing the calibration kit.
        /// </summary>
        public int CalkitManagerCalkitSetDescription(string selectorString, string calkitDescription)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calkitDescription, "calkitDescription");
                errorCode = Impl.CalkitManagerCalkitSetDescription(updatedSelectorString, calkitDescription);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the cal kit version.
        /// </summary>
        public int CalkitManagerCalkitSetVersion(string selectorString, string calkitVersion)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calkitVersion, "calkitVersion");
                errorCode = Impl.CalkitManagerCalkitSetVersion(updatedSelectorString, calkitVersion);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets information describing the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorSetDescription(string selectorString, string description)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(description, "description");
                errorCode = Impl.CalkitManagerCalkitConnectorSetDescription(updatedSelectorString, description);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the gender of the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorSetGender(string selectorString, RFmxVnaMXCalkitManagerCalkitConnectorGender connectorGender)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitConnectorSetGender(updatedSelectorString, (int)connectorGender);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the type of the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorSetType(string selectorString, string connectorType)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(connectorType, "connectorType");
                errorCode = Impl.CalkitManagerCalkitConnectorSetType(updatedSelectorString, connectorType);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the impedance of the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorSetImpedance(string selectorString, double impedance)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitConnectorSetImpedance(updatedSelectorString, impedance);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the minimum rated frequency of the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorSetMinimumFrequency(string selectorString, double minimumFrequency)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitConnectorSetMinimumFrequency(updatedSelectorString, minimumFrequency);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the maximum rated frequency for the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorSetMaximumFrequency(string selectorString, double maximumFrequency)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitConnectorSetMaximumFrequency(updatedSelectorString, maximumFrequency);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets information describing the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSetDescription(string selectorString, string description)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(description, "description");
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSetDescription(updatedSelectorString, description);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the calibration element types supported by VNA. You can assign one or more types to the calibration element. Refer to the RFmxVNAMXCalkitManagerCalkitCalibrationElementType enum for information about the supported types.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSetTypes(string selectorString, RFmxVnaMXCalkitManagerCalkitCalibrationElementType[] calibrationElementTypes)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                // A null array is sent to the driver as a null pointer with size 0. The size is
                // computed before the conversion below and is equal to its length.
                int calibrationElementTypesArraySize = calibrationElementTypes == null ? 0 : calibrationElementTypes.Length;
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                int[] calibrationElementTypesArray = null;
                if (calibrationElementTypes != null)
                {
                    // Each enum value is converted to int for the driver. The order of the
                    // elements is kept.
                    calibrationElementTypesArray = Array.ConvertAll(calibrationElementTypes, value => (int)value);
                }
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSetTypes(updatedSelectorString, calibrationElementTypesArray, calibrationElementTypesArraySize);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S-parameter definition for the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSetSParameterDefinition(string selectorString, RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterDefinition sParameterDefinition)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSetSParameterDefinition(updatedSelectorString, (int)sParameterDefinition);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the minimum rated frequency of the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSetMinimumFrequency(string selectorString, double minimumFrequency)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSetMinimumFrequency(updatedSelectorString, minimumFrequency);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the maximum rated frequency for the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSetMaximumFrequency(string selectorString, double maximumFrequency)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSetMaximumFrequency(updatedSelectorString, maximumFrequency);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the model type of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelSetModelType(string selectorString, RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelType modelType)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelSetModelType(updatedSelectorString, (int)modelType);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S-parameter availability of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelSetSParameterAvailability(string selectorString, RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelSParameterAvailability sParameterAvailability)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelSetSParameterAvailability(updatedSelectorString, (int)sParameterAvailability);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the c0 coefficient of the reflect calibration element. c0 is stored internally in Farads.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelSetC0(string selectorString, double c0)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelSetC0(updatedSelectorString, c0);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the c1 coefficient of the reflect calibration element. c1 is stored internally as a relative value.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelSetC1(string selectorString, double c1)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelSetC1(updatedSelectorString, c1);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the c2 coefficient of the reflect calibration element. c2 is stored internally in Hertz per Farad.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelSetC2(string selectorString, double c2)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelSetC2(updatedSelectorString, c2);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the c3 coefficient of the reflect calibration element. c3 is stored internally in Hertz per Farad squared.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelSetC3(string selectorString, double c3)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelSetC3(updatedSelectorString, c3);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the phase length offset of the reflect calibration element. Offset Delay has the same UI behavior at offset phase length of VNA properties
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelSetOffsetDelay(string selectorString, double offsetDelay)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelSetOffsetDelay(updatedSelectorString, offsetDelay);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the offset loss of the reflect calibration element. 
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelSetOffsetLoss(string selectorString, double offsetLoss)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelSetOffsetLoss(updatedSelectorString, offsetLoss);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the offset impedance of the reflect calibration element. offsetZ0 is stored internally in Ohms.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelSetOffsetZ0(string selectorString, double offsetZ0)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelSetOffsetZ0(updatedSelectorString, offsetZ0);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the reference impedance of the reflect calibration element.   
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelSetReferenceImpedance(string selectorString, double referenceImpedance)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelSetReferenceImpedance(updatedSelectorString, referenceImpedance);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the delay of the delay model.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementDelayModelSetDelay(string selectorString, double minimumDelay)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementDelayModelSetDelay(updatedSelectorString, minimumDelay);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the array of frequency points for the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterSetFrequency(string selectorString, double[] frequency)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                // A null frequency array is sent with size 0. There is no separate null check, so
                // null and empty arrays reach the driver alike.
                int frequencyArraySize = frequency == null ? 0 : frequency.Length;
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterSetFrequency(updatedSelectorString, frequency, frequencyArraySize);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S-parameter availability of the S-parameter calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterSetSParameterAvailability(string selectorString, RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterAvailability sParameterAvailability)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterSetSParameterAvailability(updatedSelectorString, (int)sParameterAvailability);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S-parameter S11 array for the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterSetS11(string selectorString, ComplexDouble[] s11)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                // The same null-to-zero-size rule as the frequency array. The length of this array
                // is not compared with the frequency array's length here.
                int s11ArraySize = s11 == null ? 0 : s11.Length;
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterSetS11(updatedSelectorString, s11, s11ArraySize);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S-parameter S12 array for the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterSetS12(string selectorString, ComplexDouble[] s12)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                int s12ArraySize = s12 == null ? 0 : s12.Length;
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterSetS12(updatedSelectorString, s12, s12ArraySize);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S-parameter S21 array for the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterSetS21(string selectorString, ComplexDouble[] s21)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                int s21ArraySize = s21 == null ? 0 : s21.Length;
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterSetS21(updatedSelectorString, s21, s21ArraySize);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S-parameter S22 array for the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterSetS22(string selectorString, ComplexDouble[] s22)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                int s22ArraySize = s22 == null ? 0 : s22.Length;
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterSetS22(updatedSelectorString, s22, s22ArraySize);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the S-parameters of the S-parameter calibration element from a Touchstone file that contains a 1-port network.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterSetFromFile(string selectorString, string fileName)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(fileName, "fileName");
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterSetFromFile(updatedSelectorString, fileName);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Configures the frequency list by specifying the start frequency, stop frequency, and number of points. The instrument computes the frequency points, which are distributed evenly over the specified range.
        /// </summary>
        /// <remarks>
        /// <para>This helper function configures VNA Correction Frequency List Type (Instrument) and VNA Frequency List (Instrument) properties.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int ConfigureFrequencyListStartStopPoints(string selectorString, double startFrequency, double stopFrequency, int numberOfPoints)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.ConfigureFrequencyListStartStopPoints(updatedSelectorString, startFrequency, stopFrequency, numberOfPoints);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the list of frequency points from the specified calset and the specified error term identifier. In order to parse the results, you must use the return values of this instruction as coordinates for planar interpolation. The measurement port and source port indicate the port combination for which the result is generated. Refer to the Calibration Topics in VNA Solutions Help for information about errors and their description.
        /// </summary>
        /// <remarks>
        /// <para>This helper function returns a array of frequency points corresponding to the different Error Terms</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalsetGetFrequencyGrid(string selectorString, string calsetName, RFmxVnaMXCalFrequencyGrid errorTermIdentifier, ref double[] frequencyGrid)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The calset name is not checked for null here, unlike the calset methods above.
                errorCode = Impl.CalsetGetFrequencyGrid(updatedSelectorString, calsetName, errorTermIdentifier, ref frequencyGrid);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the list of frequency points from the specified calset and the specified error term identifier. In order to parse the results, you must use the return values of VNA Frequency List (Instrument) property as coordinates for planar interpolation.   Refer to the Calibration Topics in VNA Solutions Help for information about errors and their description.
        /// </summary>
        /// <remarks>
        /// <para>This helper function returns a array of complex values corresponding to the frequency points of a Frequency Grid</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalsetGetErrorTerm(string selectorString, string calsetName, RFmxVnaMXCalErrorTerm errorTermIdentifier, string measurementPort, string sourcePort, ref ComplexSingle[] errorTerm)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The calset name and both port strings are forwarded without null checks. The
                // error term array is filled through ref.
                errorCode = Impl.CalsetGetErrorTerm(updatedSelectorString, calsetName, errorTermIdentifier, measurementPort, sourcePort, ref errorTerm);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the calibration element types supported by VNA.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementGetTypes(string selectorString, ref RFmxVnaMXCalkitManagerCalkitCalibrationElementType[] calibrationElementTypes)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementGetTypes(updatedSelectorString, ref calibrationElementTypes);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the frequency array of the S-parameter calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterGetFrequency(string selectorString, ref double[] frequency)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterGetFrequency(updatedSelectorString, ref frequency);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the S-parameter S11 array of the S-parameter calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterGetS11(string selectorString, ref ComplexDouble[] s11)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterGetS11(updatedSelectorString, ref s11);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the S-parameter S12 array of the S-parameter calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterGetS12(string selectorString, ref ComplexDouble[] s12)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterGetS12(updatedSelectorString, ref s12);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the S-parameter S21 array of the S-parameter calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterGetS21(string selectorString, ref ComplexDouble[] s21)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterGetS21(updatedSelectorString, ref s21);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the S-parameter S22 array of the S-parameter calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterGetS22(string selectorString, ref ComplexDouble[] s22)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterGetS22(updatedSelectorString, ref s22);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the gender of the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorGetGender(string selectorString, out RFmxVnaMXCalkitManagerCalkitConnectorGender connectorGender)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitConnectorGetGender(updatedSelectorString, out connectorGender);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the impedance of the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorGetImpedance(string selectorString, out double impedance)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitConnectorGetImpedance(updatedSelectorString, out impedance);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the minimum rated frequency of the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorGetMinimumFrequency(string selectorString, out double minimumFrequency)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitConnectorGetMinimumFrequency(updatedSelectorString, out minimumFrequency);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the maximum rated frequency for the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorGetMaximumFrequency(string selectorString, out double maximumFrequency)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitConnectorGetMaximumFrequency(updatedSelectorString, out maximumFrequency);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the S-parameter definition for the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementGetSParameterDefinition(string selectorString, out RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterDefinition sParameterDefinition)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementGetSParameterDefinition(updatedSelectorString, out sParameterDefinition);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the minimum rated frequency of the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementGetMinimumFrequency(string selectorString, out double minimumFrequency)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementGetMinimumFrequency(updatedSelectorString, out minimumFrequency);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the maximum rated frequency for the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementGetMaximumFrequency(string selectorString, out double maximumFrequency)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementGetMaximumFrequency(updatedSelectorString, out maximumFrequency);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the model type of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelGetModelType(string selectorString, out RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelType modelType)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelGetModelType(updatedSelectorString, out modelType);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the S-parameter availability of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelGetSParameterAvailability(string selectorString, out RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelSParameterAvailability sParameterAvailability)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelGetSParameterAvailability(updatedSelectorString, out sParameterAvailability);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the c0 coefficient of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelGetC0(string selectorString, out double c0)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelGetC0(updatedSelectorString, out c0);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the c1 coefficient of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelGetC1(string selectorString, out double c1)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelGetC1(updatedSelectorString, out c1);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the c2 coefficient of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelGetC2(string selectorString, out double c2)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelGetC2(updatedSelectorString, out c2);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the c3 coefficient of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelGetC3(string selectorString, out double c3)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelGetC3(updatedSelectorString, out c3);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the phase length offset of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelGetOffsetDelay(string selectorString, out double offsetDelay)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelGetOffsetDelay(updatedSelectorString, out offsetDelay);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the offset loss of the reflect calibration element to the reference plane.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelGetOffsetLoss(string selectorString, out double offsetLoss)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelGetOffsetLoss(updatedSelectorString, out offsetLoss);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the offset impedance of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelGetOffsetZ0(string selectorString, out double offsetZ0)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelGetOffsetZ0(updatedSelectorString, out offsetZ0);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the reference impedance of the reflect calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementReflectModelGetReferenceImpedance(string selectorString, out double referenceImpedance)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementReflectModelGetReferenceImpedance(updatedSelectorString, out referenceImpedance);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the delay of the delay model.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementDelayModelGetDelay(string selectorString, out double minimumDelay)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementDelayModelGetDelay(updatedSelectorString, out minimumDelay);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the S-parameter availability of the S-parameter calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSParameterGetSParameterAvailability(string selectorString, out RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterAvailability sParameterAvailability)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSParameterGetSParameterAvailability(updatedSelectorString, out sParameterAvailability);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Resets to its default value, the specified attribute. The short name of a Boolean attribute value is prefixed with the string BOOL_. e.g., LIM_BOOL_CHANGE. The short name of a Double attribute value is prefixed with the string DBL_. e.g., RFOUT_DBL_POWER_LEVEL.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int ResetAttribute(string selectorString, RFmxVnaMXPropertyId attributeId)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The attribute id enum is passed as is. Impl handles the conversion.
                errorCode = Impl.ResetAttribute(updatedSelectorString, attributeId);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets all the named result names that belong to this signal configuration instance, restricted by the selector string.
        /// </summary>
        /// <remarks>
        /// <para>If you do not specify selector string, the function returns all the existing named results.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int GetAllNamedResultNames(string selectorString, out string[] resultNames, out bool defaultResultExists)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // defaultResultExists is reported separately because the default result is not
                // included in resultNames by name.
                errorCode = Impl.GetAllNamedResultNames(updatedSelectorString, out resultNames, out defaultResultExists);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Specifies the physical ports of a subset being characterized in the calibration by the One Port, Two Port, or Four Port Normalization calibration methods. This subset is used when Correction Port Subset Enabled is true. Specify a comma-delimited list of strings in the form pxx where each xx is a two-digit port number. This list must contain at least one port.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int GetCorrectionPortSubsetPorts(string selectorString, out string[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // This property is expected to get array of strings.
                // For this property, client side is getting and setting strings and it is abstracting the array setting to the client side marshalling.
                // So that the user will get and set arrays of this property.  
                // These code changes are made to maintain the backward compatibility,
                // make it consistent with other client-bindings.
                errorCode = Properties.GetString(RFmxVnaMXPropertyId.CorrectionPortSubsetPorts, updatedSelectorString, out string valueAsString);
                // The driver returns the port list as one comma-joined string. Empty entries are
                // dropped, so "p1,,p2" becomes { "p1", "p2" } and an empty string becomes an empty
                // array.
                value = valueAsString.Split(
                                    new Char[] { ',' },
                                    StringSplitOptions.RemoveEmptyEntries);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Specifies the physical ports of a subset being characterized in the calibration by the One Port, Two Port, or Four Port Normalization calibration methods. This subset is used when Correction Port Subset Enabled is true. Specify a comma-delimited list of strings in the form pxx where each xx is a two-digit port number. This list must contain at least one port.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int SetCorrectionPortSubsetPorts(string selectorString, string[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // This property is expected to allow setting value as array of strings.
                // For this property, client side is getting and setting strings and it is abstracting the array setting to the client side marshalling.
                // So that the user will get and set arrays of this property. 
                // These code changes are made to maintain the backward compatibility, make it consistent with other client-bindings.
                string valueAsString = null;
                if (value != null)
                {
                    // Entries are joined with ',' and no escaping, so a port name that contains a
                    // comma would split into two entries when read back. { "p1", "p2" } becomes
                    // "p1,p2". A null array is sent as a null string.
                    valueAsString = string.Join(",", value);
                }

                errorCode = Properties.SetString(RFmxVnaMXPropertyId.CorrectionPortSubsetPorts, updatedSelectorString, valueAsString);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Specifies the ports on which the calibration is performed. Specify a comma-delimited list of strings in the form "pxx" where each xx is a two-digit port number. This list must contain at least one port.
        /// For All calculation methods, the number of ports specified in Correction Calibration Ports property and calibration kit type must match.
        /// For One Port Normalization calculation, do not specify more than one port.
        /// For Two Port Normalization calculation, specify lower number port as the forward port and higher number port as the reverse port.
        /// For TRL calculation, you must order the entries in this list so that they are paired in ascending order, p11 with p12, p21 with p22, and p31 to p32, etc.
        /// For Raw Data Calibration calculation, you must order the entries in this list so that for N ports they are paired in ascending order. The first N/2 entries in the list contain the input power port of each pair of ports, and the last N/2 entries contain the output power port for each pair of ports.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>   
        /// </remarks>
        public int GetCorrectionCalibrationPorts(string selectorString, out string[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetString(RFmxVnaMXPropertyId.CorrectionCalibrationPorts, updatedSelectorString, out string valueAsString);
                // Same parsing as the port subset getter. Separators are removed and empty entries
                // are skipped.
                value = valueAsString.Split(
                                   new Char[] { ',' },
                                   StringSplitOptions.RemoveEmptyEntries);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Specifies the ports on which the calibration is performed. Specify a comma-delimited list of strings in the form "pxx" where each xx is a two-digit port number. This list must contain at least one port.
        /// For All calculation methods, the number of ports specified in Correction Calibration Ports property and calibration kit type must match.
        /// For One Port Normalization calculation, do not specify more than one port.
        /// For Two Port Normalization calculation, specify lower number port as the forward port and higher number port as the reverse port.
        /// For TRL calculation, you must order the entries in this list so that they are paired in ascending order, p11 with p12, p21 with p22, and p31 to p32, etc.
        /// For Raw Data Calibration calculation, you must order the entries in this list so that for N ports they are paired in ascending order. The first N/2 entries in the list contain the input power port of each pair of ports, and the last N/2 entries contain the output power port for each pair of ports.
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para> 
        /// </remarks>
        public int SetCorrectionCalibrationPorts(string selectorString, string[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // This property is expected to allow setting value as array of strings by user.
                // For this property, client side is getting and setting strings and it is abstracting the array setting to the client side marshalling.
                // So that the user will get and set arrays of this property.  
                // These code changes are made to maintain the backward compatibility, make it consistent with other client-bindings.
                string valueAsString = null;
                if (value != null)
                {
                    // The order of entries is kept exactly. The calibration methods depend on that
                    // order, for example the forward and reverse ports in two-port normalization.
                    valueAsString = string.Join(",", value);
                }

                errorCode = Properties.SetString(RFmxVnaMXPropertyId.CorrectionCalibrationPorts, updatedSelectorString, valueAsString);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Configures the Correction Port Subset Ports property.
        /// </summary>
        /// <remarks>
        /// <para>You must call the <see cref="Initiate" />.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>
        /// <para>This function configures the Correction Port Subset Enabled and Correction Port Subset Ports properties.</para>
        /// </remarks>
        public int ConfigureCorrectionPortSubset(string selectorString, string[] portSubset)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // This property is expected to allow setting value as array of strings.
                // For this property, client side is getting and setting strings and it is abstracting the array setting to the client side marshalling.
                // So that the user will get and set arrays of this property.  
                // These code changes are made to maintain the backward compatibility, make it consistent with other client-bindings.
                string valueAsString = null;
                if (portSubset != null)
                {
                    // The joined string is passed to a single Impl call, which sets both the
                    // subset ports and the subset enabled properties.
                    valueAsString = string.Join(",", portSubset);
                }
                errorCode = Impl.ConfigureCorrectionPortSubset(updatedSelectorString, valueAsString);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Configures the frequency and complex 1-port S-parameter S length, the correction calibration calkit type, the correction calibration port name and the S-Parameter orientation, Including the S-parameter S11, S12, S21, and S22 data arrays that may be used as electronic Ecal S-parameters. Once this instruction is called, it always take precedence over the orientations in an electronic Ecal Definition file or last used orientation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int ConfigurevCalFixtureData(string selectorString, double[] frequency, ComplexDouble[] s11, ComplexDouble[] s21, ComplexDouble[] s12, ComplexDouble[] s22, RFmxVnaMXCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation sParameterOrientation)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                // All five arrays must have equal lengths. The common length is taken from the
                // validation, and the check runs before the selector string is validated, so a
                // size mismatch is reported first.
                int length = Internal.RFmxVnaMXParameterCheck.ValidateArrayParameterSizesAreEqual(new String[] { "frequency", "s11", "s21", "s12", "s22" }, new Array[] { frequency, s11, s21, s12, s22 });
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The orientation travels as its int value, next to the shared array length.
                errorCode = Impl.ConfigurevCalFixtureData(updatedSelectorString, frequency, s11, s21, s12, s22, length, (int)sParameterOrientation);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets all the calset names that belong to this signal configuration instance, restricted by the selector string. If you do not specify selector string, the function returns all the existing calset names. 
        /// </summary>
        /// <remarks>
        /// <para>It is possible that there are more calset strings in the buffer than were initially passed in, but the error status reports a Buffer Too Small status code. Use the BufferTooSmall parameter to see how large the buffer should be. After you know the required size, you can reallocate the buffer to be large enough and then call this function again.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>
        /// </remarks>
        public int GetAllCalsetNames(string selectorString, ref string[] calsetNames)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The names array is passed by ref so Impl can size or replace it.
                errorCode = Impl.GetAllCalsetNames(updatedSelectorString, ref calsetNames);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the calkit IDs from the Cal Kit Manager database.
        /// </summary>
        /// <remarks>
        /// <para>It is possible that there are more calkit IDs in the buffer than were initially passed in, but the error status reports a Buffer Too Small status code. Use the BufferTooSmall parameter to see how large the buffer should be. After you know the required size, you can reallocate the buffer to be large enough and then call this function again.</para>
        /// <para>Refer to Working with Calibration Kits (Plugin) topic in VNA Solutions Help for more information on basic Cal Kit Manager (Namespace and Precedence) concepts.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerGetCalkitIDs(string selectorString, ref string[] calkitIDs)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerGetCalkitIDs(updatedSelectorString, ref calkitIDs);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets information describing the calibration kit.
        /// </summary>
        public int CalkitManagerCalkitGetDescription(string selectorString, out string calkitDescription)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitGetDescription(updatedSelectorString, out calkitDescription);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the cal kit version.
        /// </summary>
        public int CalkitManagerCalkitGetVersion(string selectorString, out string calkitVersion)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitGetVersion(updatedSelectorString, out calkitVersion);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets information describing the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorGetDescription(string selectorString, out string description)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitConnectorGetDescription(updatedSelectorString, out description);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the type of the connector.
        /// </summary>
        public int CalkitManagerCalkitConnectorGetType(string selectorString, out string connectorType)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitConnectorGetType(updatedSelectorString, out connectorType);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets information describing the calibration element.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementGetDescription(string selectorString, out string description)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementGetDescription(updatedSelectorString, out description);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the IDs of all possible connectors supported by VNA.
        /// </summary>
        public int CalkitManagerCalkitGetConnectorIDs(string selectorString, ref string[] connectorIDs)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitGetConnectorIDs(updatedSelectorString, ref connectorIDs);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the IDs of all calibration elements defined for the cal kit.
        /// </summary>
        /// <remarks>
        /// <para>A maximum of 18 cal elements are allowed in a cal kit.</para>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int CalkitManagerCalkitGetCalibrationElementIDs(string selectorString, ref string[] calibrationElementIDs)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitGetCalibrationElementIDs(updatedSelectorString, ref calibrationElementIDs);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the port-to-connector mapping for calibration elements.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementGetPortConnectors(string selectorString, ref string[] connectorIDs)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Impl.CalkitManagerCalkitCalibrationElementGetPortConnectors(updatedSelectorString, ref connectorIDs);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the port-to-connector mapping for calibration elements.
        /// </summary>
        public int CalkitManagerCalkitCalibrationElementSetPortConnectors(string selectorString, string[] connectorIDs)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The connector ID array is forwarded without a null check.
                errorCode = Impl.CalkitManagerCalkitCalibrationElementSetPortConnectors(updatedSelectorString, connectorIDs);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the value of the attribute you specify in the attributeID parameter. Use this function for a Double attribute. A complete list of attribute values and their data types appears in Properties. The short name of an attribute conveys its data type based on the following conventions. Bool: BOOL. Int32: I32. Int64: I64. Float64: DBL. Float32: SGL. Complex Int32: CWfm and I32. Complex Float64: CWfm and DBL. Bytestream: BSTR
        /// </summary>
        /// <remarks>
        /// <para>For more information about measurements, refer to the Measurement section that is relevant to the selected measurement.</para>  
        /// </remarks>
        public int GetAttributeDouble(string selectorString, int attributeIdentifier, out double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // The generic attribute accessors take a raw int identifier, so any driver
                // attribute can be reached, including ones with no typed wrapper in this class.
                errorCode = Properties.GetDouble(attributeIdentifier, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the value of an attribute you specify in the attributeID parameter. Use this function for an Int32 attribute.
        /// </summary>
        public int GetAttributeInt(string selectorString, int attributeIdentifier, out int value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetInt(attributeIdentifier, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the value of the attribute you specify in the attributeID parameter. Use this function for a String attribute. Specify an existing word for the attributeID parameter in order to read its string value. Refer to Properties for information about the attributes that contain string values.
        /// </summary>
        public int GetAttributeString(string selectorString, int attributeIdentifier, out string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetString(attributeIdentifier, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the value of the attribute you specify in the attributeID parameter. Use this function for a Boolean attribute.
        /// </summary>
        public int GetAttributeBool(string selectorString, int attributeIdentifier, out bool value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetBool(attributeIdentifier, updatedSelectorString, out value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the value of an attribute you specify in the attributeID parameter. Use this function for a Double Array attribute.
        /// </summary>
        public int GetAttributeDoubleArray(string selectorString, int attributeIdentifier, ref double[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetDoubleArray(attributeIdentifier, updatedSelectorString, ref value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Gets the value of an attribute you specify in the attributeID parameter. Use this function for a Complex Double Array attribute.
        /// </summary>
        public int GetAttributeComplexDoubleArray(string selectorString, int attributeIdentifier, ref ComplexDouble[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.GetComplexDoubleArray(attributeIdentifier, updatedSelectorString, ref value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the value of the attribute you specify to the value that you specify in attributeValue. Use this function for a Double attribute.
        ///  </summary>
        public int SetAttributeDouble(string selectorString, int attributeIdentifier, double value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDouble(attributeIdentifier, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the value of the attribute you specify to the value that you specify in attributeValue. Use this function for an Int32 attribute.
        ///  </summary>
        public int SetAttributeInt(string selectorString, int attributeIdentifier, int value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetInt(attributeIdentifier, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the value of the attribute you specify to the value that you specify in attributeValue. Use this function for a String attribute.
        ///  </summary>
        public int SetAttributeString(string selectorString, int attributeIdentifier, string value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                // Only the string setter rejects null. The array setters forward null to
                // Properties.
                Internal.RFmxVnaMXParameterCheck.ValidateNotNull(value, "value");
                errorCode = Properties.SetString(attributeIdentifier, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the value of the attribute you specify to the value that you specify in attributeValue. Use this function for a Bool attribute.
        ///  </summary>
        public int SetAttributeBool(string selectorString, int attributeIdentifier, bool value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetBool(attributeIdentifier, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the value of the attribute you specify to the value that you specify in attributeValue. Use this function for a Double Array attribute.
        ///  </summary>
        public int SetAttributeDoubleArray(string selectorString, int attributeIdentifier, double[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetDoubleArray(attributeIdentifier, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }

        /// <summary>
        /// Sets the value of the attribute you specify to the value that you specify in attributeValue. Use this function for a Complex Double Array attribute.
        ///  </summary>
        public int SetAttributeComplexDoubleArray(string selectorString, int attributeIdentifier, ComplexDouble[] value)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                var updatedSelectorString = Internal.RFmxVnaMXParameterCheck.ValidateAndUpdateSelectorString(selectorString, SignalConfigurationName);
                errorCode = Properties.SetComplexDoubleArray(attributeIdentifier, updatedSelectorString, value);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        #endregion

        #region build selector string methods

        /// <summary>
        /// Returns a Result instance specifier string that is in the form result::&lt;resultName&gt;. resultName is used to distinguish a measurement result for the configurations that are different for the same signal configuration.
        /// </summary>
        /// <param name="resultName">A string that identifies this named result.</param>
        public static string BuildResultString(string resultName)
        {
            // Static helpers do not touch the session or the lock. They work even after the
            // configuration is disposed.
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(resultName, "resultName");
            return Internal.RFmxVnaMXBuildStringUtility.BuildResultString(resultName);
        }

        /// <summary>
        /// Returns a Port instance specifier string that is in the form port/&lt;p1&gt;/&lt;p2&gt;. p1 represents the power source and p2 represents the power receiver. Depending on the selector string, these values can be for a VNA port, a VNA sensor, or a trigger input.
        /// </summary>
        /// <param name="portString">String that initiates the VNA port topology</param>
        public static string BuildPortString(string selectorString, string portString)
        {
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(selectorString, "selectorString");
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(portString, "portString");
            // Only null checks happen here. The format and the accepted values are left to the
            // string utility.
            return Internal.RFmxVnaMXBuildStringUtility.BuildPortString(selectorString, portString);
        }

        /// <summary>
        /// Returns a Segment instance specifier string that is in the form segment/&lt;s&gt;. s is the 0-based index of the segment in the frequency list. Supported segment numbers are 0-1.
        /// </summary>
        /// <param name="selectorString">String that initiates the segmented list. For e.g. ,  Frequency List String (S Params)</param>
        /// <param name="segmentNumber">Zero-based index of the segments in the frequency list.  Supported segment numbers are 0-1.</param> 
        public static string BuildSegmentString(string selectorString, int segmentNumber)
        {
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(selectorString, "selectorString");
            // The index range is not checked here.
            return Internal.RFmxVnaMXBuildStringUtility.BuildSegmentString(selectorString, segmentNumber);
        }

        /// <summary>
        /// Returns an S-Parameters instance specifier string that is in the form sparam/&lt;p&gt;. p is the 0-based index of the S-Parameters measurement, which is based on the order of selected ports. Supported sParam numbers are 0-15.
        /// </summary>
        /// <param name="selectorString">String composed of Sparams Name String</param>
        /// <param name="sParameterNumber">0-based index of the S-Parameters measurement ,which is based on the order of selected ports. Supported sParam numbers are 0-15.</param>
        public static string BuildSParameterString(string selectorString, int sParameterNumber)
        {
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(selectorString, "selectorString");
            return Internal.RFmxVnaMXBuildStringUtility.BuildSParameterString(selectorString, sParameterNumber);
        }

        /// <summary>
        /// Returns a Wave instance specifier string that is in the form wave/&lt;w&gt;. w is the 0-based index of the Wave measurement, which is based on the order of selected ports. Supported Wave numbers are 0-31.
        /// </summary>
        /// <param name="selectorString">String for composed of Waves Name String</param>
        /// <param name="waveNumber">0-based index of the Wave measurement, which is based on the order of selected ports. Supported Wave numbers are 0-31.</param>
        public static string BuildWaveString(string selectorString, int waveNumber)
        {
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(selectorString, "selectorString");
            return Internal.RFmxVnaMXBuildStringUtility.BuildWaveString(selectorString, waveNumber);
        }

        /// <summary>
        /// Returns a Calstep instance specifier string that is in the form calstep/&lt;m&gt;. Here m is the 0-based index of the Calstep.
        /// </summary>
        /// <param name="selectorString">String that initiates the calibration</param>
        /// <param name="calstepNumber">0-based index of the Calstep. </param>
        public static string BuildCalstepString(string selectorString, int calstepNumber)
        {
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(selectorString, "selectorString");
            return Internal.RFmxVnaMXBuildStringUtility.BuildCalstepString(selectorString, calstepNumber);
        }

        /// <summary>
        /// Returns a calkit instance specifier string that is in the form calkit/&lt;ID&gt;.
        /// </summary>
        /// <param name="calkitID">Name of the cal kit from the list of existing Cal Kit IDs of the calibration kit definitions.</param>
        public static string BuildCalkitString(string selectorString, string calkitID)
        {
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(selectorString, "selectorString");
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calkitID, "calkitID");
            return Internal.RFmxVnaMXBuildStringUtility.BuildCalkitString(selectorString, calkitID);
        }

        /// <summary>
        /// Returns a connector instance specifier string that is in the form connector/&lt;ID&gt;.   
        /// </summary>
        /// <param name="connectorID">Identifier for the connector.</param>
        public static string BuildConnectorString(string selectorString, string connectorID)
        {
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(selectorString, "selectorString");
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(connectorID, "connectorID");
            return Internal.RFmxVnaMXBuildStringUtility.BuildConnectorString(selectorString, connectorID);
        }

        /// <summary>
        /// Returns a Calibration Element instance specifier string that is in the form calibration_element/&lt;ID&gt;.
        /// </summary>
        /// <param name="calibrationElementID">Identifier for the calibration element.</param>
        public static string BuildCalibrationElementString(string selectorString, string calibrationElementID)
        {
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(selectorString, "selectorString");
            Internal.RFmxVnaMXParameterCheck.ValidateNotNull(calibrationElementID, "calibrationElementID");
            return Internal.RFmxVnaMXBuildStringUtility.BuildCalibrationElementString(selectorString, calibrationElementID);
        }
        #endregion

        #region clone and delete
        /// <summary>
        /// Deletes the signal configuration and releases resources that the signal configuration reserved.
        /// </summary>
        /// <remarks>
        /// Use this instruction if you want to permanently delete the signal configuration instance and all of its settings.
        /// </remarks>
        public int DeleteSignalConfiguration()
        {
            // A public delete reports driver errors. Dispose passes true instead so that driver
            // errors are ignored during cleanup.
            return DeleteSignalConfiguration(false);
        }

        /// <summary>
        /// Clones the current signal configuration along with all the external configurations under it, in a new signal configuration instance. All signal configuration settings of the new signal configuration instance is a replica of the source signal configuration instance.
        /// </summary>
        /// <remarks>
        /// Use this instruction if you want to clone the signal configuration instance hierarchy and all of its settings.
        /// </remarks>
        public int CloneSignalConfiguration(string newSignalName, out RFmxVnaMX signalConfiguration)
        {
            int errorCode;
            try
            {
                SessionFunctionLock.EnterReadLock();
                // Any signal qualifier is removed from the new name before cloning, so only the
                // bare signal name reaches Impl.
                var updatedSignalName = Internal.RFmxVnaMXParameterCheck.ValidateAndRemoveSignalQualifier(newSignalName, "newSignalName");
                // The new configuration is created by Impl and returned through the out parameter.
                errorCode = Impl.CloneSignalConfiguration(updatedSignalName, out signalConfiguration);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
            return errorCode;
        }
        #endregion

        #region error handling
        /// <summary>
        /// Returns the error code and error description. If the VST device does not complete its operation, you can call this instruction to obtain the error code and description.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetError(out int errorCode, out String errorDescription)
        {
            try
            {
                SessionFunctionLock.EnterReadLock();
                // Returns from inside try. The finally block still releases the read lock after
                // the return value is computed.
                return Impl.GetError(out errorCode, out errorDescription);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
        }
        /// <summary>
        /// Returns the warning code and warning description.
        /// </summary>
        public int GetWarning(out int warningCode, out String warningDescription)
        {
            // Warnings and errors are read through the same call, so GetWarning returns whatever
            // GetError reports.
            return GetError(out warningCode, out warningDescription);
        }

        /// <summary>
        /// Interprets a status or error code returned by a RFmxVNAMX method into a user-readable string.
        /// </summary>
        /// <param name="errorCode">
        /// Specifies a status or error code that includes the status code you got after calling a RFmxVNAMX method.
        /// </param>
        /// <param name="errorDescription">
        /// Returns the user-readable message string that corresponds to the status code you specify in the errorCode parameter.
        /// </param>
        /// <returns>
        /// The error code that this method returns.
        /// </returns>
        public int GetErrorString(int errorCode, out string errorDescription)
        {
            try
            {
                SessionFunctionLock.EnterReadLock();
                return Impl.GetErrorString(errorCode, out errorDescription);
            }
            finally
            {
                SessionFunctionLock.ExitReadLock();
            }
        }

        #endregion

        #region IDisposable pattern
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        /// <summary>
        /// Finalization is suppressed only after Dispose(true) completes.
        /// </summary>
        void DisposeAndSuppressFinalize()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Safe to call more than once. A second call returns at the _isDisposed check.
        /// </summary>
        [SecuritySafeCritical]
        public void Dispose()
        {
            // This first check is outside the lock. DeleteSignalConfiguration repeats it under the
            // write lock to handle a concurrent dispose.
            if (_isDisposed)
            {
                return;
            }

            // The default configuration is released locally but not deleted on the instrument.
            if (SignalConfigurationName.Equals(DefaultSignalName))
            {
                DisposeAndSuppressFinalize();
                return;
            }

            // A named configuration is deleted on the instrument with driver errors ignored, and
            // then disposed.
            DeleteSignalConfiguration(true);
        }

        /// <summary>
        /// Runs under the write lock, so it waits for all in-flight reader calls and blocks new
        /// ones until the delete and the dispose are both finished.
        /// </summary>
        private int DeleteSignalConfiguration(bool ignoreDriverError)
        {
            int errorCode = 0;
            try
            {
                SessionFunctionLock.EnterWriteLock();

                // A second delete, or a delete after dispose, returns 0 without contacting the
                // driver.
                if (_isDisposed)
                {
                    return errorCode;
                }

                // The driver delete runs before local disposal. Impl is still usable at this point
                // because _isDisposed is still false.
                errorCode = Impl.DeleteSignalConfiguration(ignoreDriverError);
                // Re-enters the write lock inside Dispose(bool). This works only because the lock
                // allows recursion.
                DisposeAndSuppressFinalize();
                return errorCode;
            }
            finally
            {
                SessionFunctionLock.ExitWriteLock();
            }
        }

        void Dispose(bool disposing)
        {
            // Taken as a write lock so disposal cannot overlap any call that is holding the read
            // lock.
            SessionFunctionLock.EnterWriteLock();
            if (!_isDisposed)
            {
                if (disposing)
                {
                    // Reading Impl here cannot throw, because _isDisposed was just checked to be
                    // false.
                    if (Impl != null)
                    {
                        _impl.Dispose();
                    }
                }
                // Set even when disposing is false, so from this point every access through Impl
                // throws.
                _isDisposed = true;
            }
            SessionFunctionLock.ExitWriteLock();
        }
        #endregion

        /// <summary>
        /// Used by the Impl getter. It does not guard the Properties getter.
        /// </summary>
        void ThrowIfDisposed()
        {
            if (IsDisposed)
            {
                throw Internal.RFmxVnaMXExceptionBuilder.DisposedObject("Vna Signal Configuration");
            }
        }
    }
}
