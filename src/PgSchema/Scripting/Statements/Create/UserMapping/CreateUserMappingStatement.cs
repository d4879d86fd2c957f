/*
 * Builds CREATE USER MAPPING FOR a user on a server, with that mapping's generic options.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.DataWrapper;

namespace Scripting.Statements.Create.UserMapping
{
    /// <summary>CREATE USER MAPPING FOR a role (or PUBLIC) on a server.</summary>
    public class CreateUserMappingStatement : Statement<IUserMapping>
    {
        public override Node Build(IUserMapping obj)
        {
            // Only the exact lowercase name "public" becomes the PUBLIC keyword. Any other name,
            // including "PUBLIC", goes through Nodes.Name.
            var user = obj.UserName == "public" ? (Node)KeyWords.PUBLIC : Nodes.Name(obj.UserName);

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, "USER MAPPING", KeyWords.FOR, user,
                KeyWords.SERVER, Nodes.Name(obj.ServerName),
                GenericOptions.Build(obj.Options, NonTerminalType.USER_MAPPING_OPTIONS),
                Nodes.Terminator());
        }
    }
}
