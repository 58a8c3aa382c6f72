/*
 * Routes typed property reads and writes for one VnaMX signal to the session's Impl attribute
 * calls. Each overload that takes an RFmxVnaMXPropertyId casts the id to int and forwards to the
 * matching int overload. That overload calls Session.Impl with the selector string first and the
 * id second, and returns the call's int result unchanged. Scalar getters return values through out
 * parameters, array getters through ref, and setters take the value directly. Booleans go through
 * the 32-bit integer attribute calls. Session is inherited from the base class and is supplied
 * through the constructor.
 */
using System.Security;

namespace NationalInstruments.RFmx.VnaMX.Internal
{
    /// <summary>
    /// Sealed wrapper with no fields of its own; every member reads Session.Impl again at call time
    /// instead of caching it.
    /// </summary>
    [SecurityCritical]
    internal sealed class RFmxVnaMXProperties : RFmxVnaMXSubObject
    {
        /// <summary>
        /// Only hands the session to the base class, which exposes it as Session for the attribute
        /// calls below.
        /// </summary>
        public RFmxVnaMXProperties(RFmxVnaMX session)
            : base(session)
        {
        }

        internal int GetDouble(RFmxVnaMXPropertyId propertyId, string selectorString, out double value)
        {
            // The int cast is required because, without it, overload resolution picks this same
            // enum overload again and the call recurses without end; every enum-id overload here
            // relies on the same cast.
            return this.GetDouble(
                (int)propertyId,
                selectorString,
                out value);
        }

        internal int GetInt(RFmxVnaMXPropertyId propertyId, string selectorString, out int value)
        {
            return this.GetInt(
                (int)propertyId,
                selectorString,
                out value);
        }

        internal int GetString(RFmxVnaMXPropertyId propertyId, string selectorString, out string value)
        {
            return this.GetString(
                (int)propertyId,
                selectorString,
                out value);
        }

        internal int GetBool(RFmxVnaMXPropertyId propertyId, string selectorString, out bool value)
        {
            return this.GetBool(
                (int)propertyId,
                selectorString,
                out value);
        }

        /// <summary>
        /// The array goes by ref, so the Impl call can replace the caller's array reference as well
        /// as fill the array already passed in.
        /// </summary>
        internal int GetDoubleArray(RFmxVnaMXPropertyId propertyId, string selectorString, ref double[] value)
        {
            return this.GetDoubleArray(
                (int)propertyId,
                selectorString,
                ref value);
        }

        internal int GetComplexDoubleArray(RFmxVnaMXPropertyId propertyId, string selectorString, ref ComplexDouble[] value)
        {
            return this.GetComplexDoubleArray(
                (int)propertyId,
                selectorString,
                ref value);
        }

        /// <summary>
        /// Setters follow the same pattern: cast the id, pass the value through, and return the int
        /// result of the int overload.
        /// </summary>
        internal int SetDouble(RFmxVnaMXPropertyId propertyId, string selectorString, double value)
        {
            return this.SetDouble(
                (int)propertyId,
                selectorString,
                value);
        }

        internal int SetInt(RFmxVnaMXPropertyId propertyId, string selectorString, int value)
        {
            return this.SetInt(
                (int)propertyId,
                selectorString,
                value);
        }

        internal int SetString(RFmxVnaMXPropertyId propertyId, string selectorString, string value)
        {
            return this.SetString(
                (int)propertyId,
                selectorString,
                value);
        }

        internal int SetBool(RFmxVnaMXPropertyId propertyId, string selectorString, bool value)
        {
            return this.SetBool(
                (int)propertyId,
                selectorString,
                value);
        }

        internal int SetDoubleArray(RFmxVnaMXPropertyId propertyId, string selectorString, double[] value)
        {
            return this.SetDoubleArray(
                (int)propertyId,
                selectorString,
                value);
        }

        internal int SetComplexDoubleArray(RFmxVnaMXPropertyId propertyId, string selectorString, ComplexDouble[] value)
        {
            return this.SetComplexDoubleArray(
                (int)propertyId,
                selectorString,
                value);
        }

        /// <summary>
        /// The int-id overloads are the only members that call Session.Impl. The Impl signature
        /// takes the selector before the property id, which is the reverse of the order these
        /// methods use.
        /// </summary>
        internal int GetDouble(int propertyId, string selectorString, out double value)
        {
            return this.Session.Impl.GetAttributeF64(
                selectorString,
                propertyId,
                out value);
        }

        internal int GetInt(int propertyId, string selectorString, out int value)
        {
            return this.Session.Impl.GetAttributeI32(
                selectorString,
                propertyId,
                out value);
        }

        internal int GetString(int propertyId, string selectorString, out string value)
        {
            return this.Session.Impl.GetAttributeString(
                selectorString,
                propertyId,
                out value);
        }

        /// <summary>
        /// A bool property is read through the 32-bit integer getter, using an overload of
        /// GetAttributeI32 that has an out bool parameter.
        /// </summary>
        internal int GetBool(int propertyId, string selectorString, out bool value)
        {
            return this.Session.Impl.GetAttributeI32(
                selectorString,
                propertyId,
                out value);
        }

        internal int GetDoubleArray(int propertyId, string selectorString, ref double[] value)
        {
            return this.Session.Impl.GetAttributeF64Array(
                selectorString,
                propertyId,
                ref value);
        }

        /// <summary>
        /// Complex arrays use the NIComplexDouble attribute call, with the same ref handling as the
        /// double-array getter.
        /// </summary>
        internal int GetComplexDoubleArray(int propertyId, string selectorString, ref ComplexDouble[] value)
        {
            return this.Session.Impl.GetAttributeNIComplexDoubleArray(
                selectorString,
                propertyId,
                ref value);
        }

        internal int SetDouble(int propertyId, string selectorString, double value)
        {
            return this.Session.Impl.SetAttributeF64(
                selectorString,
                propertyId,
                value);
        }

        internal int SetInt(int propertyId, string selectorString, int value)
        {
            return this.Session.Impl.SetAttributeI32(
                selectorString,
                propertyId,
                value);
        }

        internal int SetString(int propertyId, string selectorString, string value)
        {
            return this.Session.Impl.SetAttributeString(
                selectorString,
                propertyId,
                value);
        }

        /// <summary>
        /// Writes a bool through the 32-bit integer setter, which mirrors the way GetBool reads it.
        /// </summary>
        internal int SetBool(int propertyId, string selectorString, bool value)
        {
            return this.Session.Impl.SetAttributeI32(
                selectorString,
                propertyId,
                value);
        }

        /// <summary>
        /// Array setters take the array by value, so the Impl call receives the caller's array
        /// reference directly.
        /// </summary>
        internal int SetDoubleArray(int propertyId, string selectorString, double[] value)
        {
            return this.Session.Impl.SetAttributeF64Array(
                selectorString,
                propertyId,
                value);
        }

        internal int SetComplexDoubleArray(int propertyId, string selectorString, ComplexDouble[] value)
        {
            return this.Session.Impl.SetAttributeNIComplexDoubleArray(
                selectorString,
                propertyId,
                value);
        }
    }
}
