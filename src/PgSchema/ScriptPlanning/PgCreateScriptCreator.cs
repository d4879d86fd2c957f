/*
 * Turns a single schema object into its CREATE statement by trying a fixed, ordered list of 36
 * typed scripters, one per object kind. Each scripter pairs a statement builder with the statement
 * type used to tag the result. The first scripter that returns a statement decides the outcome, so
 * the list works as a dispatch table keyed on the object's interface. Builders that depend on
 * scripting options receive the options passed to the call, and the whole list is rebuilt on every
 * call. If no scripter produces a statement, the call ends with an exception naming the object.
 */
using DatabaseObjects;
using Scripting.Statements.Create.Database;
using Scripting.Statements.Create.Aggregate;
using Scripting.Statements.Create.Cast;
using Scripting.Statements.Create.Collation;
using Scripting.Statements.Create.Conversion;
using Scripting.Statements.Create.DataWrapper;
using Scripting.Statements.Create.Domain;
using Scripting.Statements.Create.EventTrigger;
using Scripting.Statements.Create.Extension;
using Scripting.Statements.Create.ForeignServer;
using Scripting.Statements.Create.Function;
using Scripting.Statements.Create.Index;
using Scripting.Statements.Create.MaterializedView;
using Scripting.Statements.Create.Operator;
using Scripting.Statements.Create.OperatorFamily;
using Scripting.Statements.Create.Policy;
using Scripting.Statements.Create.Publication;
using Scripting.Statements.Create.Role;
using Scripting.Statements.Create.Schema;
using Scripting.Statements.Create.Sequence;
using Scripting.Statements.Create.Statistics;
using Scripting.Statements.Create.Subscription;
using Scripting.Statements.Create.Tablespace;
using Scripting.Statements.Create.TextSearchConfiguration;
using Scripting.Statements.Create.TextSearchDictionary;
using Scripting.Statements.Create.TextSearchParser;
using Scripting.Statements.Create.TextSearchTemplate;
using Scripting.Statements.Create.Trigger;
using Scripting.Statements.Create.Type;
using Scripting.Statements.Create.UserMapping;
using Scripting.Statements.Create.View;
using Scripting.Statements.Create.Table;
using System;
using System.Collections.Generic;

