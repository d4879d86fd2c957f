/*
 * Scripts CREATE COLLATION with its provider and locale settings, then the owner statement built
 * from the same name node.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Collation
{
    /// <summary>CREATE COLLATION name (PROVIDER, LOCALE or LC_COLLATE and LC_CTYPE), then its owner.</summary>
    public class CreateCollationStatement : Statement<ICollation>
    {
        public override Node Build(ICollation collation)
        {
            var name = Nodes.Name(collation.SchemaName, collation.Name);

            // Provider code 'i' is written as icu and any other code as libc; the comma in the
            // provider node separates it from the locale settings.
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.DEFINITION,
                    KeyWords.CREATE,
                    "COLLATION",
                    name,
                    "(",
                    new Node(NonTerminalType.COLLATION_PROVIDER, "PROVIDER", "=", collation.Provider == 'i' ? "icu" : "libc", ","),
                    Locale(collation),
                    ")",
                    Nodes.Terminator()),
                Nodes.Owner("COLLATION", name, collation.Owner, null));
        }

        private static Node Locale(ICollation collation)
        {
            // Equal values collapse into one setting, so both set to 'C' give LOCALE = 'C';
            // differing values write LC_COLLATE and LC_CTYPE separated by a comma.
            if (collation.LcCollate == collation.LcCType)
            {
                return new Node(NonTerminalType.COLLATION_LOCALE, "LOCALE", "=", Nodes.StringConstant(collation.LcCollate));
            }

            return new Node(NonTerminalType.COLLATION_LOCALE, "LC_COLLATE", "=", Nodes.StringConstant(collation.LcCollate), ",", "LC_CTYPE", "=", Nodes.StringConstant(collation.LcCType));
        }
    }
}
