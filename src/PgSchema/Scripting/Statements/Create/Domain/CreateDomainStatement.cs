/*
 * Builds the script for a domain as one statement node. It starts with CREATE DOMAIN carrying the
 * base type, collation, default, NOT NULL and validated constraints, then adds an ALTER DOMAIN ...
 * ADD CONSTRAINT for each constraint not yet validated, then owner, comment, a revoke from PUBLIC
 * and grants. Build reads the constraint list once and splits it by IsValidated, so each
 * constraint lands in exactly one of the two places. RevokeFromPublic and CollationName are public
 * static helpers that other statements can call. IsNotNull only serves to keep NOT NULL from being
 * written twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Domain
{
    /// <summary>CREATE DOMAIN name AS type COLLATE ... DEFAULT ... NOT NULL CHECK ...; with its owner, comment and grants.</summary>
    public class CreateDomainStatement : Statement<IDomain>
    {
        /// <summary>
        /// Kept exactly as given, possibly null, and only passed on to Nodes.Owner.
        /// </summary>
        private readonly ScriptingOptions m_ScriptingOptions;

        public CreateDomainStatement(ScriptingOptions scriptingOptions)
        {
            m_ScriptingOptions = scriptingOptions;
        }

        public override Node Build(IDomain domain)
        {
            // A null constraint list is treated as empty, so the domain gets no CONSTRAINT clauses
            // and no ALTER statements.
            var constraints = domain.Constraints ?? new List<IDomainConstraint>();
            // A constraint whose definition is literally NOT NULL, ignoring case and outer spaces,
            // is written by one of the constraint steps below, so the domain's NotNull flag must
            // not add a second one.
            var hasNotNullConstraint = constraints.Any(c => IsNotNull(c.Definition));

            var create = new List<Node>
            {
                KeyWords.CREATE,
                KeyWords.DOMAIN,
                new Node(NonTerminalType.DOMAIN_NAME, Nodes.Name(domain.SchemaName, domain.Name)),
                KeyWords.AS,
                new Node(NonTerminalType.DATATYPE, new Node(DataType.SqlName(domain.BaseTypeName, domain.BaseTypeSchema, domain.BaseTypeModifier)))
            };

            // An empty name or the name "default" gives null and no COLLATE clause; any other name
            // is quoted and, when a schema is set, prefixed with the quoted schema and a dot.
            var collation = CollationName(domain.CollationName, domain.CollationSchema);
            if (collation != null)
            {
                create.Add(new Node(NonTerminalType.DOMAIN_COLLATION, KeyWords.COLLATE, new Node(collation)));
            }

            if (!string.IsNullOrEmpty(domain.Default))
            {
                create.Add(new Node(NonTerminalType.DEFAULT, KeyWords.DEFAULT, new Node(domain.Default)));
            }

            // A bare NOT NULL is only added when the flag is set and no named constraint already
            // spells it out.
            if (domain.NotNull && !hasNotNullConstraint)
            {
                create.Add(new Node(NonTerminalType.TABLE_CONSTRAINT, KeyWords.NOT, KeyWords.NULL));
            }

            // Validated constraints go inline in CREATE DOMAIN as CONSTRAINT name followed by
            // their raw definition text.
            foreach (var constraint in constraints.Where(c => c.IsValidated))
            {
                create.Add(new Node(NonTerminalType.TABLE_CONSTRAINT, KeyWords.CONSTRAINT, Nodes.Name(constraint.Name), new Node(constraint.Definition)));
            }

            create.Add(Nodes.Terminator());

            // Constraints with IsValidated false come after the CREATE's terminator as separate
            // ALTER DOMAIN ... ADD CONSTRAINT statements, so the domain already exists when they
            // run.
            var notValidated = constraints.Where(c => !c.IsValidated)
                .Select(c => new Node(NonTerminalType.ALTER,
                    KeyWords.ALTER,
                    KeyWords.DOMAIN,
                    Nodes.Name(domain.SchemaName, domain.Name),
                    KeyWords.ADD,
                    KeyWords.CONSTRAINT,
                    Nodes.Name(c.Name),
                    new Node(c.Definition),
                    Nodes.Terminator()));

            // Order matters: CREATE, then the unvalidated constraints, then owner, comment, revoke
            // and grants, all naming the domain by its schema-qualified name.
            return new Node(NonTerminalType.STATEMENT,
                create
                    .Concat(notValidated)
                    .Concat(new[]
                    {
                        Nodes.Owner("DOMAIN", Nodes.Name(domain.SchemaName, domain.Name), domain.Owner, m_ScriptingOptions),
                        Nodes.Comment("DOMAIN", Nodes.Name(domain.SchemaName, domain.Name), domain.Comment),
                        RevokeFromPublic("DOMAIN", Nodes.Name(domain.SchemaName, domain.Name), domain.Privileges),
                        Nodes.Privileges("DOMAIN", Nodes.Name(domain.SchemaName, domain.Name), domain.Privileges, NonTerminalType.DOMAIN_PRIVILEGES, NonTerminalType.DOMAIN_PRIVILEGE)
                    }));
        }

        /// <summary>REVOKE ALL ON kind name FROM PUBLIC; where an explicit acl of a type grants PUBLIC nothing (types grant PUBLIC USAGE by default).</summary>
        public static Node RevokeFromPublic(string objectKind, Node name, List<ObjectAcl> privileges)
        {
            // No REVOKE is produced for a null or empty list, or when any entry has an empty
            // grantee, which is treated here as a grant to PUBLIC that revoking everything would
            // contradict.
            if (privileges == null || privileges.Count == 0 || privileges.Any(p => string.IsNullOrEmpty(p.Grantee)))
            {
                return null;
            }

            return new Node(NonTerminalType.REVOKE, KeyWords.REVOKE, KeyWords.ALL, KeyWords.ON, objectKind, name, KeyWords.FROM, KeyWords.PUBLIC, Nodes.Terminator());
        }

        /// <summary>A collation as SQL writes it, null for none or the default collation.</summary>
        public static string CollationName(string collationName, string collationSchema)
        {
            if (string.IsNullOrEmpty(collationName) || collationName == "default")
            {
                return null;
            }

            // Without a schema the collation name is written alone; otherwise schema and name are
            // quoted separately and joined with a dot.
            return string.IsNullOrEmpty(collationSchema)
                ? Nodes.QuoteName(collationName)
                : Nodes.QuoteName(collationSchema) + "." + Nodes.QuoteName(collationName);
        }

        private static bool IsNotNull(string definition)
        {
            // The null-conditional Trim makes a null definition compare as null, so it never
            // matches.
            return string.Equals(definition?.Trim(), "NOT NULL", StringComparison.OrdinalIgnoreCase);
        }
    }
}
