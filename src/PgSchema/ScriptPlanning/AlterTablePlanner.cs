/*
 * Defines the per-object alter planner contract and two composite planners that fan out over it.
 * Each composite holds the planners passed to its constructor. For every object comparison that
 * ObjectsToBeAltered returns for the plan, it calls each held planner in constructor-argument
 * order, passing the same plan and options through.
 */
using System.Linq;
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;
using Utils;

namespace ScriptPlanning
{
    public interface IAlterPlanner<T> where T : INameable
    {
        /// <summary>
        /// Implementations inspect one comparison and may add statements to script; they return
        /// nothing.
        /// </summary>
        void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<T> tableComparison);
    }

    public class AlterTablePlanner : Planner
    {
        /// <summary>
        /// Planners run in this array's order for every table comparison.
        /// </summary>
        private readonly IAlterPlanner<ITable>[] m_AlterTablePlanners;

        public AlterTablePlanner(params IAlterPlanner<ITable>[] alterTablePlanners)
        {
            m_AlterTablePlanners = alterTablePlanners;
        }

        public override void Plan(ScriptPlan script, ScriptingOptions scriptingOptions)
        {
            foreach (var tableComparison in ObjectsToBeAltered<ITable>(script))
            {
                foreach (var tablePlanner in m_AlterTablePlanners)
                {
                    tablePlanner.Plan(script, scriptingOptions, tableComparison);
                }
            }
        }
    }

    /// <summary>
    /// Generic counterpart of AlterTablePlanner for any nameable object type. It copies the
    /// constructor arguments into a list with ToList.
    /// </summary>
    public class AlterPlanner<T> : Planner where T : INameable
    {
        public AlterPlanner(params IAlterPlanner<T>[] alterPlanners)
        {
            AlterPlanners = alterPlanners.ToList();
        }

        private System.Collections.Generic.List<IAlterPlanner<T>> AlterPlanners { get; }

        public override void Plan(ScriptPlan script, ScriptingOptions scriptingOptions)
        {
            foreach (var tableComparison in ObjectsToBeAltered<T>(script))
            {
                foreach (var planner in AlterPlanners)
                {
                    planner.Plan(script, scriptingOptions, tableComparison);
                }
            }
        }
    }
}
