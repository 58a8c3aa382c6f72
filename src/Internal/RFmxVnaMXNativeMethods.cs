/*
 * Declares the P/Invoke entry points of the native VNA library named by NativeDllName and wraps
 * them in internal static methods that return the native Int32 status unchanged. Most wrappers
 * pass their arguments straight through. The rest adapt types: they turn Int32 flags into bool and
 * back, pin arrays with fixed for pointer-based signatures, and read strings in two calls, first a
 * size query with a null buffer and then a call with a StringBuilder of that size. The class keeps
 * no state beyond one constant. No wrapper turns a failing status into an exception, so every
 * caller must check the returned code.
 */
using NationalInstruments.RFmx.InstrMX.Internal;
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace NationalInstruments.RFmx.VnaMX.Internal
{
    /// <summary>
    /// SuppressUnmanagedCodeSecurity tells the runtime to skip its per-call stack walk for
    /// unmanaged-code permission on these externs. SecurityCritical marks the class as code that
    /// may make such calls. Both attributes apply to every declaration and wrapper below.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    internal static class RFmxVnaMXNativeMethods
    {
        #region private members

        /// <summary>
        /// Every DllImport below uses this one name, so changing it redirects all entry points at
        /// once. The runtime loads the library lazily on the first extern call. A missing library
        /// then surfaces as DllNotFoundException, and a missing function as
        /// EntryPointNotFoundException, at the call site rather than at startup.
        /// </summary>
        private const string NativeDllName = "niRFmxVNA.dll";

        #region P/Invoke Signatures

        #region Attribute getters

        /// <summary>
        /// Every declaration here uses StdCall and marshals selector strings as LPStr, a
        /// null-terminated ANSI string. The Int32 result is a status code that the wrappers pass
        /// back unchanged. The value itself arrives through the out Double.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_GetAttributeF64(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeID, out Double attrVal);

        /// <summary>
        /// Same shape as the F64 getter, but for integer attributes. Callers that expose enums or
        /// booleans convert the raw Int32 themselves.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_GetAttributeI32(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeID, out Int32 attrVal);

        /// <summary>
        /// The buffer comes after its size here, and [Out] makes the marshaller copy the native
        /// text back into the StringBuilder. The wrapper calls this twice: first with size 0 and a
        /// null builder to learn the length, then with a builder of that length.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_GetAttributeString(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeID, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder attrVal);

        /// <summary>
        /// Takes a raw Double pointer instead of an array, so the wrapper must pin the managed
        /// array with fixed before calling. The native side knows the capacity only from arraySize
        /// and reports the element count through actualArraySize.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 RFmxVNA_GetAttributeF64Array(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeId, Double* attrVal, Int32 arraySize, out Int32 actualArraySize);

        /// <summary>
        /// Pointer-based like the F64 array getter, with ComplexDouble elements. Because fixed
        /// needs an unmanaged element type, ComplexDouble must be a struct with no reference
        /// fields.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 RFmxVNA_GetAttributeNIComplexDoubleArray(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeId, ComplexDouble* attrVal, Int32 arraySize, out Int32 actualArraySize);

        #endregion

        #region Attribute setters

        /// <summary>
        /// Setters mirror the getters but pass the value in by value. There is no out parameter, so
        /// the status code is the only feedback.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_SetAttributeF64(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeID, Double attrVal);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_SetAttributeI32(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeID, Int32 attrVal);

        /// <summary>
        /// The value is marshalled as LPStr, so it is converted to the system ANSI code page.
        /// Characters outside that code page do not survive unchanged.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_SetAttributeString(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeID, [MarshalAs(UnmanagedType.LPStr)] string attrVal);

        /// <summary>
        /// The managed array is passed directly, with arraySize as a separate argument. Nothing
        /// ties arraySize to attrVal.Length, so callers must keep them consistent.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_SetAttributeF64Array(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeId, Double[] attrVal, Int32 arraySize);
        
        /// <summary>
        /// Same contract as the F64 array setter, but with ComplexDouble elements.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_SetAttributeNIComplexDoubleArray(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeId, ComplexDouble[] attrVal, Int32 arraySize);
        
        #endregion

        #region Global functions

        /// <summary>
        /// Takes two signal names and no selector string, unlike most entry points here.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CloneSignalConfiguration(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string oldSignalName, [MarshalAs(UnmanagedType.LPStr)] string newSignalName);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_DeleteSignalConfiguration(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string signalName);

        /// <summary>
        /// Reports the code through out errorCode and its text through a caller-sized buffer. The
        /// GetError wrapper calls it twice to size that buffer.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_GetError(RFmxInstrMXHandle instrumentHandle, out Int32 errorCode, Int32 errorDescriptionBufferSize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder errorDescription);

        /// <summary>
        /// Unlike RFmxVNA_GetError, this takes the error code as input and only returns text for
        /// it.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_GetErrorString(RFmxInstrMXHandle instrumentHandle, Int32 errorCode, Int32 errorDescriptionBufferSize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder errorDescription);

        /// <summary>
        /// The S-parameter is chosen by a string rather than an integer identifier.
        /// RFmxVNA_WavesCfgWave below follows the same pattern for waves.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_SParamsCfgSParameter(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string sParameter);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_WavesCfgWave(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string wave);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_AbortMeasurements(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString);

        /// <summary>
        /// Calibration is split into separate initiate, acquire, abort and save entry points. The
        /// wrappers enforce no order among them, so any sequencing rule lives in the native
        /// library.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalibrationInitiate(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString);

        /// <summary>
        /// Acquire is the one calibration step that takes a timeout, passed as a Double.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalibrationAcquire(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double timeout);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalibrationAbort(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalibrationSave(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calsetName);

        /// <summary>
        /// Calset calls pair the selector string with a calset name, and the file variants below
        /// add a file path. All are LPStr strings.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_ClearCalset(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calsetName);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalsetLoadFromFile(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calsetName, [MarshalAs(UnmanagedType.LPStr)] string calsetFilePath);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalsetSaveToFile(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calsetName, [MarshalAs(UnmanagedType.LPStr)] string calsetFilePath);

        /// <summary>
        /// The completion flag arrives as an Int32. The wrapper turns it into bool.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CheckMeasurementStatus(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Int32 isDone);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_ClearAllNamedResults(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_ClearNamedResult(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString);

        /// <summary>
        /// Copies a calset from a source name to a new name within the scope of the selector
        /// string.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CopyCalset(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string sourceCalsetName, [MarshalAs(UnmanagedType.LPStr)] string newCalsetName);
        
        /// <summary>
        /// restoreConfiguration is a plain Int32 here, and its wrapper also takes an int rather
        /// than a bool.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_SelectActiveCalset(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calsetName, Int32 restoreConfiguration);
        
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_Commit(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString);

        /// <summary>
        /// Sets a start frequency, a stop frequency and a point count in one call instead of three
        /// attribute writes.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CfgFrequencyListStartStopPoints(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double startFrequency, Double stopFrequency, Int32 numberOfPoints);

        /// <summary>
        /// Creation is addressed through a selector string, while clone and delete above take bare
        /// signal names.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CreateSignalConfiguration(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString);

        /// <summary>
        /// Returns a 64-bit handle value through an out Int64. It is not wrapped in any handle
        /// type.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_GetVECMInstanceHandle(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Int64 vecmInstanceHandle);

        /// <summary>
        /// resultName is the second string argument beside the selector. It lets a measurement run
        /// store its result under that name.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_Initiate(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string resultName);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_ResetToDefault(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString);

        /// <summary>
        /// Both the measurement selection and the enableAllTraces flag travel as Int32. The wrapper
        /// converts the flag from bool.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_SelectMeasurements(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 measurement, Int32 enableAllTraces);

        /// <summary>
        /// Blocks in native code for up to the given timeout. The wrapper adds no timeout handling
        /// of its own.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_WaitForMeasurementComplete(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double timeout);
        #region CalibrationKitManager functions

        /// <summary>
        /// Calkit manager functions address calkits, connectors and calibration elements through
        /// the selector string plus, where needed, an ID string.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerImportCalkit(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calkitFilePath);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerExportCalkit(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calkitID, [MarshalAs(UnmanagedType.LPStr)] string calkitFilePath);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCreateCalkit(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calkitID);

        /// <summary>
        /// Remove and Delete are separate native entry points with the same signature, and each has
        /// its own wrapper. Keep them distinct when editing.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerRemoveCalkit(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calkitID);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerDeleteCalkit(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calkitID);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerValidateCalkit(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calkitID);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitAddConnector(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string connectorID);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitRemoveConnector(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string connectorID);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitAddCalibrationElement(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calibrationElementID);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitRemoveCalibrationElement(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calibrationElementID);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitSetDescription(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calkitDescription);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitSetVersion(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calkitVersion);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorSetDescription(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string description);

        /// <summary>
        /// Gender is passed as a raw Int32. No enum type appears at this layer.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorSetGender(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 connectorGender);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorSetType(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string connectorType);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorSetImpedance(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double impedance);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorSetMinimumFrequency(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double minimumFrequency);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorSetMaximumFrequency(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double maximumFrequency);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSetDescription(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string description);

        /// <summary>
        /// [In] marks the types array as input only. arraySize is passed separately and is not
        /// taken from the array length.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSetTypes(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [In] Int32[] calibrationElementTypes, Int32 arraySize);

        /// <summary>
        /// The S-parameter definition is a raw Int32, like the model type and availability setters
        /// that follow.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSetSParameterDefinition(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 sParameterDefinition);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSetMinimumFrequency(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double minimumFrequency);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSetMaximumFrequency(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double maximumFrequency);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetModelType(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 modelType);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetSParameterAvailability(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 sParameterAvailability);

        /// <summary>
        /// The reflect model coefficients C0 to C3 each have their own setter and getter rather
        /// than one array call.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetC0(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double c0);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetC1(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double c1);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetC2(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double c2);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetC3(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double c3);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetOffsetDelay(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double offsetDelay);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetOffsetLoss(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double offsetLoss);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetOffsetZ0(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double offsetZ0);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetReferenceImpedance(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double referenceImpedance);

        /// <summary>
        /// The delay setter's parameter is named minimumDelay, and the wrapper passes it through
        /// under the same name.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementDelayModelSetDelay(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Double minimumDelay);

        /// <summary>
        /// Frequency points and the S11 to S22 arrays below are set in separate calls. Each call
        /// carries its own arraySize.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetFrequency(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [In] Double[] frequency, Int32 arraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetSParameterAvailability(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 sParameterAvailability);

        /// <summary>
        /// Each S-parameter array is passed as [In] ComplexDouble[] with an explicit length. S11,
        /// S12, S21 and S22 are separate functions, so the order of calls is up to the caller.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetS11(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [In] ComplexDouble[] s11, Int32 arraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetS12(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [In] ComplexDouble[] s12, Int32 arraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetS21(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [In] ComplexDouble[] s21, Int32 arraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetS22(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [In] ComplexDouble[] s22, Int32 arraySize);

        /// <summary>
        /// Loads element S-parameter data from a file path instead of from arrays.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetFromFile(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string fileName);

        /// <summary>
        /// Calkit getters from here on return scalars through out parameters. Their wrappers are
        /// plain pass-throughs.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorGetGender(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Int32 connectorGender);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorGetImpedance(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double impedance);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorGetMinimumFrequency(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double minimumFrequency);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorGetMaximumFrequency(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double maximumFrequency);

        /// <summary>
        /// The definition comes back as a raw Int32, matching the Int32 its setter takes.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementGetSParameterDefinition(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Int32 sParameterDefinition);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementGetMinimumFrequency(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double minimumFrequency);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementGetMaximumFrequency(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double maximumFrequency);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetModelType(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Int32 modelType);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetSParameterAvailability(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Int32 sParameterAvailability);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetC0(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double c0);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetC1(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double c1);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetC2(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double c2);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetC3(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double c3);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetOffsetDelay(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double offsetDelay);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetOffsetLoss(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double offsetLoss);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetOffsetZ0(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double offsetZ0);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetReferenceImpedance(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double referenceImpedance);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementDelayModelGetDelay(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Double minimumDelay);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetSParameterAvailability(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, out Int32 sParameterAvailability);

        #endregion

        /// <summary>
        /// Fetched trace data is single precision (float). Unlike the Double attribute arrays, the
        /// buffer is a managed array marked [Out] rather than a raw pointer, so no fixed block is
        /// needed in the wrapper.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_SParamsFetchRealData(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, double timeout, [Out] float[] realData, Int32 arraySize, out Int32 actualArraySize);

        /// <summary>
        /// Complex trace data uses ComplexSingle elements, the single-precision counterpart of
        /// ComplexDouble.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_SParamsFetchComplexData(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, double timeout, [Out] ComplexSingle[] complexData, Int32 arraySize, out Int32 actualArraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_WavesFetchRealData(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, double timeout, [Out] float[] realData, Int32 arraySize, out Int32 actualArraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_WavesFetchComplexData(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, double timeout, [Out] ComplexSingle[] complexData, Int32 arraySize, out Int32 actualArraySize);

        /// <summary>
        /// The only fetch declared with a raw pointer, so its wrapper pins the array. Along with
        /// the samples it returns two scalar doubles, x0 and dx.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe Int32 RFmxVNA_IQFetchData(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, double timeout, out double x0, out double dx, ComplexSingle* data, Int32 arraySize, out Int32 actualArraySize);

        /// <summary>
        /// errorTermIdentifier selects which error term's frequency grid is returned. The grid
        /// comes back as Double even though the error term data below is single precision.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalsetGetFrequencyGrid(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calsetName, Int32 errorTermIdentifier, [Out] double[] frequencyGrid, Int32 arraySize, out Int32 actualArraySize);
        
        /// <summary>
        /// An error term is identified by an identifier plus measurementPort and sourcePort
        /// strings. The data comes back as ComplexSingle in a caller-supplied [Out] array.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalsetGetErrorTerm(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string calsetName, Int32 errorTermIdentifier, [MarshalAs(UnmanagedType.LPStr)] string measurementPort, [MarshalAs(UnmanagedType.LPStr)] string sourcePort, [Out] ComplexSingle[] errorTerm, Int32 arraySize, out Int32 actualArraySize);

        #region Calibration kit related functions

        /// <summary>
        /// These getters fill caller-supplied arrays marked [Out]. Each reports the count through
        /// actualArraySize, which can differ from the arraySize passed in.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementGetTypes(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [Out] Int32[] calibrationElementTypes, Int32 arraySize, out Int32 actualArraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetFrequency(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [Out] Double[] frequency, Int32 arraySize, out Int32 actualArraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetS11(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [Out] ComplexDouble[] s11, Int32 arraySize, out Int32 actualArraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetS12(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [Out] ComplexDouble[] s12, Int32 arraySize, out Int32 actualArraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetS21(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [Out] ComplexDouble[] s21, Int32 arraySize, out Int32 actualArraySize);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetS22(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [Out] ComplexDouble[] s22, Int32 arraySize, out Int32 actualArraySize);

        /// <summary>
        /// Resets one attribute, identified by an Int32, within the scope of the selector string.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_ResetAttribute(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 attributeIdentifier);

        /// <summary>
        /// Argument order differs from the other string getters: buffer before size, then two outs.
        /// The size comes back through actualResultNamesSize, not through the return value.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_GetAllNamedResultNames(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder resultNames, Int32 resultNamesBufferSize, out Int32 actualResultNamesSize, out Int32 defaultResultExists);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CfgCorrectionPortSubset(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string portSubset);

        /// <summary>
        /// The four S-parameter arrays are passed in the order s11, s21, s12, s22, not the S11,
        /// S12, S21, S22 order used elsewhere. Swapping two of them compiles but mixes the data.
        /// One arraySize applies to all five arrays.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CfgvCalFixtureData(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [In] Double[] frequency, [In] ComplexDouble[] s11, [In] ComplexDouble[] s21, [In] ComplexDouble[] s12, [In] ComplexDouble[] s22, Int32 arraySize, Int32 sParameterOrientation);

        /// <summary>
        /// From here to the calkit element IDs, the size comes before the [Out] StringBuilder. For
        /// these functions the wrappers either use the return value as the length or let the caller
        /// choose the size.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_GetAllCalsetNames(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder calsetNames);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerGetCalkitIDs(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder calkitIDs);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitGetDescription(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder calkitDescription);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitGetVersion(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder calkitVersion);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorGetDescription(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder description);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitConnectorGetType(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder connectorType);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementGetDescription(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder description);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitGetConnectorIDs(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder connectorIDs);

        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitGetCalibrationElementIDs(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder calibrationElementIDs);

        /// <summary>
        /// Port connector IDs are read as one string, and the setter below writes them as one
        /// string with an int size.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementGetPortConnectors(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, Int32 arraySize, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder connectorIDs);

        /// <summary>
        /// Takes the connector IDs as one LPStr string together with an explicit int size.
        /// </summary>
        [DllImport(NativeDllName, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 RFmxVNA_CalkitManagerCalkitCalibrationElementSetPortConnectors(RFmxInstrMXHandle instrumentHandle, [MarshalAs(UnmanagedType.LPStr)] string selectorString, [MarshalAs(UnmanagedType.LPStr)] string connectorIDs, int arraySize);

        #endregion

        #endregion

        #endregion // PInvoke Signatures

        #endregion

        #region internal members

        #region Wrapper functions around PInvoke functions

        /// <summary>
        /// Returns the native status directly; on failure the out value is whatever the native call
        /// left. Callers must check the status before using attrVal.
        /// </summary>
        internal static Int32 GetAttributeF64(RFmxInstrMXHandle instrumentHandle, String selectorString, Int32 attributeID, out Double attrVal)
        {
            return RFmxVNA_GetAttributeF64(instrumentHandle, selectorString, attributeID, out attrVal);
        }

        internal static Int32 GetAttributeI32(RFmxInstrMXHandle instrumentHandle, String selectorString, Int32 attributeID, out Int32 attrVal)
        {
            return RFmxVNA_GetAttributeI32(instrumentHandle, selectorString, attributeID, out attrVal);
        }

        /// <summary>
        /// Reads a string in two native calls. The first passes size 0 and a null builder; a
        /// non-negative return is taken as the needed buffer length. For example, a return of 16
        /// allocates StringBuilder(16) and the second call passes 16. The second call's status is
        /// returned.
        /// </summary>
        internal static Int32 GetAttributeString(RFmxInstrMXHandle instrumentHandle, String selectorString, Int32 attributeID, out String attrVal)
        {
            // Size query. No text is copied yet because the buffer is null.
            Int32 error = RFmxVNA_GetAttributeString(instrumentHandle, selectorString, attributeID, 0, null);
            // A negative result is a failure code. It is passed straight back without a second
            // call.
            if (error < 0)
            {
                // Null here lets callers tell a failed read from an empty string.
                attrVal = null;
                return error;
            }
            // The capacity equals the returned length. A return of 0 gives an empty builder, which
            // the second call still receives.
            System.Text.StringBuilder attrValBuffer = new System.Text.StringBuilder(error);
            error = RFmxVNA_GetAttributeString(instrumentHandle, selectorString, attributeID, error, attrValBuffer);
            // Assigned even if the second call fails, in which case attrVal holds whatever text
            // the builder contains.
            attrVal = attrValBuffer.ToString();
            return error;
        }

        /// <summary>
        /// fixed pins attrVal so the GC cannot move it while native code writes through the
        /// pointer. The pointer is invalid after the block, so native code must not hold on to it.
        /// A null or empty array yields a null pointer. ref is never used to replace the array, so
        /// results land in the caller's existing array.
        /// </summary>
        internal static unsafe Int32 GetAttributeF64Array(RFmxInstrMXHandle instrumentHandle, String selectorString, Int32 attributeId, ref Double[] attrVal, Int32 arraySize, out Int32 actualArraySize)
        {
            fixed (Double* attrValPtr = attrVal)
            {
                // The return sits inside the fixed block so the array stays pinned for the whole
                // native call.
                return RFmxVNA_GetAttributeF64Array(instrumentHandle, selectorString, attributeId, attrValPtr, arraySize, out actualArraySize);
            }
        }

        /// <summary>
        /// Same pinning pattern as GetAttributeF64Array, for ComplexDouble. Use a null or empty
        /// array to pass a null pointer together with the arraySize given.
        /// </summary>
        internal static unsafe Int32 GetAttributeNIComplexDoubleArray(RFmxInstrMXHandle instrumentHandle, String selectorString, Int32 attributeId, ref ComplexDouble[] attrVal, Int32 arraySize, out Int32 actualArraySize)
        {
            fixed (ComplexDouble* attrValPtr = attrVal)
            {
                return RFmxVNA_GetAttributeNIComplexDoubleArray(instrumentHandle, selectorString, attributeId, attrValPtr, arraySize, out actualArraySize);
            }
        }

        /// <summary>
        /// The setters are direct pass-throughs. They do no range or null checks, so any validation
        /// happens in native code.
        /// </summary>
        internal static Int32 SetAttributeF64(RFmxInstrMXHandle instrumentHandle, String selectorString, Int32 attributeID, Double attrVal)
        {
            return RFmxVNA_SetAttributeF64(instrumentHandle, selectorString, attributeID, attrVal);
        }

        internal static Int32 SetAttributeI32(RFmxInstrMXHandle instrumentHandle, String selectorString, Int32 attributeID, Int32 attrVal)
        {
            return RFmxVNA_SetAttributeI32(instrumentHandle, selectorString, attributeID, attrVal);
        }

        internal static Int32 SetAttributeString(RFmxInstrMXHandle instrumentHandle, String selectorString, Int32 attributeID, String attrVal)
        {
            return RFmxVNA_SetAttributeString(instrumentHandle, selectorString, attributeID, attrVal);
        }

        /// <summary>
        /// arraySize is forwarded as given and is not checked against attrVal.Length.
        /// </summary>
        internal static Int32 SetAttributeF64Array(RFmxInstrMXHandle instrumentHandle, String selectorString, Int32 attributeId, Double[] attrVal, Int32 arraySize)
        {
            return RFmxVNA_SetAttributeF64Array(instrumentHandle, selectorString, attributeId, attrVal, arraySize);
        }
        
        internal static Int32 SetAttributeNIComplexDoubleArray(RFmxInstrMXHandle instrumentHandle, String selectorString, Int32 attributeId, ComplexDouble[] attrVal, Int32 arraySize)
        {
            return RFmxVNA_SetAttributeNIComplexDoubleArray(instrumentHandle, selectorString, attributeId, attrVal, arraySize);
        }

        /// <summary>
        /// Forwards both names unchanged. Whether the new name may already exist is decided
        /// natively.
        /// </summary>
        internal static Int32 CloneSignalConfiguration(RFmxInstrMXHandle instrumentHandle, String oldSignalName, String newSignalName)
        {
            return RFmxVNA_CloneSignalConfiguration(instrumentHandle, oldSignalName, newSignalName);
        }

        internal static Int32 DeleteSignalConfiguration(RFmxInstrMXHandle instrumentHandle, String signalName)
        {
            return RFmxVNA_DeleteSignalConfiguration(instrumentHandle, signalName);
        }

        /// <summary>
        /// Starts description at String.Empty so a clean state never yields null. The first call
        /// passes size 0 and a null buffer. Only when it succeeds and errorCode is non-zero is a
        /// buffer of errorNative characters allocated and the text read. With errorCode 0 the
        /// method returns the first call's status and an empty description.
        /// </summary>
        internal static Int32 GetError(RFmxInstrMXHandle instrumentHandle, out Int32 errorCode, out String errorDescription)
        {
            errorDescription = String.Empty;
            Int32 errorNative;
            errorNative = RFmxVNA_GetError(instrumentHandle, out errorCode, 0, null);
            // Both conditions must hold. Status 5 with code 0 reads no text, while status 5 with
            // code -1 allocates StringBuilder(5).
            if (errorNative >= 0 && errorCode != 0)
            {
                System.Text.StringBuilder errorDescriptionNative = new System.Text.StringBuilder(errorNative);
                // The second call writes errorCode again, so the value returned is the one
                // reported alongside the text.
                errorNative = RFmxVNA_GetError(instrumentHandle, out errorCode, errorNative, errorDescriptionNative);
                errorDescription = errorDescriptionNative.ToString();
            }
            return errorNative;
        }

        /// <summary>
        /// Unlike GetError, there is no check on the error code. Any non-negative size result leads
        /// to the second call, so a size of 0 still allocates an empty builder and reads into it.
        /// </summary>
        internal static Int32 GetErrorString(RFmxInstrMXHandle instrumentHandle, Int32 errorCode, out String errorDescription)
        {
            errorDescription = String.Empty;
            Int32 errorNative;
            errorNative = RFmxVNA_GetErrorString(instrumentHandle, errorCode, 0, null);
            // StringBuilder rejects a negative capacity, and this check keeps negative status
            // values from reaching it.
            if (errorNative >= 0)
            {
                System.Text.StringBuilder errorDescriptionNative = new System.Text.StringBuilder(errorNative);
                errorNative = RFmxVNA_GetErrorString(instrumentHandle, errorCode, errorNative, errorDescriptionNative);
                errorDescription = errorDescriptionNative.ToString();
            }
            return errorNative;
        }

        /// <summary>
        /// Forwards the S-parameter name as text. The wrapper has a longer name than the native Cfg
        /// entry point.
        /// </summary>
        internal static Int32 SParamsConfigureSParameter(RFmxInstrMXHandle instrumentHandle, string selectorString, string sParameter)
        {
            return RFmxVNA_SParamsCfgSParameter(instrumentHandle, selectorString, sParameter);
        }

        internal static Int32 WavesConfigureWave(RFmxInstrMXHandle instrumentHandle, string selectorString, string wave)
        {
            return RFmxVNA_WavesCfgWave(instrumentHandle, selectorString, wave);
        }

        /// <summary>
        /// Abort, the calibration calls and the calset calls below are pure pass-throughs. Their
        /// ordering and preconditions are enforced only by the native library, if at all.
        /// </summary>
        internal static Int32 AbortMeasurements(RFmxInstrMXHandle instrumentHandle, string selectorString)
        {
            return RFmxVNA_AbortMeasurements(instrumentHandle, selectorString);
        }

        internal static Int32 CalibrationInitiate(RFmxInstrMXHandle instrumentHandle, string selectorString)
        {
            return RFmxVNA_CalibrationInitiate(instrumentHandle, selectorString);
        }

        /// <summary>
        /// The timeout Double is forwarded unchanged. The wrapper neither converts its units nor
        /// clamps it.
        /// </summary>
        internal static Int32 CalibrationAcquire(RFmxInstrMXHandle instrumentHandle, string selectorString, double timeout)
        {
            return RFmxVNA_CalibrationAcquire(instrumentHandle, selectorString, timeout);
        }

        internal static Int32 CalibrationAbort(RFmxInstrMXHandle instrumentHandle, string selectorString)
        {
            return RFmxVNA_CalibrationAbort(instrumentHandle, selectorString);
        }

        internal static Int32 CalibrationSave(RFmxInstrMXHandle instrumentHandle, string selectorString, string calsetName)
        {
            return RFmxVNA_CalibrationSave(instrumentHandle, selectorString, calsetName);
        }

        internal static Int32 ClearCalset(RFmxInstrMXHandle instrumentHandle, string selectorString, string calsetName)
        {
            return RFmxVNA_ClearCalset(instrumentHandle, selectorString, calsetName);
        }
        
        /// <summary>
        /// Takes both a calset name and a file path. CalsetSaveToFile below has the same shape.
        /// </summary>
        internal static Int32 CalsetLoadFromFile(RFmxInstrMXHandle instrumentHandle, string selectorString, string calsetName, string calsetFilePath)
        {
            return RFmxVNA_CalsetLoadFromFile(instrumentHandle, selectorString, calsetName, calsetFilePath);
        }
        
        internal static Int32 CalsetSaveToFile(RFmxInstrMXHandle instrumentHandle, string selectorString, string calsetName, string calsetFilePath)
        {
            return RFmxVNA_CalsetSaveToFile(instrumentHandle, selectorString, calsetName, calsetFilePath);
        }

        /// <summary>
        /// Converts the native Int32 flag with Convert.ToBoolean, which maps 0 to false and any
        /// non-zero value, such as 1 or -1, to true. The conversion happens even when returnValue
        /// is negative, so isDone is only meaningful after the status is checked.
        /// </summary>
        internal static Int32 CheckMeasurementStatus(RFmxInstrMXHandle instrumentHandle, string selectorString, out bool isDone)
        {
            Int32 isDone_native;
            Int32 returnValue = RFmxVNA_CheckMeasurementStatus(instrumentHandle, selectorString, out isDone_native);
            isDone = Convert.ToBoolean(isDone_native);
            return returnValue;
        }

        internal static Int32 ClearAllNamedResults(RFmxInstrMXHandle instrumentHandle, string selectorString)
        {
            return RFmxVNA_ClearAllNamedResults(instrumentHandle, selectorString);
        }

        
        internal static Int32 ClearNamedResult(RFmxInstrMXHandle instrumentHandle, string selectorString)
        {
            return RFmxVNA_ClearNamedResult(instrumentHandle, selectorString);
        }
        
        internal static Int32 CopyCalset(RFmxInstrMXHandle instrumentHandle, string selectorString, string sourceCalsetName, string newCalsetName)
        {
            return RFmxVNA_CopyCalset(instrumentHandle, selectorString, sourceCalsetName, newCalsetName);
        }
        
        /// <summary>
        /// restoreConfiguration is forwarded as an int without bool conversion. The caller decides
        /// what integer to send.
        /// </summary>
        internal static Int32 SelectActiveCalset(RFmxInstrMXHandle instrumentHandle, string selectorString, string calsetName, int restoreConfiguration)
        {
            return RFmxVNA_SelectActiveCalset(instrumentHandle, selectorString, calsetName, restoreConfiguration);

        }
        
        internal static Int32 Commit(RFmxInstrMXHandle instrumentHandle, string selectorString)
        {
            return RFmxVNA_Commit(instrumentHandle, selectorString);
        }
        
        /// <summary>
        /// The point count is forwarded as an int with no check against the start and stop
        /// frequencies.
        /// </summary>
        internal static Int32 ConfigureFrequencyListStartStopPoints(RFmxInstrMXHandle instrumentHandle, string selectorString, double startFrequency, double stopFrequency, int numberOfPoints)
        {
            return RFmxVNA_CfgFrequencyListStartStopPoints(instrumentHandle, selectorString, startFrequency, stopFrequency, numberOfPoints);
        }

        internal static Int32 CreateSignalConfiguration(RFmxInstrMXHandle instrumentHandle, string selectorString)
        {
            return RFmxVNA_CreateSignalConfiguration(instrumentHandle, selectorString);
        }

        /// <summary>
        /// Returns the 64-bit value as a plain Int64. This class neither releases it nor tracks it.
        /// </summary>
        internal static Int32 GetVecmInstanceHandle(RFmxInstrMXHandle instrumentHandle, string selectorString, out Int64 vecmInstanceHandle)
        {
            return RFmxVNA_GetVECMInstanceHandle(instrumentHandle, selectorString, out vecmInstanceHandle);
        }

        
        /// <summary>
        /// resultName goes to native code as a separate LPStr beside the selector string.
        /// </summary>
        internal static Int32 Initiate(RFmxInstrMXHandle instrumentHandle, string selectorString, string resultName)
        {
            return RFmxVNA_Initiate(instrumentHandle, selectorString, resultName);
        }

        internal static Int32 ResetToDefault(RFmxInstrMXHandle instrumentHandle, string selectorString)
        {
            return RFmxVNA_ResetToDefault(instrumentHandle, selectorString);
        }

        
        /// <summary>
        /// Convert.ToInt32 maps true to 1 and false to 0 before the native call, so native code
        /// only ever sees those two values for enableAllTraces.
        /// </summary>
        internal static Int32 SelectMeasurements(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 measurement, bool enableAllTraces)
        {
            return RFmxVNA_SelectMeasurements(instrumentHandle, selectorString, measurement, Convert.ToInt32(enableAllTraces));
        }

        /// <summary>
        /// The calling thread blocks in native code until completion or until the timeout passes.
        /// The status tells which happened.
        /// </summary>
        internal static Int32 WaitForMeasurementComplete(RFmxInstrMXHandle instrumentHandle, string selectorString, double timeout)
        {
            return RFmxVNA_WaitForMeasurementComplete(instrumentHandle, selectorString, timeout);
        }

        #region CalibrationKitManager functions

        /// <summary>
        /// The calkit manager wrappers in this region are one-line pass-throughs. IDs and paths go
        /// to native code as LPStr strings.
        /// </summary>
        internal static Int32 CalkitManagerImportCalkit(RFmxInstrMXHandle instrumentHandle, string selectorString, string calkitFilePath)
        {
            return RFmxVNA_CalkitManagerImportCalkit(instrumentHandle, selectorString, calkitFilePath);
        }

        /// <summary>
        /// Export needs both the calkit ID and a file path, while import needs only the path.
        /// </summary>
        internal static Int32 CalkitManagerExportCalkit(RFmxInstrMXHandle instrumentHandle, string selectorString, string calkitID, string calkitFilePath)
        {
            return RFmxVNA_CalkitManagerExportCalkit(instrumentHandle, selectorString, calkitID, calkitFilePath);
        }

        internal static Int32 CalkitManagerCreateCalkit(RFmxInstrMXHandle instrumentHandle, string selectorString, string calkitID)
        {
            return RFmxVNA_CalkitManagerCreateCalkit(instrumentHandle, selectorString, calkitID);
        }

        /// <summary>
        /// RemoveCalkit and DeleteCalkit call different native functions even though their
        /// signatures match.
        /// </summary>
        internal static Int32 CalkitManagerRemoveCalkit(RFmxInstrMXHandle instrumentHandle, string selectorString, string calkitID)
        {
            return RFmxVNA_CalkitManagerRemoveCalkit(instrumentHandle, selectorString, calkitID);
        }

        internal static Int32 CalkitManagerDeleteCalkit(RFmxInstrMXHandle instrumentHandle, string selectorString, string calkitID)
        {
            return RFmxVNA_CalkitManagerDeleteCalkit(instrumentHandle, selectorString, calkitID);
        }

        internal static Int32 CalkitManagerValidateCalkit(RFmxInstrMXHandle instrumentHandle, string selectorString, string calkitID)
        {
            return RFmxVNA_CalkitManagerValidateCalkit(instrumentHandle, selectorString, calkitID);
        }

        internal static Int32 CalkitManagerCalkitAddConnector(RFmxInstrMXHandle instrumentHandle, string selectorString, string connectorID)
        {
            return RFmxVNA_CalkitManagerCalkitAddConnector(instrumentHandle, selectorString, connectorID);
        }

        internal static Int32 CalkitManagerCalkitRemoveConnector(RFmxInstrMXHandle instrumentHandle, string selectorString, string connectorID)
        {
            return RFmxVNA_CalkitManagerCalkitRemoveConnector(instrumentHandle, selectorString, connectorID);
        }

        internal static Int32 CalkitManagerCalkitAddCalibrationElement(RFmxInstrMXHandle instrumentHandle, string selectorString, string calibrationElementID)
        {
            return RFmxVNA_CalkitManagerCalkitAddCalibrationElement(instrumentHandle, selectorString, calibrationElementID);
        }

        internal static Int32 CalkitManagerCalkitRemoveCalibrationElement(RFmxInstrMXHandle instrumentHandle, string selectorString, string calibrationElementID)
        {
            return RFmxVNA_CalkitManagerCalkitRemoveCalibrationElement(instrumentHandle, selectorString, calibrationElementID);
        }

        internal static Int32 CalkitManagerCalkitSetDescription(RFmxInstrMXHandle instrumentHandle, string selectorString, string calkitDescription)
        {
            return RFmxVNA_CalkitManagerCalkitSetDescription(instrumentHandle, selectorString, calkitDescription);
        }

        internal static Int32 CalkitManagerCalkitSetVersion(RFmxInstrMXHandle instrumentHandle, string selectorString, string calkitVersion)
        {
            return RFmxVNA_CalkitManagerCalkitSetVersion(instrumentHandle, selectorString, calkitVersion);
        }

        internal static Int32 CalkitManagerCalkitConnectorSetDescription(RFmxInstrMXHandle instrumentHandle, string selectorString, string description)
        {
            return RFmxVNA_CalkitManagerCalkitConnectorSetDescription(instrumentHandle, selectorString, description);
        }

        /// <summary>
        /// The gender is a raw Int32 from the caller. No mapping happens here.
        /// </summary>
        internal static Int32 CalkitManagerCalkitConnectorSetGender(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 connectorGender)
        {
            return RFmxVNA_CalkitManagerCalkitConnectorSetGender(instrumentHandle, selectorString, connectorGender);
        }

        internal static Int32 CalkitManagerCalkitConnectorSetType(RFmxInstrMXHandle instrumentHandle, string selectorString, string connectorType)
        {
            return RFmxVNA_CalkitManagerCalkitConnectorSetType(instrumentHandle, selectorString, connectorType);
        }

        internal static Int32 CalkitManagerCalkitConnectorSetImpedance(RFmxInstrMXHandle instrumentHandle, string selectorString, double impedance)
        {
            return RFmxVNA_CalkitManagerCalkitConnectorSetImpedance(instrumentHandle, selectorString, impedance);
        }

        internal static Int32 CalkitManagerCalkitConnectorSetMinimumFrequency(RFmxInstrMXHandle instrumentHandle, string selectorString, double minimumFrequency)
        {
            return RFmxVNA_CalkitManagerCalkitConnectorSetMinimumFrequency(instrumentHandle, selectorString, minimumFrequency);
        }

        internal static Int32 CalkitManagerCalkitConnectorSetMaximumFrequency(RFmxInstrMXHandle instrumentHandle, string selectorString, double maximumFrequency)
        {
            return RFmxVNA_CalkitManagerCalkitConnectorSetMaximumFrequency(instrumentHandle, selectorString, maximumFrequency);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSetDescription(RFmxInstrMXHandle instrumentHandle, string selectorString, string description)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSetDescription(instrumentHandle, selectorString, description);
        }

        /// <summary>
        /// arraySize is forwarded independently of calibrationElementTypes.Length, so the two must
        /// match at the call site.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementSetTypes(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32[] calibrationElementTypes, Int32 arraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSetTypes(instrumentHandle, selectorString, calibrationElementTypes, arraySize);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSetSParameterDefinition(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 sParameterDefinition)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSetSParameterDefinition(instrumentHandle, selectorString, sParameterDefinition);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSetMinimumFrequency(RFmxInstrMXHandle instrumentHandle, string selectorString, double minimumFrequency)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSetMinimumFrequency(instrumentHandle, selectorString, minimumFrequency);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSetMaximumFrequency(RFmxInstrMXHandle instrumentHandle, string selectorString, double maximumFrequency)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSetMaximumFrequency(instrumentHandle, selectorString, maximumFrequency);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelSetModelType(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 modelType)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetModelType(instrumentHandle, selectorString, modelType);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelSetSParameterAvailability(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 sParameterAvailability)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetSParameterAvailability(instrumentHandle, selectorString, sParameterAvailability);
        }

        /// <summary>
        /// Each reflect model coefficient has its own wrapper. Setting several means several native
        /// calls, and there is no atomic update across them.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelSetC0(RFmxInstrMXHandle instrumentHandle, string selectorString, double c0)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetC0(instrumentHandle, selectorString, c0);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelSetC1(RFmxInstrMXHandle instrumentHandle, string selectorString, double c1)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetC1(instrumentHandle, selectorString, c1);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelSetC2(RFmxInstrMXHandle instrumentHandle, string selectorString, double c2)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetC2(instrumentHandle, selectorString, c2);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelSetC3(RFmxInstrMXHandle instrumentHandle, string selectorString, double c3)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetC3(instrumentHandle, selectorString, c3);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelSetOffsetDelay(RFmxInstrMXHandle instrumentHandle, string selectorString, double offsetDelay)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetOffsetDelay(instrumentHandle, selectorString, offsetDelay);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelSetOffsetLoss(RFmxInstrMXHandle instrumentHandle, string selectorString, double offsetLoss)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetOffsetLoss(instrumentHandle, selectorString, offsetLoss);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelSetOffsetZ0(RFmxInstrMXHandle instrumentHandle, string selectorString, double offsetZ0)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetOffsetZ0(instrumentHandle, selectorString, offsetZ0);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelSetReferenceImpedance(RFmxInstrMXHandle instrumentHandle, string selectorString, double referenceImpedance)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelSetReferenceImpedance(instrumentHandle, selectorString, referenceImpedance);
        }

        /// <summary>
        /// Forwards the value under the parameter name minimumDelay, the same name the native
        /// declaration uses.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementDelayModelSetDelay(RFmxInstrMXHandle instrumentHandle, string selectorString, double minimumDelay)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementDelayModelSetDelay(instrumentHandle, selectorString, minimumDelay);
        }

        /// <summary>
        /// The frequency array and the S11 to S22 arrays are set through separate wrappers. Each
        /// takes its own arraySize, which is forwarded unchanged.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterSetFrequency(RFmxInstrMXHandle instrumentHandle, string selectorString, double[] frequency, Int32 arraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetFrequency(instrumentHandle, selectorString, frequency, arraySize);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterSetSParameterAvailability(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 sParameterAvailability)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetSParameterAvailability(instrumentHandle, selectorString, sParameterAvailability);
        }

        /// <summary>
        /// The array is forwarded as [In] with the caller's arraySize and no length check.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterSetS11(RFmxInstrMXHandle instrumentHandle, string selectorString, ComplexDouble[] s11, Int32 arraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetS11(instrumentHandle, selectorString, s11, arraySize);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterSetS12(RFmxInstrMXHandle instrumentHandle, string selectorString, ComplexDouble[] s12, Int32 arraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetS12(instrumentHandle, selectorString, s12, arraySize);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterSetS21(RFmxInstrMXHandle instrumentHandle, string selectorString, ComplexDouble[] s21, Int32 arraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetS21(instrumentHandle, selectorString, s21, arraySize);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterSetS22(RFmxInstrMXHandle instrumentHandle, string selectorString, ComplexDouble[] s22, Int32 arraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetS22(instrumentHandle, selectorString, s22, arraySize);
        }

        /// <summary>
        /// Reads element S-parameter data from the named file, handled entirely on the native side.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterSetFromFile(RFmxInstrMXHandle instrumentHandle, string selectorString, string fileName)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterSetFromFile(instrumentHandle, selectorString, fileName);
        }

        /// <summary>
        /// The out value is valid only when the returned status shows success. The wrapper does not
        /// check this.
        /// </summary>
        internal static Int32 CalkitManagerCalkitConnectorGetGender(RFmxInstrMXHandle instrumentHandle, string selectorString, out Int32 connectorGender)
        {
            return RFmxVNA_CalkitManagerCalkitConnectorGetGender(instrumentHandle, selectorString, out connectorGender);
        }

        internal static Int32 CalkitManagerCalkitConnectorGetImpedance(RFmxInstrMXHandle instrumentHandle, string selectorString, out double impedance)
        {
            return RFmxVNA_CalkitManagerCalkitConnectorGetImpedance(instrumentHandle, selectorString, out impedance);
        }

        internal static Int32 CalkitManagerCalkitConnectorGetMinimumFrequency(RFmxInstrMXHandle instrumentHandle, string selectorString, out double minimumFrequency)
        {
            return RFmxVNA_CalkitManagerCalkitConnectorGetMinimumFrequency(instrumentHandle, selectorString, out minimumFrequency);
        }

        internal static Int32 CalkitManagerCalkitConnectorGetMaximumFrequency(RFmxInstrMXHandle instrumentHandle, string selectorString, out double maximumFrequency)
        {
            return RFmxVNA_CalkitManagerCalkitConnectorGetMaximumFrequency(instrumentHandle, selectorString, out maximumFrequency);
        }

        /// <summary>
        /// Returns the definition as a raw Int32, the same form the matching setter takes.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementGetSParameterDefinition(RFmxInstrMXHandle instrumentHandle, string selectorString, out Int32 sParameterDefinition)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementGetSParameterDefinition(instrumentHandle, selectorString, out sParameterDefinition);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementGetMinimumFrequency(RFmxInstrMXHandle instrumentHandle, string selectorString, out double minimumFrequency)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementGetMinimumFrequency(instrumentHandle, selectorString, out minimumFrequency);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementGetMaximumFrequency(RFmxInstrMXHandle instrumentHandle, string selectorString, out double maximumFrequency)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementGetMaximumFrequency(instrumentHandle, selectorString, out maximumFrequency);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelGetModelType(RFmxInstrMXHandle instrumentHandle, string selectorString, out Int32 modelType)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetModelType(instrumentHandle, selectorString, out modelType);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelGetSParameterAvailability(RFmxInstrMXHandle instrumentHandle, string selectorString, out Int32 sParameterAvailability)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetSParameterAvailability(instrumentHandle, selectorString, out sParameterAvailability);
        }

        /// <summary>
        /// The coefficient getters mirror the setters one to one: one native call per coefficient.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelGetC0(RFmxInstrMXHandle instrumentHandle, string selectorString, out double c0)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetC0(instrumentHandle, selectorString, out c0);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelGetC1(RFmxInstrMXHandle instrumentHandle, string selectorString, out double c1)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetC1(instrumentHandle, selectorString, out c1);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelGetC2(RFmxInstrMXHandle instrumentHandle, string selectorString, out double c2)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetC2(instrumentHandle, selectorString, out c2);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelGetC3(RFmxInstrMXHandle instrumentHandle, string selectorString, out double c3)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetC3(instrumentHandle, selectorString, out c3);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelGetOffsetDelay(RFmxInstrMXHandle instrumentHandle, string selectorString, out double offsetDelay)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetOffsetDelay(instrumentHandle, selectorString, out offsetDelay);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelGetOffsetLoss(RFmxInstrMXHandle instrumentHandle, string selectorString, out double offsetLoss)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetOffsetLoss(instrumentHandle, selectorString, out offsetLoss);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelGetOffsetZ0(RFmxInstrMXHandle instrumentHandle, string selectorString, out double offsetZ0)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetOffsetZ0(instrumentHandle, selectorString, out offsetZ0);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementReflectModelGetReferenceImpedance(RFmxInstrMXHandle instrumentHandle, string selectorString, out double referenceImpedance)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementReflectModelGetReferenceImpedance(instrumentHandle, selectorString, out referenceImpedance);
        }

        /// <summary>
        /// Reads back the delay under the same minimumDelay parameter name its setter uses.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementDelayModelGetDelay(RFmxInstrMXHandle instrumentHandle, string selectorString, out double minimumDelay)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementDelayModelGetDelay(instrumentHandle, selectorString, out minimumDelay);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterGetSParameterAvailability(RFmxInstrMXHandle instrumentHandle, string selectorString, out Int32 sParameterAvailability)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetSParameterAvailability(instrumentHandle, selectorString, out sParameterAvailability);
        }

        #endregion

        /// <summary>
        /// realData is passed as ref but never replaced. Native code writes into the caller's array
        /// through the [Out] marshalling. arraySize should not exceed realData.Length, because
        /// native code learns the capacity only from arraySize.
        /// </summary>
        internal static Int32 SParamsFetchRealData(RFmxInstrMXHandle instrumentHandle, String selectorString, double timeout, ref float[] realData, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_SParamsFetchRealData(instrumentHandle, selectorString, timeout, realData, arraySize, out actualArraySize);
        }

        /// <summary>
        /// Same buffer contract as SParamsFetchRealData, with ComplexSingle elements.
        /// </summary>
        internal static Int32 SParamsFetchComplexData(RFmxInstrMXHandle instrumentHandle, String selectorString, double timeout, ref ComplexSingle[] complexData, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_SParamsFetchComplexData(instrumentHandle, selectorString, timeout, complexData, arraySize, out actualArraySize);
        }

        /// <summary>
        /// Wave fetches mirror the S-parameter fetches. Only the native entry point differs.
        /// </summary>
        internal static Int32 WavesFetchRealData(RFmxInstrMXHandle instrumentHandle, String selectorString, double timeout, ref float[] realData, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_WavesFetchRealData(instrumentHandle, selectorString, timeout, realData, arraySize, out actualArraySize);
        }

        internal static Int32 WavesFetchComplexData(RFmxInstrMXHandle instrumentHandle, String selectorString, double timeout, ref ComplexSingle[] complexData, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_WavesFetchComplexData(instrumentHandle, selectorString, timeout, complexData, arraySize, out actualArraySize);
        }

        /// <summary>
        /// Pins data with fixed because the native signature takes a ComplexSingle pointer. A null
        /// or empty array becomes a null pointer. x0 and dx come back through out parameters set by
        /// the native call.
        /// </summary>
        internal static unsafe Int32 IQFetchData(RFmxInstrMXHandle instrumentHandle, String selectorString, double timeout, out double x0, out double dx, ref ComplexSingle[] data, Int32 arraySize, out Int32 actualArraySize)
        {
            // The pin lasts only for this block, which covers exactly the native call below.
            fixed (ComplexSingle* dataPtr = data)
            {
                return RFmxVNA_IQFetchData(instrumentHandle, selectorString, timeout, out x0, out dx, dataPtr, arraySize, out actualArraySize);
            }
        }

        /// <summary>
        /// The caller owns and sizes frequencyGrid. actualArraySize reports how many entries the
        /// native side has, which may differ from arraySize.
        /// </summary>
        internal static Int32 CalsetGetFrequencyGrid(RFmxInstrMXHandle instrumentHandle, String selectorString, string calsetName, Int32 errorTermIdentifier, ref double[] frequencyGrid, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_CalsetGetFrequencyGrid(instrumentHandle, selectorString, calsetName, errorTermIdentifier, frequencyGrid, arraySize, out actualArraySize);
        }
        
        /// <summary>
        /// Forwards both port strings and the identifier unchanged. The ComplexSingle results are
        /// written into the caller's errorTerm array.
        /// </summary>
        internal static Int32 CalsetGetErrorTerm(RFmxInstrMXHandle instrumentHandle, string selectorString, string calsetName, Int32 errorTermIdentifier, string measurementPort, string sourcePort, ref ComplexSingle[] errorTerm, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_CalsetGetErrorTerm(instrumentHandle, selectorString, calsetName, errorTermIdentifier, measurementPort, sourcePort, errorTerm, arraySize, out actualArraySize);
        }

        #region Calibration kit related functions

        /// <summary>
        /// Like the other array getters, the caller sizes the buffer, and actualArraySize comes
        /// back for the caller to compare with arraySize.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementGetTypes(RFmxInstrMXHandle instrumentHandle, string selectorString, ref Int32[] calibrationElementTypes, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementGetTypes(instrumentHandle, selectorString, calibrationElementTypes, arraySize, out actualArraySize);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterGetFrequency(RFmxInstrMXHandle instrumentHandle, string selectorString, ref double[] frequency, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetFrequency(instrumentHandle, selectorString, frequency, arraySize, out actualArraySize);
        }

        /// <summary>
        /// S11 to S22 each have their own getter, so reading all four means four native calls with
        /// four buffers.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterGetS11(RFmxInstrMXHandle instrumentHandle, string selectorString, ref ComplexDouble[] s11, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetS11(instrumentHandle, selectorString, s11, arraySize, out actualArraySize);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterGetS12(RFmxInstrMXHandle instrumentHandle, string selectorString, ref ComplexDouble[] s12, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetS12(instrumentHandle, selectorString, s12, arraySize, out actualArraySize);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterGetS21(RFmxInstrMXHandle instrumentHandle, string selectorString, ref ComplexDouble[] s21, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetS21(instrumentHandle, selectorString, s21, arraySize, out actualArraySize);
        }

        internal static Int32 CalkitManagerCalkitCalibrationElementSParameterGetS22(RFmxInstrMXHandle instrumentHandle, string selectorString, ref ComplexDouble[] s22, Int32 arraySize, out Int32 actualArraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSParameterGetS22(instrumentHandle, selectorString, s22, arraySize, out actualArraySize);
        }


        /// <summary>
        /// Resets a single attribute by identifier. Its wrapper adds nothing beyond the
        /// pass-through.
        /// </summary>
        internal static Int32 ResetAttribute(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 attributeIdentifier)
        {
            return RFmxVNA_ResetAttribute(instrumentHandle, selectorString, attributeIdentifier);
        }

        /// <summary>
        /// Two-call read where the size comes from an out parameter rather than the return value.
        /// The first call passes a null buffer and size 0. For example, if actualResultNamesSize
        /// comes back as 24, a StringBuilder(24) is allocated and the second call passes 24.
        /// defaultResultExists is written by both calls, so the second call's value is the one
        /// returned.
        /// </summary>
        internal static Int32 GetAllNamedResultNames(RFmxInstrMXHandle instrumentHandle, string selectorString, out string resultNames, out int defaultResultExists)
        {
            int resultNamesBufferSize = 0;
            Int32 actualResultNamesSize;
            // resultNamesBufferSize is 0 here, which makes this a size-only query.
            Int32 error = RFmxVNA_GetAllNamedResultNames(instrumentHandle, selectorString, null, resultNamesBufferSize, out actualResultNamesSize, out defaultResultExists);
            if (error < 0)
            {
                resultNames = null;
                return error;
            }
            // The capacity comes from the out size of the first call, not from its status.
            System.Text.StringBuilder resultNamesRetNative = new System.Text.StringBuilder(actualResultNamesSize);
            // The second call writes its reported size into resultNamesBufferSize, which is not
            // used afterwards.
            error = RFmxVNA_GetAllNamedResultNames(instrumentHandle, selectorString, resultNamesRetNative, actualResultNamesSize, out resultNamesBufferSize, out defaultResultExists);
            // Assigned even when the second call returns a failure code.
            resultNames = resultNamesRetNative.ToString();
            return error;
        }

        internal static Int32 ConfigureCorrectionPortSubset(RFmxInstrMXHandle instrumentHandle, string selectorString, string portSubset)
        {
            return RFmxVNA_CfgCorrectionPortSubset(instrumentHandle, selectorString, portSubset);
        }

        /// <summary>
        /// The argument order s11, s21, s12, s22 is the same as the native declaration's, so the
        /// two must stay in step. sParameterOrientation is forwarded as a raw int.
        /// </summary>
        internal static Int32 ConfigurevCalFixtureData(RFmxInstrMXHandle instrumentHandle, string selectorString, double[] frequency, ComplexDouble[] s11, ComplexDouble[] s21, ComplexDouble[] s12, ComplexDouble[] s22, int arraySize, int sParameterOrientation)
        {
            return RFmxVNA_CfgvCalFixtureData(instrumentHandle, selectorString, frequency, s11, s21, s12, s22, arraySize, sParameterOrientation);
        }

        /// <summary>
        /// The caller supplies and sizes the StringBuilder. arraySize should match its capacity.
        /// The wrapper allocates nothing and never replaces the builder reference.
        /// </summary>
        internal static Int32 GetAllCalsetNames(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 arraySize, ref System.Text.StringBuilder calsetNames)
        {
            return RFmxVNA_GetAllCalsetNames(instrumentHandle, selectorString, arraySize, calsetNames);
        }

        /// <summary>
        /// The caller chooses the buffer size. If arraySize is 0 or negative, a null builder is
        /// passed and calkitIDs becomes null. If arraySize is 64, a StringBuilder(64) is filled.
        /// The native return value comes back unchanged for the caller to interpret, and calkitIDs
        /// is overwritten in every case.
        /// </summary>
        internal static Int32 CalkitManagerGetCalkitIDs(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 arraySize, ref string calkitIDs)
        {
            System.Text.StringBuilder calkitIDs_native = null;
            // Only a positive size allocates a buffer, so a size-only call sends a null pointer
            // instead of an empty builder.
            if (arraySize > 0)
            {
                calkitIDs_native = new System.Text.StringBuilder(arraySize);
            }
            var error = RFmxVNA_CalkitManagerGetCalkitIDs(instrumentHandle, selectorString, arraySize, calkitIDs_native);
            // Null when no buffer was passed, so callers can tell a size-only call from an empty
            // result.
            calkitIDs = calkitIDs_native != null ? calkitIDs_native.ToString() : null;
            return error;
        }

        /// <summary>
        /// Uses the same return-value-as-length pattern as GetAttributeString. A negative first
        /// result returns at once with a null description. Otherwise a builder of that length
        /// receives the text.
        /// </summary>
        internal static Int32 CalkitManagerCalkitGetDescription(RFmxInstrMXHandle instrumentHandle, string selectorString, out string calkitDescription)
        {
            Int32 error = RFmxVNA_CalkitManagerCalkitGetDescription(instrumentHandle, selectorString, 0, null);
            if (error < 0)
            {
                calkitDescription = null;
                return error;
            }
            System.Text.StringBuilder calkitDescription_native = new System.Text.StringBuilder(error);
            error = RFmxVNA_CalkitManagerCalkitGetDescription(instrumentHandle, selectorString, error, calkitDescription_native);
            calkitDescription = calkitDescription_native.ToString();
            return error;
        }

        /// <summary>
        /// Same two-call pattern as the description getter. The version is read as text, not as a
        /// number.
        /// </summary>
        internal static Int32 CalkitManagerCalkitGetVersion(RFmxInstrMXHandle instrumentHandle, string selectorString, out string calkitVersion)
        {
            Int32 error = RFmxVNA_CalkitManagerCalkitGetVersion(instrumentHandle, selectorString, 0, null);
            if (error < 0)
            {
                calkitVersion = null;
                return error;
            }
            System.Text.StringBuilder calkitVersion_native = new System.Text.StringBuilder(error);
            error = RFmxVNA_CalkitManagerCalkitGetVersion(instrumentHandle, selectorString, error, calkitVersion_native);
            calkitVersion = calkitVersion_native.ToString();
            return error;
        }

        /// <summary>
        /// Two-call read of the connector description, sized from the first call's non-negative
        /// return.
        /// </summary>
        internal static Int32 CalkitManagerCalkitConnectorGetDescription(RFmxInstrMXHandle instrumentHandle, string selectorString, out string description)
        {
            Int32 error = RFmxVNA_CalkitManagerCalkitConnectorGetDescription(instrumentHandle, selectorString, 0, null);
            if (error < 0)
            {
                description = null;
                return error;
            }
            System.Text.StringBuilder description_native = new System.Text.StringBuilder(error);
            error = RFmxVNA_CalkitManagerCalkitConnectorGetDescription(instrumentHandle, selectorString, error, description_native);
            description = description_native.ToString();
            return error;
        }

        /// <summary>
        /// The connector type comes back as text, even though gender, the other connector property,
        /// is an Int32.
        /// </summary>
        internal static Int32 CalkitManagerCalkitConnectorGetType(RFmxInstrMXHandle instrumentHandle, string selectorString, out string connectorType)
        {
            Int32 error = RFmxVNA_CalkitManagerCalkitConnectorGetType(instrumentHandle, selectorString, 0, null);
            if (error < 0)
            {
                connectorType = null;
                return error;
            }
            System.Text.StringBuilder connectorType_native = new System.Text.StringBuilder(error);
            error = RFmxVNA_CalkitManagerCalkitConnectorGetType(instrumentHandle, selectorString, error, connectorType_native);
            connectorType = connectorType_native.ToString();
            return error;
        }

        /// <summary>
        /// Same two-call pattern, for the calibration element description.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementGetDescription(RFmxInstrMXHandle instrumentHandle, string selectorString, out string description)
        {
            Int32 error = RFmxVNA_CalkitManagerCalkitCalibrationElementGetDescription(instrumentHandle, selectorString, 0, null);
            if (error < 0)
            {
                description = null;
                return error;
            }
            System.Text.StringBuilder description_native = new System.Text.StringBuilder(error);
            error = RFmxVNA_CalkitManagerCalkitCalibrationElementGetDescription(instrumentHandle, selectorString, error, description_native);
            description = description_native.ToString();
            return error;
        }

        /// <summary>
        /// The caller picks the buffer size, as in CalkitManagerGetCalkitIDs. A non-positive
        /// arraySize passes null and yields a null connectorIDs.
        /// </summary>
        internal static Int32 CalkitManagerCalkitGetConnectorIDs(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 arraySize, ref string connectorIDs)
        {
            System.Text.StringBuilder connectorIDs_native = null;
            if (arraySize > 0)
            {
                connectorIDs_native = new System.Text.StringBuilder(arraySize);
            }
            var error = RFmxVNA_CalkitManagerCalkitGetConnectorIDs(instrumentHandle, selectorString, arraySize, connectorIDs_native);
            connectorIDs = connectorIDs_native != null ? connectorIDs_native.ToString() : null;
            return error;
        }

        /// <summary>
        /// Same caller-sized pattern for calibration element IDs: a null builder when arraySize is
        /// not positive, and the native status returned unchanged.
        /// </summary>
        internal static Int32 CalkitManagerCalkitGetCalibrationElementIDs(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 arraySize, ref string calibrationElementIDs)
        {
            System.Text.StringBuilder calibrationElementIDs_native = null;
            if (arraySize > 0)
            {
                calibrationElementIDs_native = new System.Text.StringBuilder(arraySize);
            }
            var error = RFmxVNA_CalkitManagerCalkitGetCalibrationElementIDs(instrumentHandle, selectorString, arraySize, calibrationElementIDs_native);
            calibrationElementIDs = calibrationElementIDs_native != null ? calibrationElementIDs_native.ToString() : null;
            return error;
        }

        /// <summary>
        /// Caller-sized read of the port connector IDs. The result is null when arraySize is not
        /// positive.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementGetPortConnectors(RFmxInstrMXHandle instrumentHandle, string selectorString, Int32 arraySize, ref string connectorIDs)
        {
            System.Text.StringBuilder connectorIDs_native = null;
            if (arraySize > 0)
            {
                connectorIDs_native = new System.Text.StringBuilder(arraySize);
            }
            var error = RFmxVNA_CalkitManagerCalkitCalibrationElementGetPortConnectors(instrumentHandle, selectorString, arraySize, connectorIDs_native);
            connectorIDs = connectorIDs_native != null ? connectorIDs_native.ToString() : null;
            return error;
        }

        /// <summary>
        /// The counterpart of the port connector getter: one LPStr string plus the caller's
        /// arraySize, forwarded unchanged.
        /// </summary>
        internal static Int32 CalkitManagerCalkitCalibrationElementSetPortConnectors(RFmxInstrMXHandle instrumentHandle, string selectorString, string connectorIDs, int arraySize)
        {
            return RFmxVNA_CalkitManagerCalkitCalibrationElementSetPortConnectors(instrumentHandle, selectorString, connectorIDs, arraySize);
        }

        #endregion

        #endregion

        #endregion
    }
}
