/*
 * A type row with its schema as a name; TypArray is its array type's oid, or zero if none.
 */
namespace Catalogs
{
    public class PgFunctionArgumentType
    {
        public Oid Oid { get; set; }
        public string TypName { get; set; }
        public Oid TypArray { get; set; }
        public string TypNamespace { get; set; }
    }
}
