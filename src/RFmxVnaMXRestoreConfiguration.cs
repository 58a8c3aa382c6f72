/*
 * Three restore choices numbered 0 to 2: None, Stimulus and SignalConfiguration.
 */
namespace NationalInstruments.RFmx.VnaMX
{
    public enum RFmxVnaMXRestoreConfiguration
    {
        None = 0,
        Stimulus = 1,
        SignalConfiguration = 2,
    }
}
