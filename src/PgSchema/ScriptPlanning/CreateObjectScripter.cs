/*
 * Wraps one kind of schema object in a script statement. It casts the object to T, has the
 * Statement<T> builder given at construction build the text, and tags the result with the fixed
 * StatementType.
 */
using System.Data;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting;

namespace ScriptPlanning
{
    public class CreateObjectScripter<T> : ICreateObjectScripter where T : class
    {
        public CreateObjectScripter(Statement<T> createStatementBuilder, StatementType statementType)
        {
            this.CreateStatementBuilder = createStatementBuilder;
            this.StatementType = statementType;
        }
        
        private Statement<T> CreateStatementBuilder { get; }
        private StatementType StatementType { get; }
        
        public ScriptStatement GetScript(INameable objectToScript)
        {
            var castObject = objectToScript as T;

            // Null results when the object is null or is not a T. It is returned to the caller
            // instead of throwing, so callers must check it.
            if (castObject == null)
            {
                return null;
            }

            return new ScriptStatement(CreateStatementBuilder.Build(castObject), StatementType);

        }
    }
}
