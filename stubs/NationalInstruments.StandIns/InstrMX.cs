// Stand-in for the instrument-session assembly the library references. It opens sessions on the
// native stand-in (niRFmxVNA.dll), shares one native session per resource name and keeps the
// signal configurations registered on it. Only the members the library, its tests and its example
// call.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NationalInstruments.RFmx.InstrMX.Internal;

namespace NationalInstruments.RFmx.InstrMX
{
    /// <summary>A signal configuration registered on an instrument session.</summary>
    public interface ISignalConfiguration : IDisposable
    {
        string SignalConfigurationName { get; }

        Type SignalConfigurationType { get; }
    }

    /// <summary>An error reported by the driver.</summary>
    public class RFmxException : Exception
    {
        public RFmxException(string message)
            : base(message)
        {
        }
    }

    /// <summary>An instrument session. Sessions opened on the same resource name share one native session.</summary>
    public sealed class RFmxInstrMX
    {
        static readonly Dictionary<string, Resource> OpenResources = new Dictionary<string, Resource>(StringComparer.OrdinalIgnoreCase);

        readonly string _resourceName;
        readonly Resource _resource;
        readonly RFmxInstrMXHandle _handle;

        public RFmxInstrMX(string resourceName, string optionString)
        {
            _resourceName = resourceName ?? throw new ArgumentNullException(nameof(resourceName));
            lock (OpenResources)
            {
                if (!OpenResources.TryGetValue(resourceName, out _resource))
                {
                    RFmxInstrMXImpl.ThrowIfError(RFmxInstrMXNativeImpl.StandInInstr_Open(resourceName, optionString, out IntPtr handle));
                    _resource = new Resource(handle);
                    OpenResources[resourceName] = _resource;
                }
            }
            _handle = new RFmxInstrMXHandle(_resource.Handle);
            Impl = new RFmxInstrMXImpl(_handle);
        }

        internal RFmxInstrMXImpl Impl { get; }

        internal object SignalLock => _resource.Signals;

        internal RFmxInstrMXHandle DangerousGetSafeHandle()
        {
            return _handle;
        }

        internal ISignalConfiguration FindSignal(Type signalType, string signalName)
        {
            return _resource.Signals.Find(s => s.SignalConfigurationType == signalType
                && string.Equals(s.SignalConfigurationName, signalName, StringComparison.OrdinalIgnoreCase));
        }

        internal void AddSignal(ISignalConfiguration signal)
        {
            _resource.Signals.Add(signal);
        }

        internal void RemoveSignal(ISignalConfiguration signal)
        {
            _resource.Signals.Remove(signal);
        }

        /// <summary>Forgets this resource name, so that the next session opened on it gets a new native session.</summary>
        internal void RemoveCurrentResourceFromMap()
        {
            lock (OpenResources)
            {
                if (OpenResources.TryGetValue(_resourceName, out Resource resource) && resource == _resource)
                {
                    OpenResources.Remove(_resourceName);
                }
            }
        }

        /// <summary>Closes the native session; every session sharing it is closed with it.</summary>
        public void Close()
        {
            RemoveCurrentResourceFromMap();
            RFmxInstrMXNativeImpl.StandInInstr_Close(_handle);
        }

        sealed class Resource
        {
            internal Resource(IntPtr handle)
            {
                Handle = handle;
            }

            internal IntPtr Handle { get; }

            internal List<ISignalConfiguration> Signals { get; } = new List<ISignalConfiguration>();
        }
    }
}

namespace NationalInstruments.RFmx.InstrMX.Internal
{
    /// <summary>The native session handle. The session is closed by RFmxInstrMX.Close, not by this handle.</summary>
    public sealed class RFmxInstrMXHandle : SafeHandle
    {
        internal RFmxInstrMXHandle(IntPtr handle)
            : base(IntPtr.Zero, false)
        {
            SetHandle(handle);
        }

        public override bool IsInvalid => handle == IntPtr.Zero;

        protected override bool ReleaseHandle()
        {
            return true;
        }
    }

    /// <summary>Instrument-level calls on a native session.</summary>
    internal sealed class RFmxInstrMXImpl
    {
        /// <summary>The code the native stand-in gives for an unknown or closed session handle.</summary>
        const int InvalidHandleErrorCode = -200001;

        readonly RFmxInstrMXHandle _handle;

        internal RFmxInstrMXImpl(RFmxInstrMXHandle handle)
        {
            _handle = handle;
        }

        internal int CheckIfSignalExists(string signalName, out bool signalConfigurationExists, out int mode)
        {
            int status = RFmxInstrMXNativeImpl.StandInInstr_CheckIfSignalExists(_handle, signalName, out int exists, out mode);
            signalConfigurationExists = exists != 0;
            return status;
        }

        internal int CreateDefaultSignalConfiguration(string signalName, int personalityId)
        {
            return RFmxInstrMXNativeImpl.StandInInstr_CreateDefaultSignalConfiguration(_handle, signalName, personalityId);
        }

        internal static bool IsErrorCodeForInvalidHandle(int errorCode)
        {
            return errorCode == InvalidHandleErrorCode;
        }

        internal static void ThrowIfError(int status)
        {
            if (status < 0)
            {
                throw new RFmxException("The instrument session could not be opened. Error code: " + status);
            }
        }
    }

    /// <summary>The instrument-level entry points of the native stand-in.</summary>
    internal static class RFmxInstrMXNativeImpl
    {
        const string NativeDllName = "niRFmxVNA.dll";

        /// <summary>A handle that names no session; the driver reads the process-wide error through it.</summary>
        internal static readonly RFmxInstrMXHandle NullInstrumentHandle = new RFmxInstrMXHandle(IntPtr.Zero);

        [DllImport(NativeDllName)]
        internal static extern int StandInInstr_Open([MarshalAs(UnmanagedType.LPStr)] string resourceName, [MarshalAs(UnmanagedType.LPStr)] string optionString, out IntPtr handle);

        [DllImport(NativeDllName)]
        internal static extern int StandInInstr_Close(RFmxInstrMXHandle handle);

        [DllImport(NativeDllName)]
        internal static extern int StandInInstr_CheckIfSignalExists(RFmxInstrMXHandle handle, [MarshalAs(UnmanagedType.LPStr)] string signalName, out int exists, out int mode);

        [DllImport(NativeDllName)]
        internal static extern int StandInInstr_CreateDefaultSignalConfiguration(RFmxInstrMXHandle handle, [MarshalAs(UnmanagedType.LPStr)] string signalName, int personalityId);
    }
}
