/*
 * Creates exceptions whose messages come from the assembly's embedded resource table, returning
 * them so the caller does the throwing. Every message passes through GetCompleteErrorDescription,
 * which puts the localized "xExceptionMessagePrefix" text and ": " in front of the description.
 * Some methods pair a fixed resource message with a parameter name, while others take the
 * description text from the caller.
 */
using System;
using System.Globalization;
using System.Resources;
using NationalInstruments.RFmx.InstrMX;
using System.Text;
using NationalInstruments.Restricted;

namespace NationalInstruments.RFmx.VnaMX.Internal
{
    class RFmxVnaMXExceptionBuilder : ExceptionBuilderBase
    {
        /// <summary>
        /// Looks up strings by name in the embedded resources for the current UI culture.
        /// </summary>
        static internal readonly ResourceManager ResourceManager = new ResourceManager("NationalInstruments.RFmx.VnaMX.Internal.Resource", System.Reflection.Assembly.GetExecutingAssembly());

        // Restrict any instances of this class from being created.
        RFmxVnaMXExceptionBuilder()
        {
        }

        /// <summary>
        /// ResourceManager.GetString returns null when no resource has the given name.
        /// </summary>
        static internal string GetResourceString(string resourceStringName)
        {
            return ResourceManager.GetString(resourceStringName);
        }

        /// <summary>
        /// If the prefix resource reads "P" and the description is "d", the result is "P: d";
        /// formatting uses the current culture.
        /// </summary>
        static string GetCompleteErrorDescription(string errorDescription)
        {
            return String.Format(CultureInfo.CurrentCulture, "{0}: {1}", GetResourceString("xExceptionMessagePrefix"), errorDescription);
        }

        internal static Exception DisposedObject(string objectName)
        {
            return new ObjectDisposedException(objectName, GetCompleteErrorDescription(GetResourceString("xObjectDisposed")));
        }

        internal static Exception NullValue(string paramName)
        {
            return new ArgumentNullException(paramName, GetCompleteErrorDescription(GetResourceString("xArgumentNull")));
        }

        /// <summary>
        /// The (message, innerException) overload makes the description the message with no
        /// parameter name; the null inner exception only selects that overload.
        /// </summary>
        internal static Exception NullException(string description)
        {
            return new ArgumentNullException(GetCompleteErrorDescription(description), innerException: null);
        }

        /// <summary>
        /// Same overload choice as NullException, so the description is the whole message and no
        /// parameter name is attached.
        /// </summary>
        internal static Exception OutOfRangeArgument(string description)
        {
            return new ArgumentOutOfRangeException(GetCompleteErrorDescription(description), innerException: null);
        }

        internal static Exception ArgumentInvalid(string paramName)
        {
            return new ArgumentException(GetCompleteErrorDescription(GetResourceString("xInvalidArgument")), paramName);
        }

        internal static Exception ArgumentException(string description)
        {
            return new ArgumentException(GetCompleteErrorDescription(description));
        }

        internal static Exception RFmxException(string description)
        {
            return new RFmxException(GetCompleteErrorDescription(description));
        }

        internal static Exception NotSupportedException(string description)
        {
            return new NotSupportedException(GetCompleteErrorDescription(description));
        }
        
        internal static Exception OutOfMemoryException(string description)
        {
            return new OutOfMemoryException(GetCompleteErrorDescription(description));
        }

        /// <summary>
        /// Parameter names are appended after the full description, giving "prefix: mismatch text:
        /// names".
        /// </summary>
        internal static Exception ArraySizeMismatch(string parameterNames)
        {
            return new ArgumentException(String.Format(CultureInfo.CurrentCulture,"{0}: {1}", GetCompleteErrorDescription(GetResourceString("xArraySizeMismatch")), parameterNames)); 
        }

        /// <summary>
        /// The parameter name goes into the ArgumentException's ParamName, separate from the
        /// resource message.
        /// </summary>
        internal static Exception InvalidSelectorStringException(string paramName)
        {
            return new ArgumentException(GetCompleteErrorDescription(GetResourceString("xInvalidSelectorString")), paramName);
        }

        internal static Exception EmptySignal(string paramName)
        {
            return new ArgumentException(GetCompleteErrorDescription(GetResourceString("xEmptySignalName")), paramName);
        }
    }
}
