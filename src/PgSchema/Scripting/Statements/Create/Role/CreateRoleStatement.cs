/*
 * Scripts a role as CREATE ROLE with every attribute stated explicitly, then one ALTER ROLE ...
 * SET statement per stored setting, the role comment, and a GRANT for each member. SplitList
 * breaks list-valued settings into separate string constants and honours double-quoted items;
 * other settings keep their value as one constant. Password and ValidUntil return null when they
 * have nothing to add.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Role
{
    /// <summary>CREATE ROLE with its attributes, followed by its settings, comment and members.</summary>
    public class CreateRoleStatement : Statement<IRole>
    {
        /// <summary>
        /// These settings take comma-separated lists. They are matched without regard to case, so
        /// SEARCH_PATH is handled like search_path.
        /// </summary>
        private static readonly HashSet<string> ListSettings = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "search_path", "temp_tablespaces", "session_preload_libraries", "shared_preload_libraries", "local_preload_libraries"
        };

        public override Node Build(IRole role)
        {
            var name = Nodes.Name(role.Name);

            // Each boolean attribute is written in either its positive or its NO form, so every
            // attribute is set explicitly rather than left to CREATE ROLE defaults.
            var nodes = new List<Node>
            {
                KeyWords.CREATE, KeyWords.ROLE, name, KeyWords.WITH,
                new Node(NonTerminalType.ROLE_SUPER_USER, role.SuperUser ? "SUPERUSER" : "NOSUPERUSER"),
                new Node(NonTerminalType.ROLE_CREATE_DATABASE, role.CreateDatabase ? "CREATEDB" : "NOCREATEDB"),
                new Node(NonTerminalType.ROLE_CREATE_ROLE, role.CreateRole ? "CREATEROLE" : "NOCREATEROLE"),
                new Node(NonTerminalType.ROLE_INHERIT, role.Inherit ? "INHERIT" : "NOINHERIT"),
                new Node(NonTerminalType.ROLE_LOGIN, role.Login ? "LOGIN" : "NOLOGIN"),
                new Node(NonTerminalType.ROLE_REPLICATION, role.Replication ? "REPLICATION" : "NOREPLICATION"),
                new Node(NonTerminalType.ROLE_BYPASS_RLS, role.BypassRls ? "BYPASSRLS" : "NOBYPASSRLS"),
                new Node(NonTerminalType.ROLE_CONNECTION_LIMIT, KeyWords.CONNECTION, "LIMIT", role.ConnectionLimit.ToString(CultureInfo.InvariantCulture)),
                Password(role),
                ValidUntil(role),
                Nodes.Terminator()
            };
            nodes.AddRange(Settings(role, name));
            nodes.Add(Nodes.Comment("ROLE", name, role.Comment));
            nodes.Add(Members(role, name));

            return new Node(NonTerminalType.STATEMENT, nodes);
        }

        private static Node Password(IRole role)
        {
            // A null or empty password, or exactly the eight-asterisk string, produces no PASSWORD
            // clause.
            if (string.IsNullOrEmpty(role.Password) || role.Password == "********")
            {
                return null;
            }
            return new Node(NonTerminalType.ROLE_PASSWORD, "PASSWORD", Nodes.StringConstant(role.Password));
        }

        private static Node ValidUntil(IRole role)
        {
            if (role.ValidUntil == null)
            {
                return null;
            }
            // DateTime.MaxValue is written as 'infinity'. Any other value is converted with
            // ToUniversalTime and written with six fractional digits and a +00 offset, matching
            // the converted value.
            var validUntil = role.ValidUntil.Value == DateTime.MaxValue
                ? "infinity"
                : role.ValidUntil.Value.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "+00";
            return new Node(NonTerminalType.ROLE_VALID_UNTIL, "VALID", "UNTIL", Nodes.StringConstant(validUntil));
        }

        private static IEnumerable<Node> Settings(IRole role, Node name)
        {
            // Entries that are empty or lack '=' are skipped. The rest split at the first '=', so
            // a value may itself contain '='. For example, work_mem=64MB gives ALTER ROLE name SET
            // work_mem TO with 64MB as one string constant.
            return (role.Configuration ?? new List<string>())
                .Where(s => !string.IsNullOrEmpty(s) && s.Contains('='))
                .Select(s =>
                {
                    var equals = s.IndexOf('=');
                    var setting = s.Substring(0, equals);
                    var value = s.Substring(equals + 1);
                    // List settings become several comma-separated constants. For example,
                    // search_path=a, "b,c" yields the two constants a and b,c.
                    var values = ListSettings.Contains(setting)
                        ? SplitList(value).Select(Nodes.StringConstant)
                        : new[] { Nodes.StringConstant(value) };
                    return new Node(NonTerminalType.SET,
                        new Node[] { KeyWords.ALTER, KeyWords.ROLE, name, KeyWords.SET, setting, KeyWords.TO }
                            .Concat(Nodes.CommaSeparated(values))
                            .Concat(new[] { Nodes.Terminator() }));
                })
                .ToList();
        }

        private static Node Members(IRole role, Node name)
        {
            // Members with a null or empty name are skipped. Each other member gets GRANT role TO
            // member, plus WITH ADMIN OPTION when AdminOption is set; with no grants the method
            // returns null.
            var grants = (role.Members ?? new List<RoleMember>())
                .Where(m => !string.IsNullOrEmpty(m.Member))
                .Select(m => new Node(NonTerminalType.GRANT,
                    KeyWords.GRANT, name, KeyWords.TO, Nodes.Name(m.Member),
                    m.AdminOption ? new Node(NonTerminalType.OPTION, KeyWords.WITH, "ADMIN", "OPTION") : null,
                    Nodes.Terminator()))
                .ToList();
            return grants.Count == 0 ? null : new Node(NonTerminalType.ROLE_MEMBERS, grants);
        }

        /// <summary>
        /// Splits on commas outside double quotes, trimming each item and dropping empty ones, so
        /// a,,b gives a and b.
        /// </summary>
        private static IEnumerable<string> SplitList(string value)
        {
            var items = new List<string>();
            var current = new System.Text.StringBuilder();
            var inQuotes = false;
            for (var i = 0; i < value.Length; i++)
            {
                var c = value[i];
                // Inside quotes, a doubled quote stands for one literal quote, and the second
                // quote is skipped. Any other quote only toggles the quoted state and is not
                // copied.
                if (c == '"')
                {
                    if (inQuotes && i + 1 < value.Length && value[i + 1] == '"')
                    {
                        current.Append('"');
                        i++;
                    }
                    else
                    {
                        inQuotes = !inQuotes;
                    }
                }
                else if (c == ',' && !inQuotes)
                {
                    items.Add(current.ToString().Trim());
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }
            // The text after the last comma is added here, because the loop only adds an item when
            // it meets a separator.
            items.Add(current.ToString().Trim());
            return items.Where(i => i.Length > 0);
        }
    }
}