namespace ScriptPlanning
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls with different options.
    /// </summary>
    public class PgCreateScriptCreator : ICreateScriptCreator
    {
        /// <summary>
        /// The result is whatever the first scripter to return a non-null statement produces; an
        /// object that none of them scripts raises an exception instead of returning null.
        /// </summary>
        public ScriptStatement CreateChangeScript(ScriptingOptions scriptingOptions, INameable objectToScript)
        {
            // Built fresh per call so that option-dependent builders, such as the table, function,
            // index and sequence statements, use this call's scriptingOptions. Supporting a new
            // object kind means adding an entry here with its builder and its statement type.
            var createScripters = new List<ICreateObjectScripter>
            {
                new CreateObjectScripter<IDatabase>(new CreateDatabaseStatement(), StatementType.CreateDatabase),
                new CreateObjectScripter<ITable>(new CreateTableStatement(scriptingOptions), StatementType.CreateTable),
                new CreateObjectScripter<IView>(new CreateViewStatement(scriptingOptions, false), StatementType.CreateView),
                new CreateObjectScripter<ITrigger>(new CreateTriggerStatement(), StatementType.CreateTrigger),
                new CreateObjectScripter<IFunction>(new CreateFunctionStatement(scriptingOptions), StatementType.CreateFunction),
                new CreateObjectScripter<IRole>(new CreateRoleStatement(), StatementType.CreateRole),
                new CreateObjectScripter<IIndex>(new CreateIndexStatement(scriptingOptions), StatementType.CreateIndex),
                new CreateObjectScripter<ISchema>(new CreateSchemaStatement(scriptingOptions), StatementType.CreateSchema),
                new CreateObjectScripter<ICompositeType>(new CreateCompositeTypeStatement(scriptingOptions), StatementType.CreateCompositeType),
                new CreateObjectScripter<IDomain>(new CreateDomainStatement(scriptingOptions), StatementType.CreateDomain),
                new CreateObjectScripter<IMaterializedView>(new CreateMaterializedViewStatement(), StatementType.CreateMaterializedView),
                new CreateObjectScripter<IExtension>(new CreateExtensionStatement(), StatementType.CreateExtension),
                new CreateObjectScripter<IAccessMethod>(new CreateAccessMethodStatement(), StatementType.CreateAccessMethod),
                new CreateObjectScripter<ICast> (new CreateCastMethodStatement(), StatementType.CreateCast),
                new CreateObjectScripter<IConversion>(new CreateConversionStatement(), StatementType.CreateConversion),
                new CreateObjectScripter<IEventTrigger>(new CreateEventTriggerStatement(), StatementType.CreateEventTrigger),
                new CreateObjectScripter<IForeignDataWrapper>(new CreateForeignDataWrapperStatement(null), StatementType.CreateForeignDataWrapper),
                new CreateObjectScripter<IOperatorFamily>(new CreateOperatorFamilyStatement(), StatementType.CreateOperatorFamily),
                new CreateObjectScripter<ITableSpace>(new CreateTablespaceStatement(scriptingOptions), StatementType.CreateTablespace),
                new CreateObjectScripter<IForeignServer>(new CreateServerStatement(scriptingOptions), StatementType.CreateServer),
                new CreateObjectScripter<ITextSearchParser>(new CreateTextSearchParserStatement(), StatementType.CreateTextSearchParser),
                new CreateObjectScripter<ITextSearchTemplate>(new CreateTextSearchTemplateStatement(), StatementType.CreateTextSearchTemplate),
                new CreateObjectScripter<ITextSearchConfiguration>(new CreateTextSearchConfigStatement(), StatementType.CreateTextSearchConfiguration),
                new CreateObjectScripter<ITextSearchDictionary>(new CreateTextSearchDictionaryStatement(), StatementType.CreateTextSearchDictionary),
                new CreateObjectScripter<IUserMapping>(new CreateUserMappingStatement(), StatementType.CreateUserMapping),
                new CreateObjectScripter<IPublication>(new CreatePublicationStatement(), StatementType.CreatePublication),
                new CreateObjectScripter<ISubscription>(new CreateSubscriptionStatement(), StatementType.CreateSubscription),
                new CreateObjectScripter<IStatistics>(new CreateStatisticsStatement(), StatementType.CreateStatistics),
                new CreateObjectScripter<IPolicy>(new CreatePolicyStatement(), StatementType.CreatePolicy),
                new CreateObjectScripter<IEnum>(new CreateEnumStatement(scriptingOptions), StatementType.CreateEnum),
                new CreateObjectScripter<ICollation>(new CreateCollationStatement(), StatementType.CreateCollation),
                new CreateObjectScripter<ISequence>(new CreateSequenceStatement(scriptingOptions), StatementType.CreateSequence),
                new CreateObjectScripter<IOperator>(new CreateOperatorStatement(), StatementType.CreateOperator),
                new CreateObjectScripter<IForeignTable>(new CreateForeignTableStatement(scriptingOptions), StatementType.CreateForeignTable),
                new CreateObjectScripter<IAggregate>(new CreateAggregateStatement(scriptingOptions), StatementType.CreateAggregate),
                new CreateObjectScripter<IRange>(new CreateRangeStatement(scriptingOptions), StatementType.CreateRange),
            };

            // Order matters only when more than one scripter returns a statement for the same
            // object: the earlier entry wins and later ones are never asked.
            foreach (var createScripter in createScripters)
            {
                // Every scripter up to the first match receives the same object; nothing is caught
                // here, so an exception thrown by any scripter stops the search and propagates to
                // the caller.
                var scriptedStatement = createScripter.GetScript(objectToScript);

                // A null result means this scripter did not script the object, so the search moves
                // on to the next entry.
                if (scriptedStatement != null)
                {
                    return scriptedStatement;
                }
            }

            // Reached only when every scripter returned null, so a caller gets either a statement
            // or this exception.
            throw new Exception($"Failed to create sql for object {objectToScript.Name}");
        }
    }
}
