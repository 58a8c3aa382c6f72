/*
 * Wraps the native VNA driver for one signal configuration on a shared instrument session. Nearly
 * every method passes the session handle and a selector string to one native call, then routes the
 * status through TestForError. TestForError throws on any negative status and returns zero or
 * positive statuses unchanged. The constructor makes sure a matching signal configuration exists
 * on the instrument before any other call is made. Variable-length results use two calls: the
 * first learns the size and the second fills a buffer of that size. Error handling and Dispose
 * both remove this signal configuration through
 * RFmxVnaMXSignalConfiguration.RemoveSignalConfiguration.
 */
using NationalInstruments;
using NationalInstruments.RFmx.InstrMX.Internal;
using System;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Text;

namespace NationalInstruments.RFmx.VnaMX.Internal
{
    #region RFmxVnaMXImpl Class

    /// <summary>
    /// Implements methods for accessing the RFmxVna Driver C API.
    /// </summary>
    [System.Security.SecurityCritical]
    internal sealed class RFmxVnaMXImpl : RFmxVnaMXSubObject, IDisposable
    {
        /// <summary>
        /// The Instrument Session.
        /// </summary>
        private RFmx.InstrMX.RFmxInstrMX _instrSession;

        /// <summary>
        /// A bool to track instrument disposal called.
        /// </summary>
        private bool _isDisposed = false;
         
        /// <summary>
        /// Gets the Instrument Session.
        /// </summary>
        internal InstrMX.RFmxInstrMX InstrSession
        {
            get
            {
                return _instrSession;
            }
        }

        /// <summary>
        /// Returns the instrument handle.
        /// </summary>
        internal RFmxInstrMXHandle InstrHandle
        {
            get
            {
                // The handle is fetched from the session on every access instead of being cached,
                // so each native call uses the handle the session holds at that moment.
                return InstrSession.DangerousGetSafeHandle();
            }
        }

        /// <summary>
        /// Builds the RFmx Session.
        /// </summary>
        /// <param name="session">The RFmxVna session.</param>
        /// <param name="instrSession">The instrument session.</param>
        /// <param name="signalName">Specifies the name to associate with the configurations that you make with this session.</param>
        /// <param name="cloning">Pass True, when cloning a session.</param>
        internal RFmxVnaMXImpl(RFmxVnaMX session, InstrMX.RFmxInstrMX instrSession, string signalName, bool cloning)
        :base(session)
        {
            // The session is stored first because TestForError, InstrHandle and
            // CheckIfCurrentSignalExists all read it through InstrSession, and the checks below
            // may call them.
            _instrSession = instrSession;
            // There are three cases: a custom name when not cloning, the default name when not
            // cloning, and cloning. Cloning skips both checks because CloneSignalConfiguration has
            // already created the configuration through the native clone call before it builds the
            // wrapper with cloning set to true.
            if (!cloning && !signalName.Equals(RFmxVnaMX.DefaultSignalName))
            {
                bool signalConfigurationExists = false;
                int mode;
                // Asks the instrument whether a configuration with this exact name exists and
                // which mode it has. A negative status goes through TestForError, which throws, so
                // the constructor does not finish.
                TestForError(instrSession.Impl.CheckIfSignalExists(signalName, out signalConfigurationExists, out mode));
                // Creation happens when no configuration has the name, or when one exists but its
                // mode is not 4096. For example, an existing "sig1" reported with mode 8 still
                // leads to the create call below. An existing "sig1" with mode 4096 is reused as
                // it is.
                if (!signalConfigurationExists || mode != 4096)
                {
                    // Creates the configuration under the caller's name through the VNA native
                    // entry point. A failure throws from TestForError.
                    TestForError(RFmxVnaMXNativeMethods.CreateSignalConfiguration(InstrHandle, signalName));
                }
            }
            else if (!cloning && signalName.Equals(RFmxVnaMX.DefaultSignalName))
            {
                // In the default-name branch, the check uses the user-visible default name, not
                // DefaultSignalName. CheckIfCurrentSignalExists applies the same mapping.
                bool signalConfigurationExists = false;
                int mode;
                TestForError(instrSession.Impl.CheckIfSignalExists(RFmxVnaMX.DefaultSignalNameUserVisible, out signalConfigurationExists, out mode));
                if (!signalConfigurationExists || mode != 4096)
                { 
                    // The default configuration is created through the instrument session's own
                    // implementation, not through the VNA native methods. It receives the
                    // user-visible name and a number derived from 4096.
                    TestForError(instrSession.Impl.CreateDefaultSignalConfiguration(
                        RFmxVnaMX.DefaultSignalNameUserVisible,
                        ((int)Math.Log(4096, 2)) + 1));
                }
            }
        }

        /// <summary>
        /// Clones this session's configuration under a new name, then builds a wrapper for the new
        /// name with cloning set to true so its constructor does not check for or create it again.
        /// It returns the status of the clone call. If the clone throws, the out value is never
        /// assigned because the exception propagates.
        /// </summary>
        internal int CloneSignalConfiguration(string newSignalName, out RFmxVnaMX signalConfiguration)
        {
            int ret = CloneSignalConfiguration(Session.SignalConfigurationName, newSignalName);
            // The third argument is true. This sends the new wrapper's constructor down the
            // cloning path, which performs no existence check.
            signalConfiguration = RFmxVnaMXSignalConfiguration.GetVnaSignalConfiguration(_instrSession, newSignalName, true);
            return ret;
        }

