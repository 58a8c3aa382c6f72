// Stand-in for the common-types assembly the library references: complex numbers, precision
// timing and the complex waveform that the I/Q fetch fills. Only the members the library, its
// tests and its example call.
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments
{
    /// <summary>A complex number of two doubles, real then imaginary, as the driver lays it out.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public readonly struct ComplexDouble
    {
        public ComplexDouble(double real, double imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public double Real { get; }

        public double Imaginary { get; }
    }

    /// <summary>A complex number of two floats, real then imaginary, as the driver lays it out.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public readonly struct ComplexSingle
    {
        public ComplexSingle(float real, float imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public float Real { get; }

        public float Imaginary { get; }
    }

    /// <summary>A time span in seconds.</summary>
    public readonly struct PrecisionTimeSpan
    {
        public PrecisionTimeSpan(double seconds)
        {
            TotalSeconds = seconds;
        }

        public double TotalSeconds { get; }
    }

    /// <summary>Regular sample timing of a waveform.</summary>
    public sealed class PrecisionWaveformTiming
    {
        PrecisionWaveformTiming(PrecisionTimeSpan sampleInterval, PrecisionTimeSpan timeOffset)
        {
            SampleInterval = sampleInterval;
            TimeOffset = timeOffset;
        }

        public PrecisionTimeSpan SampleInterval { get; }

        public PrecisionTimeSpan TimeOffset { get; }

        public static PrecisionWaveformTiming CreateWithRegularInterval(PrecisionTimeSpan sampleInterval, PrecisionTimeSpan timeOffset)
        {
            return new PrecisionWaveformTiming(sampleInterval, timeOffset);
        }
    }

    /// <summary>
    /// Complex samples with their timing. Through IServiceProvider it hands out the service that
    /// lets a producer fill its buffer in place.
    /// </summary>
    public sealed class ComplexWaveform<T> : IServiceProvider where T : struct
    {
        T[] _samples;

        public ComplexWaveform(int sampleCount)
        {
            _samples = new T[sampleCount];
            PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(1.0), new PrecisionTimeSpan(0.0));
        }

        public int SampleCount => _samples.Length;

        public PrecisionWaveformTiming PrecisionTiming { get; private set; }

        /// <summary>Returns a copy of the samples.</summary>
        public T[] GetRawData()
        {
            return (T[])_samples.Clone();
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(Restricted.IComplexWaveformService2<T>) ? new Service(this) : null;
        }

        sealed class Service : Restricted.IComplexWaveformService2<T>
        {
            readonly ComplexWaveform<T> _waveform;

            internal Service(ComplexWaveform<T> waveform)
            {
                _waveform = waveform;
            }

            public void InvalidateData()
            {
                Array.Clear(_waveform._samples);
            }

            public ArraySegment<T> RequestBuffer(int sampleCount)
            {
                if (_waveform._samples.Length != sampleCount)
                {
                    _waveform._samples = new T[sampleCount];
                }
                return new ArraySegment<T>(_waveform._samples);
            }

            public void SetTimingNoChangedEvent(PrecisionWaveformTiming timing)
            {
                _waveform.PrecisionTiming = timing;
            }

            public void OnChanged(int startIndex, int count, Restricted.WaveformChangeType changeType)
            {
            }
        }
    }
}

namespace NationalInstruments.Restricted
{
    /// <summary>What changed in a waveform.</summary>
    public enum WaveformChangeType
    {
        All = 0,
    }

    /// <summary>Fills a complex waveform's buffer in place.</summary>
    public interface IComplexWaveformService2<T> where T : struct
    {
        void InvalidateData();

        ArraySegment<T> RequestBuffer(int sampleCount);

        void SetTimingNoChangedEvent(PrecisionWaveformTiming timing);

        void OnChanged(int startIndex, int count, WaveformChangeType changeType);
    }

    /// <summary>Base of the classes that build a library's exceptions.</summary>
    public abstract class ExceptionBuilderBase
    {
        protected ExceptionBuilderBase()
        {
        }
    }
}
