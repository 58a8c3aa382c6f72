using System;
using System.Linq;
using System.Security;
using System.Text;

namespace NationalInstruments.RFmx.VnaMX.Internal
{
    /// <summary>
    /// This class provides the methods to apply some common parameter checks on the input parameters provided by the user.
    /// </summary>
    [SecurityCritical]
    internal static class RFmxVnaMXParameterCheck
    {
        /// <summary>
        /// Checks if the user provided parameter is null. If yes, it throws an exception.
        /// </summary>
        /// <param name="parameter">User provided input parameter.</param>
        /// <param name="parameterName">Parameter name.</param>
        /// <exception cref="ArgumentNullException">If user provided parameter is null.</exception>
        internal static void ValidateNotNull<T>(T parameter, string parameterName)
            where T : class
        {
            // Reference comparison on a class-constrained generic, so no user-defined equality
            // operator of T is involved.
            if (parameter == null)
            {
                throw RFmxVnaMXExceptionBuilder.NullValue(parameterName);
            }
        }

        /// <summary>
        /// Checks if the signal name provided by the user is empty or not.
        /// </summary>
        internal static void ValidateSignalNotEmpty(String value, String parameterName)
        {
            // No null check here, so a null value throws NullReferenceException; callers must
            // validate null first.
            if (value.Length == 0)
            {
                throw RFmxVnaMXExceptionBuilder.EmptySignal(parameterName);
            }
        }

        /// <summary>
        /// Checks if the userProvided selector string is valid.
        /// If it is valid then it updates the property selector string with signal name.
        /// If it is invalid then it throws an exception.
        /// </summary>
        /// <param name="selectorString">Selector string</param>
        /// <param name="signalName">Signal name</param>
        /// <returns>Updated  property selector string</returns>
        internal static string ValidateAndUpdateSelectorString(string selectorString, string signalName)
        {
            ValidateNotNull(selectorString, "selectorString");
            // A selector that already carries the signal prefix anywhere is rejected, because the
            // signal part is always prepended below and would otherwise appear twice. The match
            // ignores case.
            if (selectorString.Contains(RFmxVnaMXBuildStringUtility.SignalStringPrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw RFmxVnaMXExceptionBuilder.InvalidSelectorStringException("selectorString");
            }

            // The returned string always begins with this signal's qualifier, so property access
            // stays scoped to this signal.
            return RFmxVnaMXBuildStringUtility.PrependSignalString(signalName, selectorString);
        }

        /// <summary>
        /// Checks if all the array parameters passed have the same size.
        /// If yes returns the common size of the array parameters.
        /// Zero-length arrays and null parameters are ignored.
        /// </summary>
        /// <param name="arrayParameterNames">Array parameter names matching array parameter ordering</param>
        /// <param name="arrayParameters">Array parameters</param>
        /// <returns>Common size of the array parameters.</returns>
        internal static int ValidateArrayParameterSizesAreEqual(String[] arrayParameterNames, params Array[] arrayParameters)
        {
            // Stays 0 when every array is null or empty, so callers get zero as the common size in
            // that case.
            int length = 0;
            // -1 marks that no non-empty array has been seen yet; the first one sets the size the
            // rest must match.
            int arrayLength = -1;

            foreach (Array arrayParameter in arrayParameters)
            {
                // Null and zero-length arrays are skipped, so they never cause a mismatch, e.g.
                // lengths {5, 0, null, 5} give 5.
                if (arrayParameter != null && arrayParameter.Length != 0)
                {
                    if (arrayLength == -1)
                    {
                        arrayLength = arrayParameter.Length;
                        length = arrayLength;
                    }
                    else if (arrayParameter.Length != arrayLength)
                    {
                        // The message lists every non-null parameter, including empty ones that
                        // took no part in the mismatch.
                        throw RFmxVnaMXExceptionBuilder.ArraySizeMismatch(GetNonNullArrayParameterNames(arrayParameterNames, arrayParameters));
                    }
                }
            }
            return length;
        }

        /// <summary>
        /// Builds a comma-separated list of the names whose arrays are non-null, e.g. "a,b". The
        /// names array must be at least as long as the parameter array.
        /// </summary>
        private static String GetNonNullArrayParameterNames(String[] arrayParameterNames, Array[] arrayParameters)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < arrayParameters.Length; i++)
            {
                if (arrayParameters[i] != null)
                {
                    sb.AppendFormat("{0}{1}", arrayParameterNames[i], ",");
                }
            }

            // Drops the trailing comma left by the loop; with no names the result is an empty
            // string.
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Checks if the string contains the specified substring.
        /// </summary>
        /// <param name="source">Source string</param>
        /// <param name="toCheck">Substring to check</param>
        /// <param name="comp">String comparison type</param>
        /// <returns>True if the substring is found.</returns>
        internal static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            // Case-sensitivity follows comp, unlike the framework's Contains, which is ordinal
            // only.
            return source.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>
        /// Checks if the signal name provided by the user is actually a signal string.
        /// If yes then it extracts the signal name from the signal string.
        /// </summary>
        /// <param name="signalName">Signal Name or Signal String</param>
        /// <param name="parameterName">Parameter name</param>
        /// <returns>Extracted signal name.</returns>
        internal static string ValidateAndRemoveSignalQualifier(string signalName, string parameterName)
        {
            ValidateNotNull(signalName, parameterName);

            // The prefix match ignores case; a name without the prefix is returned unchanged.
            if (!signalName.StartsWith(RFmxVnaMXBuildStringUtility.SignalStringPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return signalName;
            }

            // Only the prefix is stripped, so a value that equals the prefix alone gives an empty
            // name.
            return signalName.Substring(RFmxVnaMXBuildStringUtility.SignalStringPrefix.Length);
        }

    }
}