        /// <summary>
        /// Deletes the configuration named by this session. With ignoreDriverError set to true, the
        /// native status is discarded and 0 is returned even when deletion fails. With false, a
        /// negative status throws through TestForError.
        /// </summary>
        internal int DeleteSignalConfiguration(bool ignoreDriverError)
        {
            int status = RFmxVnaMXNativeMethods.DeleteSignalConfiguration(InstrHandle, Session.SignalConfigurationName);
            if (ignoreDriverError == false)
            {
                return TestForError(status);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Both names are passed unchanged. The overload that takes an out parameter calls this one
        /// with the current configuration name as the source.
        /// </summary>
        internal int CloneSignalConfiguration(string oldSignalName, string newSignalName)
        {
            return TestForError(RFmxVnaMXNativeMethods.CloneSignalConfiguration(InstrHandle, oldSignalName, newSignalName));
        }

      /// <summary>
      /// <para>Gets the value of a double attribute from the personality.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Returns the value of the attribute.</param>
      internal int GetAttributeF64 (string selectorString, int attributeID, out double attrVal)
      {
         // Returns the native status when it is zero or positive. A negative status throws from
         // TestForError before the caller can use attrVal.
         return TestForError(RFmxVnaMXNativeMethods.GetAttributeF64(InstrHandle, selectorString, attributeID, out attrVal));
      }

      /// <summary>
      /// <para>Gets the value of an int attribute from the personality.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Returns the value of the attribute.</param>
      internal int GetAttributeI32 (string selectorString, int attributeID, out int attrVal)
      {
         // Reads the attribute as a 32-bit integer. The bool overload below uses the same native
         // call and converts the result.
         return TestForError(RFmxVnaMXNativeMethods.GetAttributeI32(InstrHandle, selectorString, attributeID, out attrVal));
      }

          /// <summary>
      /// <para>Gets the value of a string attribute from the personality.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Returns the value of the attribute.</param>
      internal int GetAttributeString (string selectorString, int attributeID, out string attrVal)
      {
         // The string comes back through the out parameter as the native layer fills it, with no
         // size negotiation in this method.
         return TestForError(RFmxVnaMXNativeMethods.GetAttributeString(InstrHandle, selectorString, attributeID, out attrVal));
      }


      /// <summary>
      /// <para>Gets the value of a bool attribute from the personality.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Returns the value of the attribute.</param>
      internal int GetAttributeI32 (string selectorString, int attributeID, out bool attrVal)
      {
          // A local int receives the raw value because the native getter only produces integers.
          int attribute = 0;
          int returnValue = TestForError(RFmxVnaMXNativeMethods.GetAttributeI32(InstrHandle, selectorString, attributeID, out attribute));
          // Convert.ToBoolean maps 0 to false and any nonzero value to true. For example, a raw
          // value of 2 becomes true.
          attrVal = Convert.ToBoolean(attribute);
          return returnValue;
      }     

      /// <summary>
      /// <para>Gets the value of an array of float64 attribute from the personality.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Returns the value of the attribute.</param>
      internal int GetAttributeF64Array (string selectorString, int attributeID, ref double [] attrVal)
      {
          // Zero is the buffer length for the first call, and actualSize receives the element
          // count the attribute holds.
          int size = 0;
          int actualSize = 0;
          double [] emptyArray = null;

          // The first call passes a null array of length 0, only to learn how many elements the
          // attribute has.
          int statusAfterFirstCall = TestForError(RFmxVnaMXNativeMethods.GetAttributeF64Array(InstrHandle, selectorString, attributeID, ref emptyArray, size, out actualSize));

          if (statusAfterFirstCall >= 0)
          {
              // The caller's array is reused only when its length matches exactly. For example, a
              // 10-element array with 12 values available is replaced by a new 12-element array,
              // while a 12-element array is overwritten in place.
              if (attrVal == null || attrVal.Length != actualSize)
              {
                  attrVal = new double [actualSize];
              }

              // The second call fills the array with actualSize elements. The count it reports is
              // written to size and not used afterwards.
              statusAfterFirstCall = TestForError(RFmxVnaMXNativeMethods.GetAttributeF64Array(InstrHandle, selectorString, attributeID, ref attrVal, actualSize, out size));
          }

          // Returns the status of the second call when the first call succeeded.
          return statusAfterFirstCall;
      }

      /// <summary>
      /// <para>Gets the value of an array of NIComplexDouble attribute from the personality.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Returns the value of the attribute.</param>
      internal int GetAttributeNIComplexDoubleArray (string selectorString, int attributeID, ref ComplexDouble [] attrVal)
      {
          int size = 0;
          int actualSize = 0;
          ComplexDouble [] emptyArray = null;

          // Same two-call sizing as the double-array getter, but for complex doubles. The first
          // call uses a null buffer of length 0 to get the element count.
          int statusAfterFirstCall = TestForError(RFmxVnaMXNativeMethods.GetAttributeNIComplexDoubleArray(InstrHandle, selectorString, attributeID, ref emptyArray, size, out actualSize));

          if (statusAfterFirstCall >= 0)
          {
              // Reuses the caller's array only when its length equals the count just reported.
              // Otherwise a new array of exactly that length replaces it.
              if (attrVal == null || attrVal.Length != actualSize)
              {
                  attrVal = new ComplexDouble [actualSize];
              }

              statusAfterFirstCall = TestForError(RFmxVnaMXNativeMethods.GetAttributeNIComplexDoubleArray(InstrHandle, selectorString, attributeID, ref attrVal, actualSize, out size));
          }

          return statusAfterFirstCall;
      }

      /// <summary>
      /// <para>Sets the value of a float64 attribute.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Specifies the value to which to set the attribute.</param>
      internal int SetAttributeF64 (string selectorString, int attributeID, double attrVal)
      {
         // The value is passed unchanged. Range checking, if any, happens in the native layer, and
         // its negative status becomes an exception here.
         return TestForError(RFmxVnaMXNativeMethods.SetAttributeF64(InstrHandle, selectorString, attributeID, attrVal));
      }

      /// <summary>
      /// <para>Sets the value of an int attribute.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Specifies the value to which to set the attribute.</param>
      internal int SetAttributeI32 (string selectorString, int attributeID, int attrVal)
      {
         // Used directly for integer attributes. The bool overload below converts to this form
         // before calling the same native setter.
         return TestForError(RFmxVnaMXNativeMethods.SetAttributeI32(InstrHandle, selectorString, attributeID, attrVal));
      }

      /// <summary>
      /// <para>Sets the value of an String attribute.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Specifies the value to which to set the attribute.</param>
      internal int SetAttributeString(string selectorString, int attributeID, string attrVal)
      {
         // The string is passed unchanged to the native setter.
         return TestForError(RFmxVnaMXNativeMethods.SetAttributeString(InstrHandle, selectorString, attributeID, attrVal));
      }

      /// <summary>
      /// <para>Sets the value of a bool attribute.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Specifies the value to which to set the attribute.</param>
      internal int SetAttributeI32 (string selectorString, int attributeID, bool attrVal)
      {
          // Convert.ToInt32 turns true into 1 and false into 0 before the integer setter is
          // called.
          return TestForError(RFmxVnaMXNativeMethods.SetAttributeI32(InstrHandle, selectorString, attributeID, Convert.ToInt32(attrVal)));
      }


      /// <summary>
      /// <para>Sets the value of an array of float64 attribute.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Specifies the value to which to set the attribute.</param>
      internal int SetAttributeF64Array (string selectorString, int attributeID, double [] attrVal)
      {
         // A null array is sent with size 0, and otherwise the array's own length is sent. For
         // example, a 5-element array is sent with size 5.
         int actualSize = attrVal != null ? attrVal.Length : 0;
         return TestForError(RFmxVnaMXNativeMethods.SetAttributeF64Array(InstrHandle, selectorString, attributeID, attrVal, actualSize));
      }

      /// <summary>
      /// <para>Sets the value of an array of NIComplexDouble attribute.</para> 
      /// </summary>
      /// <param name="selectorString">A string to refer to a specific object.</param>
      /// <param name="attributeID">Specifies the attribute ID.</param>
      /// <param name="attrVal">Specifies the value to which to set the attribute.</param>
      internal int SetAttributeNIComplexDoubleArray (string selectorString, int attributeID, ComplexDouble [] attrVal)
      {
         // Same size rule as the double-array setter: null gives 0, otherwise the array's length.
         int actualSize = attrVal != null ? attrVal.Length : 0;
         return TestForError(RFmxVnaMXNativeMethods.SetAttributeNIComplexDoubleArray(InstrHandle, selectorString, attributeID, attrVal, actualSize));
      }

      /// <summary>
      /// Asks the session for its last error code and description. If the query itself fails,
      /// TestForError throws.
      /// </summary>
      internal int GetError(out int errorCode, out string errorDescription)
      {
          return TestForError(RFmxVnaMXNativeMethods.GetError(InstrHandle, out errorCode, out errorDescription));
      }

      /// <summary>
      /// Looks up the description of a given code through the session handle. This differs from
      /// GetStaticErrorMessage, which uses the null instrument handle.
      /// </summary>
      internal int GetErrorString(int errorCode, out string errorDescription)
      {
          return TestForError(RFmxVnaMXNativeMethods.GetErrorString(InstrHandle, errorCode, out errorDescription));
      }

        /// <summary>
        /// Central status check for every instance wrapper. It never returns a negative value.
        /// Before throwing, it may remove the session resource or this signal configuration,
        /// depending on why the call failed.
        /// </summary>
        internal int TestForError(int status)
        {
            // Negative values are errors. Zero and positive values are returned unchanged so
            // callers can pass them on as their own return value.
            if (status < 0)
            {
                // For an invalid-handle status, the exception is built first, while the session is
                // still in place, because building it queries the session for an error
                // description. Only then is the current resource removed from the session's map
                // and the exception thrown.
                if (RFmxInstrMXImpl.IsErrorCodeForInvalidHandle(status))
                {
                    Exception e = GetException(status, false);
                    InstrSession.RemoveCurrentResourceFromMap();
                    throw e;
                }
                else if(!CheckIfCurrentSignalExists())
                {
                    RFmxVnaMXSignalConfiguration.RemoveSignalConfiguration(InstrSession, Session);
                }
                // Reached for every negative status that is not an invalid-handle code, whether or
                // not the configuration was removed just above.
                throw GetException(status, false);
            }
            else
            {
                return status;
            }
        }
        
        /// <summary>
        /// Reports whether this session's configuration is present on the instrument in mode 4096.
        /// The status of CheckIfSignalExists is not inspected, so the result depends only on the
        /// values it writes to its out parameters.
        /// </summary>
        internal bool CheckIfCurrentSignalExists()
        {
            bool exists = false;
            bool isInstrAllocated;
            int mode;
            // The default name is matched ignoring case and mapped to the user-visible default
            // name, as in the constructor. Any other name is checked as it is.
            if(Session.SignalConfigurationName.Equals(RFmxVnaMX.DefaultSignalName, StringComparison.OrdinalIgnoreCase))
            {
                InstrSession.Impl.CheckIfSignalExists(RFmxVnaMX.DefaultSignalNameUserVisible, out isInstrAllocated, out mode);
                // Both conditions must hold. A configuration that is allocated in another mode
                // counts as absent.
                exists = isInstrAllocated && mode == 4096;
            }
            else
            {
                InstrSession.Impl.CheckIfSignalExists(Session.SignalConfigurationName, out isInstrAllocated, out mode);                
                exists = isInstrAllocated && mode == 4096;
            }            
            return exists;
        }

        /// <summary>
        /// Builds an exception for a status. The message is the description, a line break, the
        /// localized "xErrorCode" label, a colon and the status. For example, description "Timeout"
        /// and status -200 give "Timeout", then on the next line the label followed by ": -200".
        /// </summary>
        internal Exception GetException(int status, bool returnNullIfDescriptionEmpty)
        {
            string description = QueryError(status);
            // Null is returned only when the caller asks for it and the description is null or
            // empty. The calls in this class pass false, so they always get an exception.
            if (returnNullIfDescriptionEmpty && string.IsNullOrEmpty(description))
            {
                return null;
            }
            else
            {
                return CreateException(string.Format("{0}{1}{2}: {3}", description, Environment.NewLine, RFmxVnaMXExceptionBuilder.GetResourceString("xErrorCode"), status));
            }
        }

        /// <summary>
        /// Chooses the best description for a status. It tries the session's last error first, then
        /// the error held under the null instrument handle, and finally the static message for the
        /// code.
        /// </summary>
        internal string QueryError(int status)
        {
            int errorCode = 0;
            string description;
            // If reading the session's last error fails, nothing from the session can be used, so
            // the static lookup by code supplies the text.
            if (RFmxVnaMXNativeMethods.GetError(InstrHandle, out errorCode, out description) < 0)
            {
                description = GetStaticErrorMessage(status);
            }
            else if (errorCode != status)
            {
                // Falls back to the static message unless the null-handle query succeeds and
                // reports exactly this status. In that case its description is kept.
                if (RFmxVnaMXNativeMethods.GetError(RFmxInstrMXNativeImpl.NullInstrumentHandle, out errorCode, out description) < 0
                    || errorCode != status)
                {
                    description = GetStaticErrorMessage(status);
                }
            }
            // When the session's own error code matched the status, its description is returned
            // unchanged.
            return description;
        }

        /// <summary>
        /// Returns the value of the native error.
        /// </summary>
        internal static int StaticTestForError(int status)
        {
            // Static counterpart of TestForError for calls without an instance. It throws on
            // negative statuses but performs no resource or signal-configuration cleanup.
            if (status < 0)
            {
                throw StaticGetException(status, false);
            }
            return status;
        }

        /// <summary>
        /// Same message format and null rule as GetException, but the description always comes from
        /// the static lookup by code rather than from a session.
        /// </summary>
        internal static Exception StaticGetException(int status, bool returnNullIfDescriptionEmpty)
        {
            string description = GetStaticErrorMessage(status);
            if (returnNullIfDescriptionEmpty && string.IsNullOrEmpty(description))
            {
                return null;
            }
            else
            {
                return CreateException(string.Format("{0}{1}{2}: {3}", description, Environment.NewLine, RFmxVnaMXExceptionBuilder.GetResourceString("xErrorCode"), status));
            }
        }

        /// <summary>
        /// Looks up the description for a code under the null instrument handle. The lookup's own
        /// status is ignored, and the description is whatever that call writes.
        /// </summary>
        internal static string GetStaticErrorMessage(int errorCode)
        {
            string description;
            RFmxVnaMXNativeMethods.GetErrorString(RFmxInstrMXNativeImpl.NullInstrumentHandle, errorCode, out description);
            return description;
        }



        /// <summary>
        /// All exceptions in this class are created through here, so they share one exception type
        /// from RFmxVnaMXExceptionBuilder.
        /// </summary>
        private static Exception CreateException(string description)
        {
            return RFmxVnaMXExceptionBuilder.RFmxException(description);
        }

        /// <summary>
        /// Runs the managed cleanup once, then tells the garbage collector not to run a finalizer
        /// for this object.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void Dispose()
        {
            Dispose(true);
            
            System.GC.SuppressFinalize(this);    
        }

        /// <summary>
        /// Only the first call acts. With disposing true and a session present, this configuration
        /// is removed through RemoveSignalConfiguration and the session reference is cleared. The
        /// disposed flag is set whether or not disposing is true.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    if (_instrSession != null)
                    {
                        RFmxVnaMXSignalConfiguration.RemoveSignalConfiguration(_instrSession, Session);
                        // After this, InstrSession returns null, so the handle-based methods no
                        // longer have a session to read a handle from.
                        _instrSession = null;
                    }
                }
                _isDisposed = true;
            }
        }
        /// <summary>
        /// From here on, most methods pass the selector and their arguments unchanged to one native
        /// function and return its status through TestForError.
        /// </summary>
        internal int SParamsConfigureSParameter(string selectorString, string sParameter)
        {
          return TestForError(RFmxVnaMXNativeMethods.SParamsConfigureSParameter(InstrHandle, selectorString, sParameter));
        }

