/*
 * Phase trace shape for S-parameter results, with wrapped as 0 and unwrapped as 1.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXSParamsPhaseTraceType
    {
        Wrapped = 0,
        Unwrapped = 1
    }
}
