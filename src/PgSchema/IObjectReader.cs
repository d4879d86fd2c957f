/*
 * Declares reading from a database connection, reporting objects and progress through callbacks.
 */
using System;
using System.Data.Common;

public interface IObjectReader
{
    void Read(DbConnection connection, Action<object> objectCreated, Action<string> progressReporter, Func<bool>? shouldCancel = null);
}
