/*
 * Builds one parse-tree node that scripts a whole database. It holds the CREATE DATABASE ... WITH
 * clause and its terminator, followed by the comment, a revoke from PUBLIC and the grants. Owner,
 * encoding, collation, character type and tablespace are each passed as null when their string is
 * null or empty. The template, connection flag, connection limit and template flag are always
 * written, and the clone source is fixed to template0. One name node is built up front and reused
 * by the CREATE, comment, revoke and privileges parts, so they all refer to the same name.
 */
using System.Globalization;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Database
{
    /// <summary>CREATE DATABASE from template0 with its owner, encoding, locale and limits, followed by its comment and privileges.</summary>
    public class CreateDatabaseStatement : Statement<IDatabase>
    {
        public override Node Build(IDatabase database)
        {
            var name = Nodes.Name(database.Name);
            // The REVOKE ALL ... FROM PUBLIC is only emitted when the privilege list has at least
            // one entry; a null or empty list puts null in its place, so no revoke is written.
            var hasAcl = database.Privileges != null && database.Privileges.Count > 0;

            // The booleans become lowercase true/false literals. ConnectionLimit is formatted with
            // the invariant culture so the digits never depend on the machine's locale: a limit of
            // 100 gives CONNECTION LIMIT = 100, and -1 gives CONNECTION LIMIT = -1.
            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, KeyWords.DATABASE, name, KeyWords.WITH,
                string.IsNullOrEmpty(database.Owner) ? null : new Node(NonTerminalType.DATABASE_OWNER, KeyWords.OWNER, "=", Nodes.Name(database.Owner)),
                new Node(NonTerminalType.DATABASE_OPTIONS, KeyWords.TEMPLATE, "=", "template0"),
                string.IsNullOrEmpty(database.Encoding) ? null : new Node(NonTerminalType.DATABASE_ENCODING, "ENCODING", "=", Nodes.StringConstant(database.Encoding)),
                string.IsNullOrEmpty(database.LcCollate) ? null : new Node(NonTerminalType.DATABASE_COLLATION, "LC_COLLATE", "=", Nodes.StringConstant(database.LcCollate)),
                string.IsNullOrEmpty(database.LcCType) ? null : new Node(NonTerminalType.DATABASE_CTYPE, "LC_CTYPE", "=", Nodes.StringConstant(database.LcCType)),
                string.IsNullOrEmpty(database.Tablespace) ? null : new Node(NonTerminalType.Database_TABLESPACE, KeyWords.TABLESPACE, "=", Nodes.Name(database.Tablespace)),
                new Node(NonTerminalType.DATABASE_ALLOW_CONNECTIONS, "ALLOW_CONNECTIONS", "=", database.AllowConnections ? "true" : "false"),
                new Node(NonTerminalType.DATABASE_CONNECTION_LIMIT, KeyWords.CONNECTION, "LIMIT", "=", database.ConnectionLimit.ToString(CultureInfo.InvariantCulture)),
                new Node(NonTerminalType.DATABASE_IS_TEMPLATE, "IS_TEMPLATE", "=", database.IsTemplate ? "true" : "false"),
                Nodes.Terminator(),
                Nodes.Comment("DATABASE", name, database.Comment),
                hasAcl ? new Node(NonTerminalType.REVOKE, KeyWords.REVOKE, KeyWords.ALL, KeyWords.ON, KeyWords.DATABASE, name, KeyWords.FROM, KeyWords.PUBLIC, Nodes.Terminator()) : null,
                Nodes.Privileges("DATABASE", name, database.Privileges));
        }
    }
}
