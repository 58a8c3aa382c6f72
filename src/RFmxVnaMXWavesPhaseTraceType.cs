/*
 * Phase trace shape for wave results, with wrapped as 0 and unwrapped as 1.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXWavesPhaseTraceType
    {
        Wrapped = 0,
        Unwrapped = 1
    }
}
