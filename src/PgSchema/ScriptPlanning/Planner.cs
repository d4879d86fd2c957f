/*
 * Base for planners that turn a schema comparison into statements on a ScriptPlan. Callers may use
 * the three-argument Plan, which forwards to the two-argument one, and subclasses override
 * whichever one they need; the base two-argument Plan adds nothing. The protected helpers read
 * script.FullComparison and pick the comparisons to create, drop or alter for a type T, using
 * script.Direction to decide which side is the target.
 */
using System.Collections.Generic;
using System.Linq;
using Comparison;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Create.Table;
using ScriptPlanning.Interfaces;

namespace ScriptPlanning
{
    public abstract class Planner
    {
        /// <summary>
        /// Discards the comparison querier and delegates, so a subclass that only overrides the
        /// two-argument Plan still runs when called this way.
        /// </summary>
        public virtual void Plan(ScriptPlan script, ScriptingOptions scriptingOptions,
            IComparisonModelsQuerier comparisonModelsQuerier)
        {
            Plan(script, scriptingOptions);
        }

        public virtual void Plan(ScriptPlan script, ScriptingOptions scriptingOptions)
        {

        }

        protected List<Comparison<T>> ObjectsToBeCreated<T>(ScriptPlan script)
            where T : DatabaseObjects.INameable
        {
            // When deploying to X, an object that exists only in Y must be created in X; for any
            // other direction, an object only in X is created on the other side.
            DiffStatus createStatus = script.Direction == ScriptingDirection.DeployingToX ? DiffStatus.OnlyInY : DiffStatus.OnlyInX;
            var comparisonsToCreate = script.FullComparison.Where(c => c.Status() == createStatus)
                .ToList();

            List<Comparison<T>> result = new List<Comparison<T>>();

            foreach (var diff in comparisonsToCreate)
            {
                if ((createStatus == DiffStatus.OnlyInX && diff.XObject is T)
                || (createStatus == DiffStatus.OnlyInY && diff.YObject is T))
                {
                    result.Add(diff as Comparison<T>);
                }
            }

            return result;
        }

        protected List<Comparison.Comparison> ObjectsToBeDropped<T>(ScriptPlan script)
        {
            // Mirror of the create rule: deploying to X drops what exists only in X, and any other
            // direction drops what exists only in Y.
            DiffStatus dropStatus = script.Direction == ScriptingDirection.DeployingToX ? DiffStatus.OnlyInX : DiffStatus.OnlyInY;
            var comparisonsToDrop = script.FullComparison.Where(c => c.Status() == dropStatus)
                .ToList();

            // Starts from every comparison with the drop status and then removes those whose
            // object on that side is not a T; unlike the other helpers, T has no INameable
            // constraint here.
            List<Comparison.Comparison> result = new List<Comparison.Comparison>(comparisonsToDrop);

            foreach (var diff in comparisonsToDrop)
            {
                if ((dropStatus == DiffStatus.OnlyInX && !(diff.XObject is T))
                 || (dropStatus == DiffStatus.OnlyInY && !(diff.YObject is T)))
                {
                    result.Remove(diff);
                }
            }

            return result;
        }

        protected List<Comparison<T>> ObjectsToBeAltered<T>(ScriptPlan script)
            where T : DatabaseObjects.INameable
        {
            var differentObjects = script.FullComparison.Where(c => c.Status() == DiffStatus.Different)
                .ToList();

            var result = new List<Comparison<T>>();

            foreach (var diff in differentObjects)
            {
                // Both sides must be a T, and the result does not depend on script.Direction.
                if (diff.XObject is T && diff.YObject is T)
                {
                    result.Add(diff as Comparison<T>);
                }
            }

            return result;
        }
    }
}
