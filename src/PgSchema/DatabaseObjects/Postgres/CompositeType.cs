/*
 * Plain holders for a composite type and its attributes. The type carries its owner, comment,
 * attribute list and privileges. Each attribute carries its position, its data type by name and
 * schema, a raw type modifier, its collation and its comment.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class CompositeType : ICompositeType
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public string Comment { get; set; }
        public List<ICompositeTypeAttribute> Attributes { get; set; }
        public List<ObjectAcl> Privileges { get; set; }
    }

    /// <summary>
    /// DataTypeModifier is kept as the catalog's integer, undecoded.
    /// </summary>
    public class CompositeTypeAttribute : ICompositeTypeAttribute
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public int Position { get; set; }
        public string DataTypeName { get; set; }
        public string DataTypeSchema { get; set; }
        public int DataTypeModifier { get; set; }
        public string CollationName { get; set; }
        public string CollationSchema { get; set; }
        public string Comment { get; set; }
    }
}
