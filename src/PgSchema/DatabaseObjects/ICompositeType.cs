/*
 * Contracts for a composite type and its attributes. The type carries its owner, comment,
 * privileges and attribute list, and each attribute has a position, data type and schema, type
 * modifier, collation and comment.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface ICompositeType : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string Comment { get; set; }
        List<ICompositeTypeAttribute> Attributes { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }

    public interface ICompositeTypeAttribute : INameable
    {
        int Position { get; set; }
        string DataTypeName { get; set; }
        string DataTypeSchema { get; set; }
        int DataTypeModifier { get; set; }
        string CollationName { get; set; }
        string CollationSchema { get; set; }
        string Comment { get; set; }
    }
}