        /// <summary>
        /// The wave name is passed unchanged as a string.
        /// </summary>
        internal int WavesConfigureWave(string selectorString, string wave)
        {
          return TestForError(RFmxVnaMXNativeMethods.WavesConfigureWave(InstrHandle, selectorString, wave));
        }

        /// <summary>
        /// Any error in aborting is reported through TestForError, which may also remove this
        /// configuration if it no longer exists on the instrument.
        /// </summary>
        internal int AbortMeasurements(string selectorString)
        {
          return TestForError(RFmxVnaMXNativeMethods.AbortMeasurements(InstrHandle, selectorString));
        }

        internal int CalibrationInitiate(string selectorString)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalibrationInitiate(InstrHandle, selectorString));
        }

        /// <summary>
        /// The timeout value is forwarded unchanged to the native acquire call.
        /// </summary>
        internal int CalibrationAcquire(string selectorString, double timeout)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalibrationAcquire(InstrHandle, selectorString, timeout));
        }

        internal int CalibrationAbort(string selectorString)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalibrationAbort(InstrHandle, selectorString));
        }

        /// <summary>
        /// Saves under the given calset name, with both strings passed as they are.
        /// </summary>
        internal int CalibrationSave(string selectorString, string calsetName)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalibrationSave(InstrHandle, selectorString, calsetName));
        }

        internal int ClearCalset(string selectorString, string calsetName)
        {
          return TestForError(RFmxVnaMXNativeMethods.ClearCalset(InstrHandle, selectorString, calsetName));
        }

        /// <summary>
        /// The file path and calset name go unchanged to the native loader.
        /// </summary>
        internal int CalsetLoadFromFile(string selectorString, string calsetName, string calsetFilePath)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalsetLoadFromFile(InstrHandle, selectorString, calsetName, calsetFilePath));
        }

        internal int CalsetSaveToFile(string selectorString, string calsetName, string calsetFilePath)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalsetSaveToFile(InstrHandle, selectorString, calsetName, calsetFilePath));
        }

        /// <summary>
        /// The native call writes isDone directly, with no integer conversion in this method.
        /// </summary>
        internal int CheckMeasurementStatus(string selectorString, out Boolean isDone)
        {
          return TestForError(RFmxVnaMXNativeMethods.CheckMeasurementStatus(InstrHandle, selectorString, out isDone));
        }

        internal int ClearAllNamedResults(string selectorString)
        {
          return TestForError(RFmxVnaMXNativeMethods.ClearAllNamedResults(InstrHandle, selectorString));
        }

        internal int ClearNamedResult(string selectorString)
        {
          return TestForError(RFmxVnaMXNativeMethods.ClearNamedResult(InstrHandle, selectorString));
        }

        internal int CopyCalset(string selectorString, string sourceCalsetName, string newCalsetName)
        {
          return TestForError(RFmxVnaMXNativeMethods.CopyCalset(InstrHandle, selectorString, sourceCalsetName, newCalsetName));
        }

        /// <summary>
        /// restoreConfiguration is passed as an integer, not a bool.
        /// </summary>
        internal int SelectActiveCalset(string selectorString, string calsetName, int restoreConfiguration)
        {
          return TestForError(RFmxVnaMXNativeMethods.SelectActiveCalset(InstrHandle, selectorString, calsetName, restoreConfiguration));
        }

        internal int Commit(string selectorString)
        {
          return TestForError(RFmxVnaMXNativeMethods.Commit(InstrHandle, selectorString));
        }

        /// <summary>
        /// Start, stop and point count are forwarded without checks here. Invalid combinations are
        /// reported by the native status.
        /// </summary>
        internal int ConfigureFrequencyListStartStopPoints(string selectorString, double startFrequency, double stopFrequency, int numberOfPoints)
        {
          return TestForError(RFmxVnaMXNativeMethods.ConfigureFrequencyListStartStopPoints(InstrHandle, selectorString, startFrequency, stopFrequency, numberOfPoints));
        }

        /// <summary>
        /// Creates a configuration named by the selector string, the same native call the
        /// constructor uses for custom names.
        /// </summary>
        internal int CreateSignalConfiguration(string selectorString)
        {
          return TestForError(RFmxVnaMXNativeMethods.CreateSignalConfiguration(InstrHandle, selectorString));
        }

        /// <summary>
        /// The handle arrives as a 64-bit integer and is returned as it is.
        /// </summary>
        internal int GetVecmInstanceHandle(string selectorString, out Int64 vecmInstanceHandle)
        {
          return TestForError(RFmxVnaMXNativeMethods.GetVecmInstanceHandle(InstrHandle, selectorString, out vecmInstanceHandle));
        }

        /// <summary>
        /// The result name is forwarded with the selector.
        /// </summary>
        internal int Initiate(string selectorString, string resultName)
        {
          return TestForError(RFmxVnaMXNativeMethods.Initiate(InstrHandle, selectorString, resultName));
        }
        internal int ResetToDefault(string selectorString)
        {
          return TestForError(RFmxVnaMXNativeMethods.ResetToDefault(InstrHandle, selectorString));
        }

        /// <summary>
        /// measurement is passed as a raw integer, and enableAllTraces is passed as a bool.
        /// </summary>
        internal int SelectMeasurements(string selectorString, int measurement, bool enableAllTraces)
        {
          return TestForError(RFmxVnaMXNativeMethods.SelectMeasurements(InstrHandle, selectorString, measurement, enableAllTraces));
        }

        /// <summary>
        /// The timeout is forwarded unchanged. A negative status from the wait throws.
        /// </summary>
        internal int WaitForMeasurementComplete(string selectorString, double timeout)
        {
          return TestForError(RFmxVnaMXNativeMethods.WaitForMeasurementComplete(InstrHandle, selectorString, timeout));
        }

        /// <summary>
        /// The calkit manager wrappers start here. Each forwards identifiers and values unchanged.
        /// </summary>
        internal int CalkitManagerImportCalkit(string selectorString, string calkitFilePath)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerImportCalkit(InstrHandle, selectorString, calkitFilePath));
        }

        internal int CalkitManagerExportCalkit(string selectorString, string calkitID, string calkitFilePath)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerExportCalkit(InstrHandle, selectorString, calkitID, calkitFilePath));
        }

        internal int CalkitManagerCreateCalkit(string selectorString, string calkitID)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCreateCalkit(InstrHandle, selectorString, calkitID));
        }

        internal int CalkitManagerRemoveCalkit(string selectorString, string calkitID)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerRemoveCalkit(InstrHandle, selectorString, calkitID));
        }

        internal int CalkitManagerDeleteCalkit(string selectorString, string calkitID)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerDeleteCalkit(InstrHandle, selectorString, calkitID));
        }

        internal int CalkitManagerValidateCalkit(string selectorString, string calkitID)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerValidateCalkit(InstrHandle, selectorString, calkitID));
        }

        internal int CalkitManagerCalkitAddConnector(string selectorString, string connectorID)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitAddConnector(InstrHandle, selectorString, connectorID));
        }

        internal int CalkitManagerCalkitRemoveConnector(string selectorString, string connectorID)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitRemoveConnector(InstrHandle, selectorString, connectorID));
        }

        internal int CalkitManagerCalkitAddCalibrationElement(string selectorString, string calibrationElementID)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitAddCalibrationElement(InstrHandle, selectorString, calibrationElementID));
        }

        internal int CalkitManagerCalkitRemoveCalibrationElement(string selectorString, string calibrationElementID)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitRemoveCalibrationElement(InstrHandle, selectorString, calibrationElementID));
        }

        internal int CalkitManagerCalkitSetDescription(string selectorString, string calkitDescription)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitSetDescription(InstrHandle, selectorString, calkitDescription));
        }

        internal int CalkitManagerCalkitSetVersion(string selectorString, string calkitVersion)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitSetVersion(InstrHandle, selectorString, calkitVersion));
        }

        internal int CalkitManagerCalkitConnectorSetDescription(string selectorString, string description)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorSetDescription(InstrHandle, selectorString, description));
        }

        /// <summary>
        /// The gender is passed as a raw integer. The matching getter casts it back to
        /// RFmxVnaMXCalkitManagerCalkitConnectorGender.
        /// </summary>
        internal int CalkitManagerCalkitConnectorSetGender(string selectorString, int connectorGender)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorSetGender(InstrHandle, selectorString, connectorGender));
        }

        internal int CalkitManagerCalkitConnectorSetType(string selectorString, string connectorType)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorSetType(InstrHandle, selectorString, connectorType));
        }

        internal int CalkitManagerCalkitConnectorSetImpedance(string selectorString, double impedance)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorSetImpedance(InstrHandle, selectorString, impedance));
        }

        internal int CalkitManagerCalkitConnectorSetMinimumFrequency(string selectorString, double minimumFrequency)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorSetMinimumFrequency(InstrHandle, selectorString, minimumFrequency));
        }

        internal int CalkitManagerCalkitConnectorSetMaximumFrequency(string selectorString, double maximumFrequency)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorSetMaximumFrequency(InstrHandle, selectorString, maximumFrequency));
        }

        internal int CalkitManagerCalkitCalibrationElementSetDescription(string selectorString, string description)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSetDescription(InstrHandle, selectorString, description));
        }

        internal int CalkitManagerCalkitCalibrationElementSetTypes(string selectorString, int[] calibrationElementTypes, int arraySize)
        {
          // An empty types array is replaced with null, while a null array stays null. arraySize
          // is forwarded as the caller gave it. For example, an empty array with arraySize 0
          // reaches the native layer as null and 0.
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSetTypes(InstrHandle, selectorString, (calibrationElementTypes != null && calibrationElementTypes.Length == 0) ? null : calibrationElementTypes, arraySize));
        }

        internal int CalkitManagerCalkitCalibrationElementSetSParameterDefinition(string selectorString, int sParameterDefinition)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSetSParameterDefinition(InstrHandle, selectorString, sParameterDefinition));
        }

        internal int CalkitManagerCalkitCalibrationElementSetMinimumFrequency(string selectorString, double minimumFrequency)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSetMinimumFrequency(InstrHandle, selectorString, minimumFrequency));
        }

        internal int CalkitManagerCalkitCalibrationElementSetMaximumFrequency(string selectorString, double maximumFrequency)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSetMaximumFrequency(InstrHandle, selectorString, maximumFrequency));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelSetModelType(string selectorString, int modelType)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelSetModelType(InstrHandle, selectorString, modelType));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelSetSParameterAvailability(string selectorString, int sParameterAvailability)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelSetSParameterAvailability(InstrHandle, selectorString, sParameterAvailability));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelSetC0(string selectorString, double c0)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelSetC0(InstrHandle, selectorString, c0));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelSetC1(string selectorString, double c1)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelSetC1(InstrHandle, selectorString, c1));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelSetC2(string selectorString, double c2)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelSetC2(InstrHandle, selectorString, c2));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelSetC3(string selectorString, double c3)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelSetC3(InstrHandle, selectorString, c3));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelSetOffsetDelay(string selectorString, double offsetDelay)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelSetOffsetDelay(InstrHandle, selectorString, offsetDelay));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelSetOffsetLoss(string selectorString, double offsetLoss)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelSetOffsetLoss(InstrHandle, selectorString, offsetLoss));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelSetOffsetZ0(string selectorString, double offsetZ0)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelSetOffsetZ0(InstrHandle, selectorString, offsetZ0));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelSetReferenceImpedance(string selectorString, double referenceImpedance)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelSetReferenceImpedance(InstrHandle, selectorString, referenceImpedance));
        }

        internal int CalkitManagerCalkitCalibrationElementDelayModelSetDelay(string selectorString, double minimumDelay)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementDelayModelSetDelay(InstrHandle, selectorString, minimumDelay));
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterSetFrequency(string selectorString, double[] frequency, int arraySize)
        {
          // Same empty-to-null rule as the types setter. arraySize is taken from the caller, not
          // from the array's length.
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterSetFrequency(InstrHandle, selectorString, (frequency != null && frequency.Length == 0) ? null : frequency, arraySize));
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterSetSParameterAvailability(string selectorString, int sParameterAvailability)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterSetSParameterAvailability(InstrHandle, selectorString, sParameterAvailability));
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterSetS11(string selectorString, ComplexDouble[] s11, int arraySize)
        {
          // An empty S11 array becomes null and arraySize is forwarded unchanged. The S12, S21 and
          // S22 setters below follow the same rule.
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterSetS11(InstrHandle, selectorString, (s11 != null && s11.Length == 0) ? null : s11, arraySize));
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterSetS12(string selectorString, ComplexDouble[] s12, int arraySize)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterSetS12(InstrHandle, selectorString, (s12 != null && s12.Length == 0) ? null : s12, arraySize));
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterSetS21(string selectorString, ComplexDouble[] s21, int arraySize)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterSetS21(InstrHandle, selectorString, (s21 != null && s21.Length == 0) ? null : s21, arraySize));
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterSetS22(string selectorString, ComplexDouble[] s22, int arraySize)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterSetS22(InstrHandle, selectorString, (s22 != null && s22.Length == 0) ? null : s22, arraySize));
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterSetFromFile(string selectorString, string fileName)
        {
          // Reads the S-parameters from a file named by fileName, which is passed unchanged.
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterSetFromFile(InstrHandle, selectorString, fileName));
        }

        /// <summary>
        /// The gender is read as an int and then cast to the enum. A number that has no named
        /// member still becomes an enum value with that number.
        /// </summary>
        internal int CalkitManagerCalkitConnectorGetGender(string selectorString, out RFmxVnaMXCalkitManagerCalkitConnectorGender connectorGender)
        {
          int connectorGenderAsI32 = 0;
          // If this throws, the cast below is never reached.
          int errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorGetGender(InstrHandle, selectorString, out connectorGenderAsI32));
          connectorGender = (RFmxVnaMXCalkitManagerCalkitConnectorGender)connectorGenderAsI32;
          return errStatus;
        }

        internal int CalkitManagerCalkitConnectorGetImpedance(string selectorString, out double impedance)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorGetImpedance(InstrHandle, selectorString, out impedance));
        }

        internal int CalkitManagerCalkitConnectorGetMinimumFrequency(string selectorString, out double minimumFrequency)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorGetMinimumFrequency(InstrHandle, selectorString, out minimumFrequency));
        }

        internal int CalkitManagerCalkitConnectorGetMaximumFrequency(string selectorString, out double maximumFrequency)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorGetMaximumFrequency(InstrHandle, selectorString, out maximumFrequency));
        }

        internal int CalkitManagerCalkitCalibrationElementGetSParameterDefinition(string selectorString, out RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterDefinition sParameterDefinition)
        {
          int sParameterDefinitionAsI32 = 0;
          // Same int-to-enum cast as the gender getter, without a range check.
          int errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementGetSParameterDefinition(InstrHandle, selectorString, out sParameterDefinitionAsI32));
          sParameterDefinition = (RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterDefinition)sParameterDefinitionAsI32;
          return errStatus;
        }

        internal int CalkitManagerCalkitCalibrationElementGetMinimumFrequency(string selectorString, out double minimumFrequency)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementGetMinimumFrequency(InstrHandle, selectorString, out minimumFrequency));
        }

        internal int CalkitManagerCalkitCalibrationElementGetMaximumFrequency(string selectorString, out double maximumFrequency)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementGetMaximumFrequency(InstrHandle, selectorString, out maximumFrequency));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelGetModelType(string selectorString, out RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelType modelType)
        {
          int modelTypeAsI32 = 0;
          // The model type comes back as an int and is cast to
          // RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelType.
          int errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelGetModelType(InstrHandle, selectorString, out modelTypeAsI32));
          modelType = (RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelType)modelTypeAsI32;
          return errStatus;
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelGetSParameterAvailability(string selectorString, out RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelSParameterAvailability sParameterAvailability)
        {
          int sParameterAvailabilityAsI32 = 0;
          // The availability comes back as an int and is cast to its enum.
          int errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelGetSParameterAvailability(InstrHandle, selectorString, out sParameterAvailabilityAsI32));
          sParameterAvailability = (RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelSParameterAvailability)sParameterAvailabilityAsI32;
          return errStatus;
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelGetC0(string selectorString, out double c0)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelGetC0(InstrHandle, selectorString, out c0));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelGetC1(string selectorString, out double c1)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelGetC1(InstrHandle, selectorString, out c1));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelGetC2(string selectorString, out double c2)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelGetC2(InstrHandle, selectorString, out c2));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelGetC3(string selectorString, out double c3)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelGetC3(InstrHandle, selectorString, out c3));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelGetOffsetDelay(string selectorString, out double offsetDelay)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelGetOffsetDelay(InstrHandle, selectorString, out offsetDelay));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelGetOffsetLoss(string selectorString, out double offsetLoss)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelGetOffsetLoss(InstrHandle, selectorString, out offsetLoss));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelGetOffsetZ0(string selectorString, out double offsetZ0)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelGetOffsetZ0(InstrHandle, selectorString, out offsetZ0));
        }

        internal int CalkitManagerCalkitCalibrationElementReflectModelGetReferenceImpedance(string selectorString, out double referenceImpedance)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementReflectModelGetReferenceImpedance(InstrHandle, selectorString, out referenceImpedance));
        }

        internal int CalkitManagerCalkitCalibrationElementDelayModelGetDelay(string selectorString, out double minimumDelay)
        {
          // The delay is written directly into the out parameter.
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementDelayModelGetDelay(InstrHandle, selectorString, out minimumDelay));
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterGetSParameterAvailability(string selectorString, out RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterAvailability sParameterAvailability)
        {
          int sParameterAvailabilityAsI32 = 0;
          // Same int-to-enum cast, applied to the S-parameter availability enum.
          int errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetSParameterAvailability(InstrHandle, selectorString, out sParameterAvailabilityAsI32));
          sParameterAvailability = (RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterAvailability)sParameterAvailabilityAsI32;
          return errStatus;
        }

      
        /// <summary>
        /// The fetch methods below use two calls, passing the same timeout to both. The first call
        /// learns the element count and the second fills the buffer.
        /// </summary>
        internal int SParamsFetchRealData(string selectorString, double timeout, ref float[] realData)
        {
          int errStatus = 0;
          float[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          // The first call uses a null buffer of size 0. actualArraySize receives the number of
          // values available.
          errStatus = TestForError(RFmxVnaMXNativeMethods.SParamsFetchRealData(InstrHandle, selectorString, timeout, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            // Reuses the caller's array only when its length already equals the count. For
            // example, 201 points into a 201-element array overwrite it in place, while 201 points
            // into a 101-element array replace it.
            if (realData == null || realData.Length != actualArraySize)
            {
              realData = new float[actualArraySize];
            }
            // The count reported by the second call goes into emptyArraySize and is not used
            // afterwards.
            errStatus = TestForError(RFmxVnaMXNativeMethods.SParamsFetchRealData(InstrHandle, selectorString, timeout, ref realData, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        internal int SParamsFetchComplexData(string selectorString, double timeout, ref ComplexSingle[] complexData)
        {
          int errStatus = 0;
          ComplexSingle[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          // Same two-call sizing as the real-data fetch, but for complex single-precision values.
          errStatus = TestForError(RFmxVnaMXNativeMethods.SParamsFetchComplexData(InstrHandle, selectorString, timeout, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            if (complexData == null || complexData.Length != actualArraySize)
            {
              complexData = new ComplexSingle[actualArraySize];
            }
            errStatus = TestForError(RFmxVnaMXNativeMethods.SParamsFetchComplexData(InstrHandle, selectorString, timeout, ref complexData, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        internal int WavesFetchRealData(string selectorString, double timeout, ref float[] realData)
        {
          int errStatus = 0;
          float[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          // Same two-call pattern for wave data, with the real values returned as floats.
          errStatus = TestForError(RFmxVnaMXNativeMethods.WavesFetchRealData(InstrHandle, selectorString, timeout, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            if (realData == null || realData.Length != actualArraySize)
            {
              realData = new float[actualArraySize];
            }
            errStatus = TestForError(RFmxVnaMXNativeMethods.WavesFetchRealData(InstrHandle, selectorString, timeout, ref realData, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        internal int WavesFetchComplexData(string selectorString, double timeout, ref ComplexSingle[] complexData)
        {
          int errStatus = 0;
          ComplexSingle[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          // Complex wave fetch using the same sizing and buffer-reuse rule.
          errStatus = TestForError(RFmxVnaMXNativeMethods.WavesFetchComplexData(InstrHandle, selectorString, timeout, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            if (complexData == null || complexData.Length != actualArraySize)
            {
              complexData = new ComplexSingle[actualArraySize];
            }
            errStatus = TestForError(RFmxVnaMXNativeMethods.WavesFetchComplexData(InstrHandle, selectorString, timeout, ref complexData, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        /// <summary>
        /// Fetches IQ samples straight into a waveform's buffer and sets its timing. The first call
        /// learns the sample count and timing. The second call fills the buffer and rewrites
        /// deltaTime and t0, and those values are the ones applied.
        /// </summary>
        internal int IQFetchData(string selectorString, double timeout, ref ComplexWaveform<ComplexSingle> data)
        {
          int errStatus = 0;
          ComplexSingle[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;
          double deltaTime = 0.0;
          double t0 = 0.0;

          errStatus = TestForError(RFmxVnaMXNativeMethods.IQFetchData(InstrHandle, selectorString, timeout, out deltaTime, out t0, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
             // A new waveform sized to the sample count is created only when the caller passed
             // null. Otherwise the caller's waveform is reused.
             data = data ?? new ComplexWaveform<ComplexSingle>(actualArraySize);
             // The waveform exposes its buffer and timing through a service obtained from
             // IServiceProvider, which lets the native call write into its storage.
             var complexWaveformService = ((IServiceProvider)data).GetService(typeof(NationalInstruments.Restricted.IComplexWaveformService2<ComplexSingle>)) as NationalInstruments.Restricted.IComplexWaveformService2<ComplexSingle>;
             // Marks the current contents invalid before the buffer is requested and refilled.
             complexWaveformService.InvalidateData();
             // Requests a buffer of exactly actualArraySize samples and hands its backing array to
             // the native call as the destination.
             emptyArray = complexWaveformService.RequestBuffer(actualArraySize).Array;

             errStatus = TestForError(RFmxVnaMXNativeMethods.IQFetchData(InstrHandle, selectorString, timeout, out deltaTime, out t0, ref emptyArray, actualArraySize, out emptyArraySize));
             // Timing is set as a regular interval. For example, t0 = 0 and deltaTime = 1e-6 give
             // samples starting at zero and spaced one microsecond apart. This setter does not
             // raise the changed event.
             complexWaveformService.SetTimingNoChangedEvent(PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(t0), new PrecisionTimeSpan(deltaTime)));
             // One change notification covering all samples, from index 0 to SampleCount, is
             // raised after both the data and the timing are in place.
             complexWaveformService.OnChanged(0, data.SampleCount, NationalInstruments.Restricted.WaveformChangeType.All);
          }
          return errStatus;
        }

        /// <summary>
        /// The identifier enum is cast to int for both native calls. The grid array uses the same
        /// reuse-on-equal-length rule as the other fetches.
        /// </summary>
        internal int CalsetGetFrequencyGrid(string selectorString, string calsetName, RFmxVnaMXCalFrequencyGrid errorTermIdentifier, ref double[] frequencyGrid)
        {
          int errStatus = 0;
          double[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          errStatus = TestForError(RFmxVnaMXNativeMethods.CalsetGetFrequencyGrid(InstrHandle, selectorString, calsetName, (int)errorTermIdentifier, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            if (frequencyGrid == null || frequencyGrid.Length != actualArraySize)
            {
              frequencyGrid = new double[actualArraySize];
            }
            errStatus = TestForError(RFmxVnaMXNativeMethods.CalsetGetFrequencyGrid(InstrHandle, selectorString, calsetName, (int)errorTermIdentifier, ref frequencyGrid, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        /// <summary>
        /// Both port names and the cast identifier are passed to each of the two calls, so the
        /// sizing call and the filling call address the same error term.
        /// </summary>
        internal int CalsetGetErrorTerm(string selectorString, string calsetName, RFmxVnaMXCalErrorTerm errorTermIdentifier, string measurementPort, string sourcePort, ref ComplexSingle[] errorTerm)
        {
          int errStatus = 0;
          ComplexSingle[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          errStatus = TestForError(RFmxVnaMXNativeMethods.CalsetGetErrorTerm(InstrHandle, selectorString, calsetName, (int)errorTermIdentifier, measurementPort, sourcePort, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            if (errorTerm == null || errorTerm.Length != actualArraySize)
            {
              errorTerm = new ComplexSingle[actualArraySize];
            }
            errStatus = TestForError(RFmxVnaMXNativeMethods.CalsetGetErrorTerm(InstrHandle, selectorString, calsetName, (int)errorTermIdentifier, measurementPort, sourcePort, ref errorTerm, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        /// <summary>
        /// Unlike the other array getters, this one always allocates a new int array and a new enum
        /// array. The caller's array is replaced, never reused.
        /// </summary>
        internal int CalkitManagerCalkitCalibrationElementGetTypes(string selectorString, ref RFmxVnaMXCalkitManagerCalkitCalibrationElementType[] calibrationElementTypes)
        {
          int errStatus = 0;
          int size = 0;
          int actualSize = 0;
          int[] calibrationElementTypesAsInt32 = null;
          int[] emptyArray = null;

          // The sizing call uses a null int array of length 0 to get the number of types.
          errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementGetTypes(InstrHandle, selectorString, ref emptyArray, size, out actualSize));

          if (errStatus >= 0)
          {
              calibrationElementTypesAsInt32 = new int[actualSize];
              errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementGetTypes(InstrHandle, selectorString, ref calibrationElementTypesAsInt32, actualSize, out size));
              // Each integer is cast to the enum individually. Values with no named member are
              // kept as their numbers.
              calibrationElementTypes = Array.ConvertAll(calibrationElementTypesAsInt32, value => { return (RFmxVnaMXCalkitManagerCalkitCalibrationElementType)value; });
          }

          return errStatus;
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterGetFrequency(string selectorString, ref double[] frequency)
        {
          int errStatus = 0;
          double[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          // The frequency list is retrieved with the same two calls and reuse-on-equal-length
          // rule.
          errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetFrequency(InstrHandle, selectorString, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            if (frequency == null || frequency.Length != actualArraySize)
            {
              frequency = new double[actualArraySize];
            }
            errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetFrequency(InstrHandle, selectorString, ref frequency, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterGetS11(string selectorString, ref ComplexDouble[] s11)
        {
          int errStatus = 0;
          ComplexDouble[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          // S11 is fetched with two calls, like the other parameters. S12, S21 and S22 below
          // follow the same steps.
          errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetS11(InstrHandle, selectorString, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            if (s11 == null || s11.Length != actualArraySize)
            {
              s11 = new ComplexDouble[actualArraySize];
            }
            errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetS11(InstrHandle, selectorString, ref s11, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterGetS12(string selectorString, ref ComplexDouble[] s12)
        {
          int errStatus = 0;
          ComplexDouble[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetS12(InstrHandle, selectorString, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            if (s12 == null || s12.Length != actualArraySize)
            {
              s12 = new ComplexDouble[actualArraySize];
            }
            errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetS12(InstrHandle, selectorString, ref s12, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterGetS21(string selectorString, ref ComplexDouble[] s21)
        {
          int errStatus = 0;
          ComplexDouble[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetS21(InstrHandle, selectorString, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            if (s21 == null || s21.Length != actualArraySize)
            {
              s21 = new ComplexDouble[actualArraySize];
            }
            errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetS21(InstrHandle, selectorString, ref s21, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        internal int CalkitManagerCalkitCalibrationElementSParameterGetS22(string selectorString, ref ComplexDouble[] s22)
        {
          int errStatus = 0;
          ComplexDouble[] emptyArray = null;
          int emptyArraySize = 0;
          int actualArraySize = 0;

          errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetS22(InstrHandle, selectorString, ref emptyArray, emptyArraySize, out actualArraySize));

          if (errStatus >= 0)
          {
            if (s22 == null || s22.Length != actualArraySize)
            {
              s22 = new ComplexDouble[actualArraySize];
            }
            errStatus = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSParameterGetS22(InstrHandle, selectorString, ref s22, actualArraySize, out emptyArraySize));
          }

          return errStatus;
        }

        internal int ResetAttribute(string selectorString, RFmxVnaMXPropertyId attributeIdentifier)
        {
          // The property id enum is cast to its integer value before the native reset.
          return TestForError(RFmxVnaMXNativeMethods.ResetAttribute(InstrHandle, selectorString, (int)attributeIdentifier));
        }

        internal int GetAllNamedResultNames(string selectorString, out string[] resultNames, out bool defaultResultExists)
        {
          int errStatus;
          string resultNamesAsString;
          int defaultResultExistsAsI32;

          // The raw status is kept in errStatus so the same value can be returned after
          // TestForError has checked it.
          errStatus = RFmxVnaMXNativeMethods.GetAllNamedResultNames(InstrHandle, selectorString, out resultNamesAsString, out defaultResultExistsAsI32);
          TestForError(errStatus);
          // Result names arrive as one comma-separated string and are split with empty entries
          // dropped. For example, "r1,,r2" becomes ["r1", "r2"].
          resultNames = SplitStringByComma(resultNamesAsString);

          // Any nonzero value means the default result exists.
          defaultResultExists = Convert.ToBoolean(defaultResultExistsAsI32);

          return errStatus;
        }

        internal int ConfigureCorrectionPortSubset(string selectorString, string portSubset)
        {
          // The port subset string is passed unchanged.
          return TestForError(RFmxVnaMXNativeMethods.ConfigureCorrectionPortSubset(InstrHandle, selectorString, portSubset));
        }

        /// <summary>
        /// Splits on commas only and drops empty entries, with no trimming. For example, "a, b"
        /// gives ["a", " b"] and "" gives an empty array. A null string raises an exception here.
        /// </summary>
        internal static String[] SplitStringByComma(string commaSeparatedString)
        {
            return commaSeparatedString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        internal int ConfigurevCalFixtureData(string selectorString, double[] frequency, ComplexDouble[] s11, ComplexDouble[] s21, ComplexDouble[] s12, ComplexDouble[] s22, int arraySize, int sParameterOrientation)
        {

            // Each of the five arrays becomes null when it is empty, and null arrays stay null.
            // arraySize and sParameterOrientation are forwarded exactly as given.
            return TestForError(RFmxVnaMXNativeMethods.ConfigurevCalFixtureData(InstrHandle, selectorString, (frequency != null && frequency.Length == 0) ? null : frequency, (s11 != null && s11.Length == 0) ? null : s11, (s21 != null && s21.Length == 0) ? null : s21, (s12 != null && s12.Length == 0) ? null : s12, (s22 != null && s22.Length == 0) ? null : s22, arraySize, sParameterOrientation));

        }

        /// <summary>
        /// The first call passes size 0 and a null builder. Its non-negative status is then treated
        /// as the required buffer length for the second call.
        /// </summary>
        internal int GetAllCalsetNames(String selectorString, ref String[] calsetNames)
        {
            int arraySize = 0;
            int errStatus = 0;
            StringBuilder buffer = null;
            string returnValue = "";
            errStatus = TestForError(RFmxVnaMXNativeMethods.GetAllCalsetNames(InstrHandle, selectorString, arraySize, ref buffer));
            if (errStatus >= 0)
            {
                if (buffer == null || errStatus >= 0)
                {
                    // The builder's capacity is set to the status of the first call. For example,
                    // a status of 12 creates a builder with capacity 12, and 12 is passed as the
                    // size below.
                    buffer = new StringBuilder(errStatus);
                }
                errStatus = TestForError(RFmxVnaMXNativeMethods.GetAllCalsetNames(InstrHandle, selectorString, errStatus, ref buffer));
            }
            // The filled builder's text is split into names with the same comma rule as the other
            // list getters.
            returnValue = buffer.ToString();
            calsetNames = SplitStringByComma(returnValue);
            return errStatus;
        }

        internal int CalkitManagerGetCalkitIDs(string selectorString, ref string[] calkitIDs)
        {
            string calkitIDsAsString = "";
            int arraySize = 0;

            // The first call passes size 0 and an empty string. Its status is then passed as the
            // size for the second call, which fills the same string.
            int status = TestForError(RFmxVnaMXNativeMethods.CalkitManagerGetCalkitIDs(InstrHandle, selectorString, arraySize, ref calkitIDsAsString));
            if (status >= 0)
            {
                status = TestForError(RFmxVnaMXNativeMethods.CalkitManagerGetCalkitIDs(InstrHandle, selectorString, status, ref calkitIDsAsString));
            }

            // The string is split on commas with empty entries dropped, so an empty result gives
            // an empty array.
            calkitIDs = SplitStringByComma(calkitIDsAsString);

            return status;
        }

        internal int CalkitManagerCalkitGetDescription(string selectorString, out string calkitDescription)
        {
          // The description is returned through the out parameter as the native layer writes it,
          // with no size query.
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitGetDescription(InstrHandle, selectorString, out calkitDescription));
        }

        internal int CalkitManagerCalkitGetVersion(string selectorString, out string calkitVersion)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitGetVersion(InstrHandle, selectorString, out calkitVersion));
        }

        internal int CalkitManagerCalkitConnectorGetDescription(string selectorString, out string description)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorGetDescription(InstrHandle, selectorString, out description));
        }

        internal int CalkitManagerCalkitConnectorGetType(string selectorString, out string connectorType)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitConnectorGetType(InstrHandle, selectorString, out connectorType));
        }

        internal int CalkitManagerCalkitCalibrationElementGetDescription(string selectorString, out string description)
        {
          return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementGetDescription(InstrHandle, selectorString, out description));
        }

        internal int CalkitManagerCalkitGetConnectorIDs(string selectorString, ref string[] connectorIDs)
        {
            string connectorIDsAsString = "";
            int arraySize = 0;
            // Same two-call string pattern as the calkit id getter: the first status becomes the
            // size argument for the second call.
            int status = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitGetConnectorIDs(InstrHandle, selectorString, arraySize, ref connectorIDsAsString));
            if (status >= 0)
            {
                status = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitGetConnectorIDs(InstrHandle, selectorString, status, ref connectorIDsAsString));
            }
            connectorIDs = SplitStringByComma(connectorIDsAsString);

            return status;
        }

        internal int CalkitManagerCalkitGetCalibrationElementIDs(string selectorString, ref string[] calibrationElementIDs)
        {
            string calibrationElementIDsAsString = "";
            int arraySize = 0;

            // Element ids are read with the same two calls and then split on commas.
            int status = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitGetCalibrationElementIDs(InstrHandle, selectorString, arraySize, ref calibrationElementIDsAsString));
            if (status >= 0)
            {
                status = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitGetCalibrationElementIDs(InstrHandle, selectorString, status, ref calibrationElementIDsAsString));
            }
            calibrationElementIDs = SplitStringByComma(calibrationElementIDsAsString);

            return status;
        }

        internal int CalkitManagerCalkitCalibrationElementGetPortConnectors(string selectorString, ref string[] connectorIDs)
        {
            string connectorIDsAsString = "";
            int arraySize = 0;

            // Port connectors follow the same pattern: the status of the sizing call is the length
            // passed to the filling call.
            int status = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementGetPortConnectors(InstrHandle, selectorString, arraySize, ref connectorIDsAsString));

            if (status >= 0)
            {
                status = TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementGetPortConnectors(InstrHandle, selectorString, status, ref connectorIDsAsString));
            }

            connectorIDs = SplitStringByComma(connectorIDsAsString);

            return status;
        }

        internal int CalkitManagerCalkitCalibrationElementSetPortConnectors(string selectorString, string[] connectorIDs)
        {
            // The ids are joined with commas, and the array's length is passed as the count. For
            // example, ["P1", "P2"] becomes "P1,P2" with 2. A null array makes string.Join throw
            // before any native call.
            return TestForError(RFmxVnaMXNativeMethods.CalkitManagerCalkitCalibrationElementSetPortConnectors(InstrHandle, selectorString, string.Join(",", connectorIDs), connectorIDs.Length));
        }
    }

    #endregion // RFmxVnaMXImpl
}
