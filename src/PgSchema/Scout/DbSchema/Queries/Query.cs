/*
 * Holds a query's text, a settable NoOp flag and an optional exception handler. HandleException
 * passes a failure to the handler, or rethrows the failure when there is no handler.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Scout.DbSchema.Queries
{
    public class Query
    {
        public Query(string queryText, Action<Exception> exceptionHandler)
        {
            QueryText = queryText;
            ExceptionHandler = exceptionHandler;
        }

        public string QueryText { get; }

        public bool NoOp { get; set; }

        private Action<Exception> ExceptionHandler { get; }

        public void HandleException(Exception exception)
        {
            if (ExceptionHandler == null)
            {
                // ExceptionDispatchInfo rethrows with the original stack trace, and Throw never
                // returns, so the handler call below is reached only when a handler exists.
                ExceptionDispatchInfo.Capture(exception).Throw();
            }

            ExceptionHandler(exception);
        }
    }
}
