/*
 * Turns text that the PostgreSQL catalog returns into lists. CreatePrivileges reads an aclitem
 * array: SplitItems cuts it into items and drops the array quoting, and Unquote takes off a role
 * name's own quotes. SplitExpressions cuts an expression list at its top-level commas.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DatabaseObjects;

namespace Utils
{
    public static class FactoryUtils
    {
        /// <summary>
        /// One-letter aclitem privilege codes mapped to their SQL keywords; the lookup is
        /// case-sensitive, so 'd' and 'D' are different privileges.
        /// </summary>
        private static readonly Dictionary<char, string> PrivilegeNames = new Dictionary<char, string>
        {
            { 'r', "SELECT" },
            { 'w', "UPDATE" },
            { 'a', "INSERT" },
            { 'd', "DELETE" },
            { 'D', "TRUNCATE" },
            { 'x', "REFERENCES" },
            { 't', "TRIGGER" },
            { 'X', "EXECUTE" },
            { 'U', "USAGE" },
            { 'C', "CREATE" },
            { 'c', "CONNECT" },
            { 'T', "TEMPORARY" },
            { 's', "SET" },
            { 'A', "ALTER SYSTEM" },
        };

        /// <summary>
        /// Reads an aclitem array as text, such as {=X/postgres,alice=r*w/postgres}: one ObjectAcl an item,
        /// with its grantee (empty for PUBLIC), its grantor and the privileges granted.
        /// </summary>
        public static List<ObjectAcl> CreatePrivileges(string aclItems)
        {
            var privileges = new List<ObjectAcl>();

            if (string.IsNullOrWhiteSpace(aclItems))
            {
                return privileges;
            }

            // Only the outer braces are cut here; the quotes and escapes inside are handled by
            // SplitItems.
            foreach (var aclItem in SplitItems(aclItems.Trim().TrimStart('{').TrimEnd('}')))
            {
                // The search runs backward from the last slash, so it finds the '=' just before
                // the privilege letters even when a quoted grantee holds an '=' of its own. A
                // leading '=' gives an empty grantee, meaning PUBLIC.
                var equals = aclItem.LastIndexOf('=', aclItem.LastIndexOf('/'));
                var slash = aclItem.LastIndexOf('/');
                // Name and Grantee both get the grantee, and SchemaName is empty, so each
                // ObjectAcl is keyed by its role.
                var grantee = Unquote(aclItem.Substring(0, equals));

                privileges.Add(new ObjectAcl
                {
                    Name = grantee,
                    SchemaName = string.Empty,
                    Grantee = grantee,
                    Grantor = Unquote(aclItem.Substring(slash + 1)),
                    Privileges = aclItem.Substring(equals + 1, slash - equals - 1)
                        .Where(PrivilegeNames.ContainsKey)
                        .Select(p => PrivilegeNames[p])
                        .ToList()
                });
            }

            return privileges;
        }

        /// <summary>
        /// Splits the items of an array's text at the commas outside quotes, taking off the array's quotes and
        /// backslash escapes: "\"my role\"=r/postgres" is the item "my role"=r/postgres.
        /// </summary>
        private static IEnumerable<string> SplitItems(string aclItems)
        {
            var inQuotes = false;
            var item = new StringBuilder();
            for (int i = 0; i < aclItems.Length; i++)
            {
                // A backslash copies the next character as it is, so an escaped quote stays part
                // of the item and does not toggle inQuotes.
                if (aclItems[i] == '\\')
                {
                    item.Append(aclItems[++i]);
                }
                else if (aclItems[i] == '"')
                {
                    // The array's quote marks switch quoting on and off and are not copied; a
                    // comma inside them stays in the item, as in "a""b,c"=w.
                    inQuotes = !inQuotes;
                }
                else if (aclItems[i] == ',' && !inQuotes)
                {
                    yield return item.ToString();
                    item.Clear();
                }
                else
                {
                    item.Append(aclItems[i]);
                }
            }
            // An empty last item is not returned, so "{}" gives no items.
            if (item.Length > 0)
            {
                yield return item.ToString();
            }
        }

        /// <summary>
        /// Splits a list of expressions as pg_get_expr writes it, such as COALESCE(b, c), lower(c),
        /// at the commas outside parentheses, brackets and quotes.
        /// </summary>
        public static List<string> SplitExpressions(string expressions)
        {
            var items = new List<string>();
            if (string.IsNullOrEmpty(expressions))
            {
                return items;
            }

            // depth counts the open parentheses and brackets, and quote holds the open quote
            // character, or '\0' when outside quotes.
            var depth = 0;
            var quote = '\0';
            var start = 0;
            for (int i = 0; i < expressions.Length; i++)
            {
                var c = expressions[i];
                if (quote != '\0')
                {
                    // Inside quotes, only the same quote character closes them. A doubled ''
                    // closes and at once reopens, so 'it''s' stays quoted.
                    quote = c == quote ? '\0' : quote;
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '(' || c == '[')
                {
                    depth++;
                }
                else if (c == ')' || c == ']')
                {
                    depth--;
                }
                else if (c == ',' && depth == 0)
                {
                    // For "COALESCE(b, c), lower(c)", the first comma is at depth 1 and is
                    // skipped, and the second is at depth 0 and splits: "COALESCE(b, c)" and
                    // "lower(c)".
                    items.Add(expressions.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            // The text after the last split is always added, so input with no comma gives one item
            // and a trailing comma gives an empty last item.
            items.Add(expressions.Substring(start).Trim());
            return items;
        }

        private static string Unquote(string name)
        {
            // Only a name wrapped in double quotes is changed: the outer pair is removed and each
            // doubled quote becomes one, so "a""b" becomes a"b.
            return name.StartsWith('"') && name.EndsWith('"') ? name.Substring(1, name.Length - 2).Replace("\"\"", "\"") : name;
        }
    }
}
