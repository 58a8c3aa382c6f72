/*
 * Seven magnitude units for wave results, numbered from 0 (dBm) to 6 (A).
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXWavesMagnitudeUnits
    {
        dBm = 0,
        dBmV = 1,
        dBuV = 2,
        dBmA = 3,
        W = 4,
        V = 5,
        A = 6,
    }
}
