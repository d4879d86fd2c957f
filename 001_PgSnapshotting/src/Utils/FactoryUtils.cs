using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;

namespace Utils
{
    public static class FactoryUtils
    {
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

            foreach (var aclItem in SplitItems(aclItems.Trim().TrimStart('{').TrimEnd('}')))
            {
                var equals = aclItem.LastIndexOf('=', aclItem.LastIndexOf('/'));
                var slash = aclItem.LastIndexOf('/');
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

        private static IEnumerable<string> SplitItems(string aclItems)
        {
            var inQuotes = false;
            var start = 0;
            for (int i = 0; i < aclItems.Length; i++)
            {
                if (aclItems[i] == '"')
                {
                    inQuotes = !inQuotes;
                }
                else if (aclItems[i] == ',' && !inQuotes)
                {
                    yield return aclItems.Substring(start, i - start);
                    start = i + 1;
                }
            }
            if (start < aclItems.Length)
            {
                yield return aclItems.Substring(start);
            }
        }

        private static string Unquote(string name)
        {
            return name.StartsWith('"') && name.EndsWith('"') ? name.Substring(1, name.Length - 2).Replace("\"\"", "\"") : name;
        }
    }
}
