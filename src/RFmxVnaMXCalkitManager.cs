using NationalInstruments.RFmx.VnaMX;
using NationalInstruments.RFmx.VnaMX.Internal;
using System.Security;

namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Specifies the connector gender of a calibration kit.
    /// </summary>
    public enum RFmxVnaMXCalkitManagerCalkitConnectorGender
    {
        /// The connector is male.
        Male = 0,

        /// The connector is female.
        Female = 1,

        /// The connector does not have a gender.
        NoGender = 2,
    }

    /// <summary>
    /// Specifies calibration type of the calibration element.
    /// </summary>
    public enum RFmxVnaMXCalkitManagerCalkitCalibrationElementType
    {
        /// <summary>
        /// Integer values are part of the calkit definition; do not renumber.
        /// </summary>
        Load = 0,  // The calibration element is a load.
        Open = 1,  // The calibration element is an open.
        Short = 2, // The calibration element is a short.
        Thru = 3,  // The calibration element is a thru.
        Line = 4,  // The calibration element is a line.
        Reflect = 5, // The calibration element is defined by a reflection coefficient.
        Termination = 6, // The calibration element is a termination.
    }

    /// <summary>
    /// Specifies the S-parameter definition of the calibration element.
    /// </summary>
    public enum RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterDefinition
    {
        /// <summary>
        /// Values are stored as integers, so new members must take new numbers.
        /// </summary>
        ReflectModel = 0, // The calibration element is defined by reflect model.
        Sparameter = 1, // The calibration element is defined by S-parameters.
        DelayModel = 2, // The calibration element is defined by delay model.
        Unknown = 3, // The calibration element has an unknown definition.
    }

    /// <summary>
    /// Specifies whether the S-parameter definition of the reflect model is estimated or known.
    /// </summary>
    public enum RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelSParameterAvailability
    {
        /// <summary>
        /// Same numbering as the element S-parameter availability enum below.
        /// </summary>
        Estimate = 0, // The S-parameter definition of the calibration element is estimated.
        Known = 1, // The S-parameter definition of the calibration element is known.
    }

    /// <summary>
    /// Specifies the type of the reflect model.
    /// </summary>
    public enum RFmxVnaMXCalkitManagerCalkitCalibrationElementReflectModelType
    {
        /// <summary>
        /// Load here is 2, unlike Load = 0 in the element type enum; the two are not
        /// interchangeable.
        /// </summary>
        ReflectOpen = 0, // Specifies the reflect model type is open.
        ReflectShort = 1, // Specifies the reflect model type is short.
        Load = 2, // Specifies the reflect model type is load.
    }

    /// <summary>
    /// Specifies whether the S-parameter definition is estimated or known in the calibration kit.
    /// </summary>
    public enum RFmxVnaMXCalkitManagerCalkitCalibrationElementSParameterAvailability
    {
        /// <summary>
        /// Shares values with the reflect model availability enum.
        /// </summary>
        Estimate = 0, // The S-parameter definition of the calibration element is estimated.
        Known = 1, // The S-parameter definition of the calibration element is known.
    }
}
