/*
 * Builds slash-separated selector strings that address signals, results, ports, segments,
 * S-parameters, waves, calibration steps, calibration kits, connectors and calibration elements.
 * Each builder takes an existing selector, which may be empty, and appends one
 * prefix-plus-identifier token after a "/" separator, or returns the token alone when the selector
 * is empty. String identifiers that already start with their prefix (compared ignoring case) are
 * used as given, so the prefix is never doubled. The numeric builders share AppendNumber, where -1
 * selects all instances. Calls can be chained, each passing the previous result in as the
 * selector.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.RFmx.VnaMX.Internal
{
    internal static class RFmxVnaMXBuildStringUtility
    {
        /// <summary>
        /// Signal and result prefixes end in "::" so the name follows directly, e.g. "signal::"
        /// plus "sig1" gives "signal::sig1".
        /// </summary>
        static string SignalNamePrefix = "signal::";
        static string ResultNamePrefix = "result::";
        /// <summary>
        /// Written in place of the number when AppendNumber receives -1, e.g. "segment::all".
        /// </summary>
        private const string AllNumberString = "::all";
        private const string PortStringPrefix = "port::";
        /// <summary>
        /// Numeric prefixes carry no "::"; AppendNumber writes the number right after them, so
        /// segment 3 becomes "segment3" while -1 becomes "segment::all".
        /// </summary>
        private const string SegmentNumberPrefix = "segment";
        private const string SParameterNumberPrefix = "sparam";
        private const string WaveNumberPrefix = "wave";
        private const string CalstepNumberPrefix = "calstep";
        private const string CalkitStringPrefix = "ckit::";
        private const string ConnectorStringPrefix = "conn::";
        private const string CalibrationElementStringPrefix = "calel::";

        /// <summary>
        /// Gives callers read-only access to the signal prefix so they can build or recognise
        /// signal selectors with the same text.
        /// </summary>
        internal static string SignalStringPrefix
        {
            get
            {
                return SignalNamePrefix;
            }
        }

        /// <summary>
        /// Both present gives e.g. "signal::sig1/port::1"; only a signal name gives "signal::sig1";
        /// an empty or null signal name returns the selector unchanged, and an empty string if the
        /// selector is null too. Unlike BuildResultString, the signal name is not checked for an
        /// existing prefix.
        /// </summary>
        internal static string PrependSignalString(string signalName, string selectorString)
        {
            StringBuilder selectorStringBldr = new StringBuilder();
            if (!string.IsNullOrEmpty(signalName) && !string.IsNullOrEmpty(selectorString))
            {
                selectorStringBldr.AppendFormat("{0}{1}/{2}", SignalNamePrefix, signalName, selectorString);
            }
            else if (!string.IsNullOrEmpty(signalName))
            {
                selectorStringBldr.AppendFormat("{0}{1}", SignalNamePrefix, signalName);
            }
            else
            {
                selectorStringBldr.Append(selectorString);
            }

            return selectorStringBldr.ToString();
        }

        /// <summary>
        /// A null or empty name yields an empty string rather than a bare prefix; "r1" becomes
        /// "result::r1", while "RESULT::r1" is kept as given because the prefix check ignores case.
        /// </summary>
        internal static string BuildResultString(string resultName)
        {
            StringBuilder stringBldr = new StringBuilder();

            if (!string.IsNullOrEmpty(resultName))
            {
                if (resultName.StartsWith(ResultNamePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    stringBldr.Append(resultName);
                }
                else
                {
                    stringBldr.AppendFormat("{0}{1}", ResultNamePrefix, resultName);
                }
            }

            return stringBldr.ToString();
        }

        /// <summary>
        /// With an empty selector the port token stands alone: ("", "1") gives "port::1"; otherwise
        /// it is joined with "/": ("signal::s", "port::1") gives "signal::s/port::1". The prefix
        /// check keeps an already prefixed port from becoming "port::port::1".
        /// </summary>
        internal static string BuildPortString(string selectorString, string portString)
        {
            StringBuilder stringBldr = new StringBuilder();

            if (string.IsNullOrEmpty(selectorString))
            {
                if (portString.StartsWith(PortStringPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    stringBldr.Append(portString);
                }
                else
                {
                    stringBldr.AppendFormat("{0}{1}", PortStringPrefix, portString);
                }
            }
            else
            {
                if (portString.StartsWith(PortStringPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    stringBldr.AppendFormat("{0}/{1}", selectorString, portString);
                }
                else
                {
                    stringBldr.AppendFormat("{0}/{1}{2}", selectorString, PortStringPrefix, portString);
                }
            }

            return stringBldr.ToString();
        }

        /// <summary>
        /// For example ("", 2) gives "segment2" and ("signal::s", -1) gives
        /// "signal::s/segment::all".
        /// </summary>
        internal static string BuildSegmentString(string selectorString, int segmentNumber)
        {
            return AppendNumber(SegmentNumberPrefix, segmentNumber, selectorString);
        }

        internal static string BuildSParameterString(string selectorString, int sParameterNumber)
        {
            return AppendNumber(SParameterNumberPrefix, sParameterNumber, selectorString);
        }

        internal static string BuildWaveString(string selectorString, int waveNumber)
        {
            return AppendNumber(WaveNumberPrefix, waveNumber, selectorString);
        }

        internal static string BuildCalstepString(string selectorString, int calstepNumber)
        {
            return AppendNumber(CalstepNumberPrefix, calstepNumber, selectorString);
        }

        /// <summary>
        /// Follows the same four cases as BuildPortString with the "ckit::" prefix, e.g.
        /// ("signal::s", "k1") gives "signal::s/ckit::k1".
        /// </summary>
        internal static string BuildCalkitString(string selectorString, string calkitIDString)
        {
            StringBuilder stringBldr = new StringBuilder();

            if (string.IsNullOrEmpty(selectorString))
            {
                if (calkitIDString.StartsWith(CalkitStringPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    stringBldr.Append(calkitIDString);
                }
                else
                {
                    stringBldr.AppendFormat("{0}{1}", CalkitStringPrefix, calkitIDString);
                }
            }
            else
            {
                if (calkitIDString.StartsWith(CalkitStringPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    stringBldr.AppendFormat("{0}/{1}", selectorString, calkitIDString);
                }
                else
                {
                    stringBldr.AppendFormat("{0}/{1}{2}", selectorString, CalkitStringPrefix, calkitIDString);
                }
            }

            return stringBldr.ToString();
        }

        /// <summary>
        /// Same four cases as BuildPortString with "conn::", e.g. ("", "c1") gives "conn::c1".
        /// </summary>
        internal static string BuildConnectorString(string selectorString, string connectorIDString)
        {
            StringBuilder stringBldr = new StringBuilder();

            if (string.IsNullOrEmpty(selectorString))
            {
                if (connectorIDString.StartsWith(ConnectorStringPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    stringBldr.Append(connectorIDString);
                }
                else
                {
                    stringBldr.AppendFormat("{0}{1}", ConnectorStringPrefix, connectorIDString);
                }
            }
            else
            {
                if (connectorIDString.StartsWith(ConnectorStringPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    stringBldr.AppendFormat("{0}/{1}", selectorString, connectorIDString);
                }
                else
                {
                    stringBldr.AppendFormat("{0}/{1}{2}", selectorString, ConnectorStringPrefix, connectorIDString);
                }
            }

            return stringBldr.ToString();
        }

        /// <summary>
        /// Same four cases as BuildPortString with "calel::", e.g. ("", "calel::e1") is returned as
        /// given.
        /// </summary>
        internal static string BuildCalibrationElementString(string selectorString, string calibrationElementIDString)
        {
            StringBuilder stringBldr = new StringBuilder();

            if (string.IsNullOrEmpty(selectorString))
            {
                if (calibrationElementIDString.StartsWith(CalibrationElementStringPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    stringBldr.Append(calibrationElementIDString);
                }
                else
                {
                    stringBldr.AppendFormat("{0}{1}", CalibrationElementStringPrefix, calibrationElementIDString);
                }
            }
            else
            {
                if (calibrationElementIDString.StartsWith(CalibrationElementStringPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    stringBldr.AppendFormat("{0}/{1}", selectorString, calibrationElementIDString);
                }
                else
                {
                    stringBldr.AppendFormat("{0}/{1}{2}", selectorString, CalibrationElementStringPrefix, calibrationElementIDString);
                }
            }

            return stringBldr.ToString();
        }

        /// <summary>
        /// Shared by the segment, S-parameter, wave and calibration-step builders; the prefix is
        /// glued to the number with no separator of its own.
        /// </summary>
        private static string AppendNumber(string prefix, Int32 number, string selector)
        {
            StringBuilder stringBldr = new StringBuilder();
            string numberString;

            // Only -1 maps to "::all"; any other negative number is written as digits, so -2 gives
            // "segment-2".
            if (number == -1)
            {
                numberString = AllNumberString;
            }
            else
            {
                // Formatting with the invariant culture keeps the digits and any minus sign
                // independent of the current culture.
                numberString = number.ToString(CultureInfo.InvariantCulture);
            }

            // An empty or null selector yields the token alone; otherwise the token follows a "/",
            // e.g. ("signal::s", "wave", 0) gives "signal::s/wave0".
            if (String.IsNullOrEmpty(selector))
            {
                stringBldr.AppendFormat("{0}{1}", prefix, numberString);
            }
            else
            {
                stringBldr.AppendFormat("{0}/{1}{2}", selector, prefix, numberString);
            }
            return stringBldr.ToString();
        }
    }
}
