/*
 * Builds a composite type script as children of one STATEMENT node. The order is CREATE TYPE ...
 * AS with one column node per attribute, then the owner, the type comment, a comment per
 * attribute, a revoke from PUBLIC and the privilege grants. Collation naming and the public revoke
 * come from CreateDomainStatement. Attributes is read both for the column list and for the column
 * comments, so a null list is replaced once by an empty one and both uses see the same sequence.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Domain;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Type
{
    /// <summary>CREATE TYPE name AS (attributes); with the type's owner, comments and grants.</summary>
    public class CreateCompositeTypeStatement : Statement<ICompositeType>
    {
        private readonly ScriptingOptions m_ScriptingOptions;

        public CreateCompositeTypeStatement(ScriptingOptions scriptingOptions)
        {
            m_ScriptingOptions = scriptingOptions;
        }

        public override Node Build(ICompositeType compositeType)
        {
            var attributes = compositeType.Attributes ?? new List<ICompositeTypeAttribute>();
            // Each attribute becomes its name and a data type built by DataType.SqlName from type
            // name, schema and modifier. When CollationName returns a name, COLLATE and that name
            // are added.
            var columns = attributes.Select(a =>
            {
                var column = new List<Node>
                {
                    Nodes.Name(a.Name),
                    new Node(NonTerminalType.COLUMN_DATATYPE, new Node(DataType.SqlName(a.DataTypeName, a.DataTypeSchema, a.DataTypeModifier)))
                };
                var collation = CreateDomainStatement.CollationName(a.CollationName, a.CollationSchema);
                if (collation != null)
                {
                    column.Add(KeyWords.COLLATE);
                    column.Add(new Node(collation));
                }
                return new Node(NonTerminalType.COMPOSITE_TYPE_COLUMN, column);
            });

            var children = new List<Node>
            {
                KeyWords.CREATE,
                KeyWords.TYPE,
                new Node(NonTerminalType.COMPOSITE_TYPE_NAME, Nodes.Name(compositeType.SchemaName, compositeType.Name)),
                KeyWords.AS,
                new Node(NonTerminalType.COMPOSITE_TYPE_DEFINITION_OPEN_PARENTHESIS, new Node("("))
            };
            children.AddRange(Nodes.CommaSeparated(columns));
            children.Add(new Node(NonTerminalType.COMPOSITE_TYPE_DEFINITION_CLOSE_PARENTHESIS, new Node(")")));
            children.Add(Nodes.Terminator());
            // The extra argument tags the owner part as TYPE_OWNER.
            children.Add(Nodes.Owner("TYPE", Nodes.Name(compositeType.SchemaName, compositeType.Name), compositeType.Owner, m_ScriptingOptions, NonTerminalType.TYPE_OWNER));
            children.Add(Nodes.Comment("TYPE", Nodes.Name(compositeType.SchemaName, compositeType.Name), compositeType.Comment));
            // One COLUMN comment per attribute, in attribute order, each addressed by the name
            // that ColumnName builds.
            children.AddRange(attributes
                .Select(a => Nodes.Comment("COLUMN", ColumnName(compositeType, a), a.Comment, NonTerminalType.COLUMN_COMMENT)));
            // The revoke from PUBLIC is added before the grants, so the grants are applied on top
            // of it.
            children.Add(CreateDomainStatement.RevokeFromPublic("TYPE", Nodes.Name(compositeType.SchemaName, compositeType.Name), compositeType.Privileges));
            children.Add(Nodes.Privileges("TYPE", Nodes.Name(compositeType.SchemaName, compositeType.Name), compositeType.Privileges));

            return new Node(NonTerminalType.STATEMENT, children);
        }

        /// <summary>
        /// Joins the type's qualified name text, a dot and the quoted attribute name into a single
        /// node.
        /// </summary>
        private static Node ColumnName(ICompositeType compositeType, ICompositeTypeAttribute attribute)
        {
            return new Node(Nodes.Name(compositeType.SchemaName, compositeType.Name).Value + "." + Nodes.QuoteName(attribute.Name));
        }
    }
}
