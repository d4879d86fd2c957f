/*
 * Builds a Subscription from one pg_subscription row. Subscriptions are not in a schema, so
 * SchemaName is empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace DatabaseObjects.Postgres
{
    public class SubscriptionMaker
    {
        /// <summary>
        /// Only the connection string and the publication list are defaulted, to an empty string
        /// and an empty list. A null slot name or sync commit value passes through as null.
        /// </summary>
        public ISubscription Create(Catalogs.PgSubscription pgSubscription)
        {
            return new Subscription
            {
                Name = pgSubscription.SubName,
                SchemaName = string.Empty,
                Oid = pgSubscription.Oid.Value,
                Owner = pgSubscription.SubOwner,
                DatabaseName = pgSubscription.SubDb,
                Enabled = pgSubscription.SubEnabled,
                SynchronousCommit = pgSubscription.SubSyncCommit,
                ConnectionInfo = pgSubscription.SubConnInfo ?? string.Empty,
                SlotName = pgSubscription.SubSlotName,
                Publications = pgSubscription.SubPublications?.ToList() ?? new List<string>()
            };
        }
    }
}
