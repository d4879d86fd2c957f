/*
 * Plans privilege revocations for objects whose comparison is Different. For each such object it
 * takes the ACL item sub-comparisons that are only in Y or that differ. It emits one statement per
 * item, built from the Y side's grantee and the privileges present only in Y. The options, the
 * querier and script.Direction are not consulted.
 */
using System.Linq;
using ScriptPlanning.Interfaces;
using Comparison;
using Comparison.Comparers.Cluster;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    public class RevokePrivilegesPlanner : Planner
    {
        public override void Plan(ScriptPlan script, Scripting.Statements.Create.Table.ScriptingOptions scriptingOptions,
            IComparisonModelsQuerier comparisonModelsQuerier)
        {
            // Only top-level comparisons marked Different are scanned, so ACL changes beneath
            // objects with any other status are not planned here.
            var differentObjects = script.FullComparison.Where(c => c.Status() == DiffStatus.Different)
                .ToList();

            differentObjects
                .ForEach(d =>
                {
                    var aclItemsToRevoke = d.SubComparisons
                    .Where(s => 
                        s.ComparisonObjectType == ComparisonObjectType.AclItem
                        && (s.Status() == DiffStatus.OnlyInY
                         || s.Status() == DiffStatus.Different))
                         .ToList();

                    if (aclItemsToRevoke.Count > 0)
                    {
                        aclItemsToRevoke
                            .ForEach(p =>
                            {
                                RevokePrivilegesStatement statement = new RevokePrivilegesStatement();

                                // The grantee always comes from the Y side, for both OnlyInY and
                                // Different items.
                                string grantee = (p.YObject as DatabaseObjects.ObjectAcl).Grantee;

                                // Privileges lists the names of the item's sub-comparisons found
                                // only in Y. An item with SELECT and UPDATE in Y but only SELECT
                                // in X yields just UPDATE.
                                ScriptStatement scriptStatement = new ScriptStatement(statement.Build(new NewPrivilegesDifference()
                                {
                                    ComparisonObjectType = d.ComparisonObjectType,
                                    Privileges = p.SubComparisons.Where(s => s.Status() == DiffStatus.OnlyInY)
                                 .Select(s => s.Name).ToList(),
                                    Grantee = grantee,
                                    SchemaName = d.SchemaName,
                                    Name = d.Name
                                }), StatementType.GrantPrivileges);
                                script.AddScriptStatement(scriptStatement, p.YObject, d);
                            });
                    }
                });
        }
    }
}
