using NationalInstruments.RFmx.InstrMX;
using System;

namespace NationalInstruments.RFmx.VnaMX.Internal
{
    /// <summary>
    /// This class provides the methods that configure/retrieve RFmxVnaMX  custom signals.
    /// </summary>
    internal static class RFmxVnaMXSignalConfiguration
    {
        /// <summary>
        /// Returns the default RFmxVnaMX signal.
        /// This method creates an RFmxVnaMX signal instance for the default signal name only if it doesn't exist.
        /// </summary>
        /// <param name="instrSession"> Instrument session.</param>
        /// <returns>RFmxVnaMX signal with the default signal name </returns>
        internal static RFmxVnaMX GetVnaSignalConfiguration(RFmxInstrMX instrSession)
        {
            // Passes false for cloning; a new default signal is created only when none is
            // registered.
            return Init(instrSession, RFmxVnaMX.DefaultSignalName, false);
        }

        /// <summary>
        /// Returns an RFmxVnaMX signal with the specified signal name.
        /// This method creates an RFmxVnaMX signal instance for the specified signal name only if it doesn't exist.
        /// </summary>
        /// <param name="instrSession">Instrument session.</param>
        /// <param name="signalName">Signal name</param>
        /// <returns>RFmxVnaMX signal with the specified signal name </returns>
        internal static RFmxVnaMX GetVnaSignalConfiguration(RFmxInstrMX instrSession, string signalName)
        {
            return GetVnaSignalConfiguration(instrSession, signalName, false);
        }

        /// <summary>
        /// Returns an RFmxVnaMX signal with the specified signal name.
        /// This method creates an RFmxVnaMX signal instance for the specified signal name only if it doesn't exist.
        /// </summary>
        /// <param name="instrSession">Instrument session.</param>
        /// <param name="signalName">Signal name</param>
        /// <param name="cloning">Whether the signal is initialized during a clone operation</param>
        /// <returns>RFmxVnaMX signal with the specified signal name </returns>
        internal static RFmxVnaMX GetVnaSignalConfiguration(RFmxInstrMX instrSession, string signalName, bool cloning)
        {
            return Init(instrSession, signalName, cloning);
        }

        /// <summary>
        /// This method initializes an RFmxVnaMX signal with the specified signal name.
        /// </summary>
        /// <param name="instrSession">Instrument session</param>
        /// <param name="signalName">Signal name</param>
        /// <param name="forCloning">Whether the signal is initialized during a clone operation</param>
        /// <returns>RFmxVnaMX signal with the specified signal name</returns>
        private static RFmxVnaMX Init(RFmxInstrMX instrSession, string signalName, bool forCloning)
        {
            // Find, create and register must run under one lock, or two threads could each add a
            // signal of the same name.
            lock (instrSession.SignalLock)
            {
                // The user-visible default name maps to the internal default name, so both
                // spellings resolve to the same registered signal.
                if (signalName.Equals(RFmxVnaMX.DefaultSignalNameUserVisible, StringComparison.OrdinalIgnoreCase))
                {
                    signalName = RFmxVnaMX.DefaultSignalName;
                }
                RFmxVnaMX signalConfiguration;
                // get the instrument signal configuration, if it already exists
                ISignalConfiguration signal = instrSession.FindSignal(typeof(RFmxVnaMX), signalName);
                // Only on a miss is a new object built and registered; later calls return that
                // same instance.
                if (signal == null)
                {
                    signalConfiguration = new RFmxVnaMX(instrSession, signalName, forCloning);
                    instrSession.AddSignal(signalConfiguration);
                }
                else
                {
                    // The found signal keeps its existing object, and the cloning flag is not
                    // applied to it.
                    signalConfiguration = signal as RFmxVnaMX;

                    // recreate the signal if it no longer exists
                    if(!signalConfiguration.Impl.CheckIfCurrentSignalExists())
                    {
                        // check if it is the default signal
                        if (signalConfiguration.SignalConfigurationName.Equals(RFmxVnaMX.DefaultSignalName, StringComparison.OrdinalIgnoreCase))
                        {
                            // (int)log2(4096) + 1 = 12 + 1 = 13 historical traces.
                            var numberOfHistoricalTraces = (int)Math.Log(4096, 2) + 1;
                            // The default signal is recreated through the instrument session under
                            // the user-visible name, not through the signal's own Impl.
                            instrSession.Impl.CreateDefaultSignalConfiguration(RFmxVnaMX.DefaultSignalNameUserVisible, numberOfHistoricalTraces);
                        }
                        else
                        {
                            // Create RFmxVnaMX signal configuration here
                            signalConfiguration.Impl.CreateSignalConfiguration(signalName);
                        }
                    }
                }
                // Returned while still holding the lock, so callers see a signal that is
                // registered.
                return signalConfiguration;
            }
        }

        /// <summary>
        /// Removal takes the same lock as Init, so it cannot interleave with a find-or-create.
        /// </summary>
        internal static void RemoveSignalConfiguration(RFmxInstrMX instrSession, RFmxVnaMX signalConfiguration)
        {
            lock (instrSession.SignalLock)
            {
                instrSession.RemoveSignal(signalConfiguration);
            }
        }
    }
}
