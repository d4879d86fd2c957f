/*
 * Turns the catalog's subscriptions for the current database into lazy creators. Each creator
 * carries the subscription's name and an empty schema name from the start, and builds the full
 * subscription through one shared SubscriptionMaker only when its delegate runs. The string
 * overload only wraps a non-blank schema name into a list before calling the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class SubscriptionsGetter
    {
        public static List<DatabaseObjectCreator<ISubscription>> GetSubscriptions(PgCatalog catalog, string schemaName = null)
        {
            return GetSubscriptions(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ISubscription>> GetSubscriptions(PgCatalog catalog, List<string> schemaNames = null)
        {
            var subscriptions = new List<DatabaseObjectCreator<ISubscription>>();

            var subscriptionMaker = new SubscriptionMaker();

            foreach (var pgSubscription in catalog.PgSubscriptions)
            {
                // A row whose SubDb differs from the catalog's current database name gets no
                // creator at all.
                if (pgSubscription.Value.SubDb != catalog.CurrentDatabaseName)
                {
                    continue;
                }

                subscriptions.Add(new DatabaseObjectCreator<ISubscription>(() =>
                    {
                        return subscriptionMaker.Create(pgSubscription.Value);
                    })
                    {
                        Name = pgSubscription.Value.SubName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return subscriptions;
        }
        
    }
}
