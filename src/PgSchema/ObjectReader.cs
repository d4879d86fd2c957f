/*
 * Turns the rows of one catalog query into objects of type T by reflection and passes each
 * finished object to a callback, one row at a time. The query comes from Queries for T and the
 * connection, and that query's own handler deals with any failure.
 */
using Catalogs;
using Scout.DbSchema.Queries;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

public class ObjectReader<T> : IObjectReader
{
    private Queries Queries { get; set; }
    private string Description { get; set; }

    public ObjectReader(Queries queries, string objectDescription)
    {
        this.Queries = queries;
        Description = objectDescription;
    }

    public void Read(DbConnection connection, Action<object> objectCreated, Action<string> progressReporter, Func<bool>? shouldCancel = null)
    {
        Type rowType = typeof(T);

        Query query = Queries.GetQueryForType(rowType, connection);

        // A no-op query returns before any progress message or command.
        if (query.NoOp)
        {
            return;
        }

        shouldCancel ??= (() => false);

        progressReporter($"Reading {Description}.");

        using DbCommand command = connection.CreateCommand();

        try
        {
            if (shouldCancel())
            {
                return;
            }
            command.CommandText = query.QueryText;
            using var reader = command.ExecuteReader();

            // Computed once per read: every public property of T except those marked
            // NotASystemField, each needing a matching column.
            List<System.Reflection.PropertyInfo> propertyInfos =
                rowType.GetProperties()
                .Where(p => !p.GetCustomAttributes(false).Any(a => a is NotASystemFieldAttribute))
                .ToList();

            while (reader.Read())
            {
                // A cancel during the read returns without the finished message.
                if (shouldCancel())
                {
                    return;
                }

                object createdObject = Activator.CreateInstance(rowType);

                foreach (var propertyInfo in propertyInfos)
                {
                    // Columns are looked up by the lowercased property name, so a property RelName
                    // reads column relname.
                    object readValue = reader[propertyInfo.Name.ToLower()];
                    if (readValue is DBNull)
                    {
                        propertyInfo.SetValue(createdObject, null);
                    }
                    else if (propertyInfo.PropertyType == typeof(Oid))
                    {
                        // The unboxing cast succeeds only when the provider returns exactly uint;
                        // any other type throws into the catch below.
                        propertyInfo.SetValue(createdObject, new Oid { Value = (uint)readValue });
                    }
                    else if (propertyInfo.PropertyType == typeof(Oid[]))
                    {
                        var oidValues = (uint[])readValue;
                        propertyInfo.SetValue(createdObject, oidValues.Select(o => new Oid { Value = o }).ToArray());
                    }
                    else
                    {
                        // Every other type goes through Convert.ChangeType, for example a short
                        // column value into an int property.
                        propertyInfo.SetValue(createdObject, Convert.ChangeType(readValue, propertyInfo.PropertyType));
                    }
                }

                objectCreated(createdObject);
            }
        }
        catch (Exception e)
        {
            // A failure ends the read at the failing row; unless the handler rethrows, the
            // finished message is still reported.
            query.HandleException(e);
        }

        progressReporter($"Finished reading {Description}.");
    }
}
