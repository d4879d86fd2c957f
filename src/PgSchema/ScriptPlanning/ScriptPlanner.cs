/*
 * Builds a ScriptPlan from a set of comparisons by handing the same plan object to each configured
 * planner in list order. Later planners therefore see whatever earlier ones have put into it.
 */
using System;
using System.Collections.Generic;
using Comparison;
using Scripting.Statements.Create.Table;
using ScriptPlanning;

namespace ScriptPlanning
{
    public class ScriptPlanner
    {
        private IList<Planner> Planners { get; set; }

        public ScriptPlanner(IEnumerable<Planner> planners)
        {
            // Copies the planners, so later changes to the caller's sequence do not affect this
            // planner list.
            Planners = new List<Planner>(planners);
        }

        public ScriptPlan Plan(IEnumerable<Comparison.Comparison> comparisons, ScriptingDirection scriptingDirection = ScriptingDirection.DeployingToY, ScriptingOptions scriptingOptions = null, IComparisonModelsQuerier comparisonModelsQuerier = null)
        {
            // Callers may omit options; a default ScriptingOptions is then passed to every
            // planner.
            scriptingOptions = scriptingOptions ?? new ScriptingOptions();

            var plan = new ScriptPlan(comparisons, scriptingDirection);

            // Order matters, because each planner works on the plan left by the previous ones.
            foreach (var planner in Planners)
                planner.Plan(plan, scriptingOptions, comparisonModelsQuerier);

            return plan;
        }
    }
}
