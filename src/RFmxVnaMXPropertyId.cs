using System.ComponentModel;
using NationalInstruments.RFmx.VnaMX;

namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Specifies an RFmxVnaMX property.
    /// </summary>
    public enum RFmxVnaMXPropertyId
    {
        /// <summary>
        /// Specifies the selected ports.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        SelectedPorts = 13631517,

        /// <summary>
        /// Specifies the frequency points to perform the IQ and S-parameters acquisition.
        /// </summary>
        FrequencyList = 13631490,

        /// <summary>
        /// Specifies the output power at port connectors in Watts.
        /// </summary>
        PowerLevel = 13631491,

        /// <summary>
        /// Specifies the IF bandwidth in Hertz.
        /// </summary>
        IFBandwidth = 13631492,

        /// <summary>
        /// Specifies the time in seconds the instrument waits after tuning the source to a new frequency and before starting the measurement.
        /// </summary>
        SweepDelay = 13631493,

        /// <summary>
        /// Hidden from IntelliSense; the identifier is still sent to the session.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        DwellTime = 13631494,

        /// <summary>
        /// Specifies the test receiver attenuation in dB.
        /// </summary>
        TestReceiverAttenuation = 13631498,

        /// <summary>
        /// Specifies whether to enable trace averaging.
        /// This enables averaging in hardware, if possible.
        /// Otherwise, this results in a software implementation.
        /// Disabling averaging clears the averaged data.
        /// </summary>
        AveragingEnabled = 13631495,

        /// <summary>
        /// Specifies the number of acquisitions to sample and use to perform averaging.
        /// </summary>
        AveragingCount = 13631496,

        /// <summary>
        /// Specifies whether to enable calibration. Disabling calibration also removes calibration on delta S-parameters.
        /// </summary>
        CorrectionEnabled = 13631499,

        /// <summary>
        /// Specifies whether to enable port subsetting using ports. Enabling this uses the corrections in the channel properties, if available.
        /// </summary>
        CorrectionPortSubsetEnabled = 13631502,

        /// <summary>
        /// Specifies a comma-separated list of ports to subset.
        /// </summary>
        CorrectionPortSubsetPorts = 13631503,

        /// <summary>
        /// This property is obsolete.
        /// </summary>
        CorrectionPortExtensionEnabled = 13631526,

        /// <summary>
        /// Specifies a comma-separated list of extension values in seconds for multiple ports.
        /// </summary>
        CorrectionPortExtensionDelay = 13631527,

        /// <summary>
        /// This property is obsolete.
        /// </summary>
        CorrectionPortExtensionDCLossEnabled = 13631528,

        /// <summary>
        /// Specifies a comma-separated list of DC loss extension values in seconds for multiple ports.
        /// </summary>
        CorrectionPortExtensionLossDCLoss = 13631529,

        /// <summary>
        /// Specifies a comma-separated list of ports to calibrate.
        /// </summary>
        CorrectionCalibrationPorts = 13631504,

        /// <summary>
        /// Specifies the connector type to use for calibration.
        /// </summary>
        CorrectionCalibrationConnectorType = 13631505,

        /// <summary>
        /// Specifies the calibration kit type to use for calibration.
        /// </summary>
        CorrectionCalibrationCalkitType = 13631506,

        /// <summary>
        /// Specifies the resource name of the electronic calibration kit to use for calibration.
        /// </summary>
        CorrectionCalibrationCalkitElectronicResourceName = 13631507,

        /// <summary>
        /// Specifies the orientation of the DUT side port of the fixture within an electronic calibration kit.
        /// </summary>
        CorrectionCalibrationCalkitElectronicOrientation = 13631518,

        /// <summary>
        /// The four fixture S-parameter identifiers are consecutive, from 13631520 to 13631523;
        /// keep them unique.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        CorrectionCalibrationCalkitElectronicFixtureS11 = 13631520,

        [EditorBrowsable(EditorBrowsableState.Never)]
        CorrectionCalibrationCalkitElectronicFixtureS21 = 13631521,

        [EditorBrowsable(EditorBrowsableState.Never)]
        CorrectionCalibrationCalkitElectronicFixtureS12 = 13631522,

        [EditorBrowsable(EditorBrowsableState.Never)]
        CorrectionCalibrationCalkitElectronicFixtureS22 = 13631523,

        /// <summary>
        /// Takes RFmxVnaMXCorrectionCalibrationCalkitElectronicFixtureSParameterOrientation values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        CorrectionCalibrationCalkitElectronicFixtureSParameterOrientation = 13631524,

        /// <summary>
        /// Specifies the case-insensitive name of the calibration kit to use for calibration.
        /// </summary>
        CorrectionCalibrationCalkitMechanicalName = 13631508,

        /// <summary>
        /// Specifies the calibration method to use for calibration.
        /// </summary>
        CorrectionCalibrationMethod = 13631509,

        /// <summary>
        /// Specifies the thru method to use for calibration if the method selected is Solt(Short-Open-Load-Thru).
        /// </summary>
        CorrectionCalibrationThruMethod = 13631511,

        /// <summary>
        /// Specifies the Coax length to use for calibration if the thru method selected is delay.
        /// </summary>
        CorrectionCalibrationThruCoaxDelay = 13631512,

        /// <summary>
        /// Specifies the total number of steps to complete calibration.
        /// </summary>
        CorrectionCalibrationStepCount = 13631513,

        /// <summary>
        /// Specifies the description of the step to complete calibration.
        /// </summary>
        CorrectionCalibrationStepDescription = 13631514,

        /// <summary>
        /// Specifies the Calset Name of the calibration result used for RFmxVNAMX ExecuteCalibration APIs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        CorrectionActiveCalsetName = 13631536,

        /// <summary>
        /// Specifies whether to enable S-parameters measurement in RFmxVnaMX.Measure call. You should configure all properties for S-parameters measurement before you call RFmxVnaMX.Measure call.
        /// </summary>
        SParamsMeasurementEnabled = 13635584,

        /// <summary>
        /// Specifies the number of S-parameters to measure.
        /// </summary>
        SParamsNumberOfSParameters = 13635586,

        /// <summary>
        /// Specifies the receiver port value corresponding to the SParams number of S-parameters trace.
        /// </summary>
        SParamsReceiverPort = 13635587,

        /// <summary>
        /// Specifies the source port value corresponding to the SParams number of S-paramters trace.
        /// </summary>
        SParamsSourcePort = 13635588,

        /// <summary>
        /// Specifies the output data format.
        /// </summary>
        SParamsFormat = 13635589,

        /// <summary>
        /// Specifies the magnitude units for S-parameters.
        /// </summary>
        SParamsMagnitudeUnits = 13635590,

        /// <summary>
        /// Specifies whether the phase trace is wrapped or unwrapped.
        /// </summary>
        SParamsPhaseTraceType = 13635591,

        /// <summary>
        /// Specifies whether to enable waves measurement in RFmxVnaMX.Measure call. You should configure all properties for waves measurement before the beginning of a RFmxVnaMX.Measure call.
        /// </summary>
        WavesMeasurementEnabled = 13639680,

        /// <summary>
        /// Specifies the number of waves to measure.
        /// </summary>
        WavesNumberOfWaves = 13639682,

        /// <summary>
        /// Specifies the receiver type of waves.
        /// </summary>
        WavesReceiver = 13639683,

        /// <summary>
        /// Specifies the receiver port number corresponding to the waves number of waves trace.
        /// </summary>
        WavesReceiverPort = 13639684,

        /// <summary>
        /// Specifies the source port number corresponding to the waves number of waves trace.
        /// </summary>
        WavesSourcePort = 13639685,

        /// <summary>
        /// Specifies the output data format.
        /// </summary>
        WavesFormat = 13639686,

        /// <summary>
        /// Specifies the magnitude units for waves of the configured receiver type.
        /// </summary>
        WavesMagnitudeUnits = 13639687,

        /// <summary>
        /// Specifies whether the phase trace is wrapped or unwrapped.
        /// </summary>
        WavesPhaseTraceType = 13639688,

        /// <summary>
        /// Specifies whether to enable IQ measurement in RFmxVnaMX.Measure call. You should configure all properties for IQ before the beginning of a RFmxVnaMX.Measure call.
        /// </summary>
        IQMeasurementEnabled = 13635594,

        /// <summary>
        /// Specifies the number of IQ measurements.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        IQNumberOfIQMeasurements = 13635596,

        /// <summary>
        /// Specifies the time period of the analysis window in seconds.
        /// </summary>
        IQAcquisitionTime = 13635597,

        /// <summary>
        /// Specifies the receiver to use to acquire the IQ data.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        IQReceiver = 13635598,

        /// <summary>
        /// Specifies the receiver port corresponding to the IQ trace.
        /// </summary>
        IQReceiverPort = 13635599,

        /// <summary>
        /// Specifies the source port corresponding to the IQ trace.
        /// </summary>
        IQSourcePort = 13635600,

        /// <summary>
        /// Specifies the amount of limited configuration change to enable. This attribute affects specific signals.
        /// </summary>
        LimitedConfigurationChange = 13639691,

        /// <summary>
        /// Specifies whether to leave the source on during the required brief pause in the measurement to acquire data or turn it off.
        /// </summary>
        SourcePowerMode = 13639692,

        /// <summary>
        /// Specifies a comma-separated list of excluded ports that will remain terminated to a ground during calibration.
        /// </summary>
        GroundTerminatedPorts = 13639693,

        /// <summary>
        /// Specifies the duration in milliseconds to wait for a measurement result.
        /// </summary>
        ResultFetchTimeout = 13680640,
    }
}
