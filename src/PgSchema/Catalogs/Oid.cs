/*
 * Wraps a catalog object identifier as an unsigned 32-bit number; equality, hashing and ToString
 * use Value alone, so two Oids holding 5 match as dictionary keys.
 */
namespace Catalogs
{
    public struct Oid
    {
        /// <summary>
        /// Equals default(Oid), because an unset Oid also holds 0.
        /// </summary>
        public static readonly Oid Zero = new Oid(0);

        public Oid(uint value)
        {
            Value = value;
        }

        public uint Value { get; set; }

        public override bool Equals(object obj)
        {
            return obj is Oid other && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static bool operator ==(Oid left, Oid right)
        {
            return left.Value == right.Value;
        }

        public static bool operator !=(Oid left, Oid right)
        {
            return left.Value != right.Value;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
