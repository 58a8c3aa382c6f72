namespace NationalInstruments.RFmx.VnaMX
{
    /// <summary>
    /// Base of the objects that belong to one signal configuration and reach the driver through it.
    /// </summary>
    public abstract class RFmxVnaMXSubObject
    {
        private readonly RFmxVnaMX _session;

        internal RFmxVnaMXSubObject(RFmxVnaMX session)
        {
            _session = session;
        }

        /// <summary>
        /// The signal configuration this object belongs to.
        /// </summary>
        internal RFmxVnaMX Session
        {
            get
            {
                return _session;
            }
        }
    }
}
