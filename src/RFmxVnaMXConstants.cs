using System;

namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Provides constants needed to configure RFmx VnaMX APIs.
    /// </summary>
    public static class RFmxVnaMXConstants
    {
        /// The trigger source exported by PFI0.
        public const string Pfi0 = "PFI0";

        /// The trigger source exported by PFI1.
        public const string Pfi1 = "PFI1";

        /// The trigger source provided on PXI_TRIG<0>.
        public const string PxiTriggerLine0 = "PXI_Trig0";

        /// The trigger source provided on PXI_TRIG<1>.
        public const string PxiTriggerLine1 = "PXI_Trig1";

        /// The trigger source provided on PXI_TRIG<2>.
        public const string PxiTriggerLine2 = "PXI_Trig2";

        /// The trigger source provided on PXI_TRIG<3>.
        public const string PxiTriggerLine3 = "PXI_Trig3";

        /// The trigger source provided on PXI_TRIG<4>.
        public const string PxiTriggerLine4 = "PXI_Trig4";

        /// The trigger source provided on PXI_TRIG<5>.
        public const string PxiTriggerLine5 = "PXI_Trig5";

        /// The trigger source provided on PXI_TRIG<6>.
        public const string PxiTriggerLine6 = "PXI_Trig6";

        /// The trigger source provided on PXI_TRIG<7>.
        public const string PxiTriggerLine7 = "PXI_Trig7";

        /// The trigger source provided on PXI_STAR.
        public const string PxiStarLine = "PXI_STAR";

        /// The trigger source provided on PXIe_DStarB.
        public const string PxieDStarBLine = "PXIe_DStarB";

        /// Does not select an external trigger. Uses an NI-RFmx Trigger Type of Software in your <see cref="RFmxVnaMX"/> signal configuration methods in Stimulus mode.
        public const string TimerEvent = "TimerEvent";
    }
}
