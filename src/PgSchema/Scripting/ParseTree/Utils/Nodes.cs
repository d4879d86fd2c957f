/*
 * Builds the parse-tree pieces that many statements share: quoted identifiers, qualified names,
 * escaped string constants, the terminator, comma separation, and whole owner, comment and grant
 * statements. Owner, Comment and Privileges return null when there is nothing to write. Node's
 * non-terminal constructor drops null children, so callers can pass these results straight into a
 * parent node without checking them. The statement helpers are built from Name, StringConstant and
 * Terminator, and Name relies on QuoteName.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DatabaseObjects;
using Scripting.Statements.Create.Table;

namespace Scripting.ParseTree.Utils
{
    /// <summary>The parts that many statements share: names, string constants, terminators, owner, comment and privileges.</summary>
    public static class Nodes
    {
        /// <summary>
        /// Splitting on a null separator array splits on whitespace, and RemoveEmptyEntries drops
        /// the gaps left by the line breaks and indentation. The entries are lowercase, and the
        /// lookup is case-sensitive.
        /// </summary>
        private static readonly HashSet<string> ReservedWords = new HashSet<string>(@"all analyse analyze and any array as asc asymmetric authorization binary both case cast check collate collation column
            concurrently constraint create cross current_catalog current_date current_role current_schema current_time current_timestamp current_user default deferrable
            desc distinct do else end except false fetch for foreign freeze from full grant group having ilike in initially inner intersect into is isnull join lateral
            leading left like limit localtime localtimestamp natural not notnull null offset on only or order outer overlaps placing primary references returning right
            select session_user similar some symmetric table tablesample then to trailing true union unique user using variadic verbose when where window with"
            .Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries));

        /// <summary>A name as SQL writes it: quoted where it has to be.</summary>
        public static string QuoteName(string name)
        {
            // A name stays bare only if it starts with a lowercase letter or underscore, goes on
            // with lowercase letters, digits, underscores or dollar signs, and is not reserved.
            // Otherwise it is wrapped in double quotes with any inner quote doubled, e.g. user_id
            // stays as it is, order becomes "order", and My"Tab becomes "My""Tab". A null name is
            // treated as empty, which fails the pattern and is quoted.
            return Regex.IsMatch(name ?? string.Empty, "^[a-z_][a-z0-9_$]*$") && !ReservedWords.Contains(name) ? name : "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>A name, schema-qualified where a schema is given, as one terminal.</summary>
        public static Node Name(string schemaName, string name)
        {
            // Schema and name are quoted separately and then joined, e.g. ("public", "Order")
            // gives public."Order".
            return new Node(string.IsNullOrEmpty(schemaName) ? QuoteName(name) : QuoteName(schemaName) + "." + QuoteName(name));
        }

        /// <summary>
        /// Unqualified form: with no schema, Name quotes only the name.
        /// </summary>
        public static Node Name(string name) => Name(null, name);

        public static Node StringConstant(string text)
        {
            // Only the single quotes are doubled here, e.g. O'Brien becomes O''Brien. The
            // STRING_CONSTANT node marks the text as a constant, and a null text becomes empty.
            return new Node(NonTerminalType.STRING_CONSTANT, new Node((text ?? string.Empty).Replace("'", "''")));
        }

        public static Node Terminator()
        {
            // The semicolon sits inside its own STATEMENT_TERMINATOR node rather than as a bare
            // terminal.
            return new Node(NonTerminalType.STATEMENT_TERMINATOR, new Node(";"));
        }

        /// <summary>Items separated by commas.</summary>
        public static IEnumerable<Node> CommaSeparated(IEnumerable<Node> items)
        {
            // Items are yielded lazily, with a comma before every item but the first, so a, b, c
            // gives a , b , c and an empty input gives nothing.
            var first = true;
            foreach (var item in items)
            {
                if (!first)
                {
                    yield return new Node(",");
                }
                first = false;
                yield return item;
            }
        }

        /// <summary>ALTER objectKind name OWNER TO owner; null where the owner is left out.</summary>
        public static Node Owner(string objectKind, Node name, string owner, ScriptingOptions scriptingOptions, NonTerminalType nodeType = NonTerminalType.OBJECT_OWNER)
        {
            // Null options do not suppress the owner; only IgnoreOwner set to true, or an empty
            // owner, does.
            if (scriptingOptions?.IgnoreOwner == true || string.IsNullOrEmpty(owner))
            {
                return null;
            }
            return new Node(nodeType, KeyWords.ALTER, objectKind, name, KeyWords.OWNER, KeyWords.TO, Name(owner), Terminator());
        }

        /// <summary>COMMENT ON objectKind name IS 'comment'; null where there is no comment.</summary>
        public static Node Comment(string objectKind, Node name, string comment, NonTerminalType nodeType = NonTerminalType.COMMENT)
        {
            if (string.IsNullOrEmpty(comment))
            {
                return null;
            }
            return new Node(nodeType, KeyWords.COMMENT, KeyWords.ON, objectKind, name, KeyWords.IS, StringConstant(comment), Terminator());
        }

        /// <summary>One GRANT an aclitem, under a node of listType; null where there are none.</summary>
        public static Node Privileges(string objectKind, Node name, IEnumerable<ObjectAcl> privileges,
            NonTerminalType listType = NonTerminalType.PRIVILEGES, NonTerminalType itemType = NonTerminalType.PRIVILEGE)
        {
            // A null list counts as empty, and aclitems with no privileges are skipped. Each
            // remaining aclitem becomes GRANT p1 , p2 ON kind name TO grantee; an empty grantee
            // becomes PUBLIC.
            var grants = (privileges ?? Enumerable.Empty<ObjectAcl>())
                .Where(p => p.Privileges.Count > 0)
                .Select(p => new Node(itemType, new Node[] { KeyWords.GRANT }
                    .Concat(CommaSeparated(p.Privileges.Select(privilege => new Node(privilege))))
                    .Concat(new Node[] { KeyWords.ON, objectKind, name, KeyWords.TO, string.IsNullOrEmpty(p.Grantee) ? KeyWords.PUBLIC : Name(p.Grantee), Terminator() })))
                .ToList();
            // Null rather than an empty list node, so a parent built with the Node constructor
            // drops it.
            return grants.Count == 0 ? null : new Node(listType, grants);
        }
    }
}
