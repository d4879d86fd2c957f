/*
 * Builds each Trigger in a single pass over one catalog row, turning bit tests into a level, a
 * timing and an event list. Missing condition and transition table names become empty strings.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes a trigger from its pg_trigger row, decoding the tgtype bits.</summary>
    public class TriggerMaker
    {
        /// <summary>
        /// Masks over TgType; several event bits can be set at once, and a clear row bit means a
        /// statement-level trigger.
        /// </summary>
        private const int TypeRow = 1 << 0;
        private const int TypeBefore = 1 << 1;
        private const int TypeInsert = 1 << 2;
        private const int TypeDelete = 1 << 3;
        private const int TypeUpdate = 1 << 4;
        private const int TypeTruncate = 1 << 5;
        private const int TypeInstead = 1 << 6;

        public ITrigger Create(Catalogs.V2.PgTrigger row)
        {
            int type = row.TgType;

            // Events are always listed in the order insert, delete, update, truncate, whatever
            // order the bits stand for.
            var events = new List<TriggerEvent>();
            if ((type & TypeInsert) != 0)
            {
                events.Add(TriggerEvent.Insert);
            }
            if ((type & TypeDelete) != 0)
            {
                events.Add(TriggerEvent.Delete);
            }
            if ((type & TypeUpdate) != 0)
            {
                events.Add(TriggerEvent.Update);
            }
            if ((type & TypeTruncate) != 0)
            {
                events.Add(TriggerEvent.Truncate);
            }

            // INSTEAD OF is tested before BEFORE, so it wins if both bits are set, and with
            // neither the timing is AFTER. TgType 7 (row 1 + before 2 + insert 4) gives a
            // row-level BEFORE INSERT trigger. A '\0' Enabled code becomes 'O'.
            return new Trigger
            {
                Oid = row.Oid.Value,
                Name = row.TgName,
                SchemaName = row.RelationNspName,
                TableName = row.RelationName,
                TableSchemaName = row.RelationNspName,
                FunctionName = row.FunctionName,
                FunctionSchemaName = row.FunctionNspName,
                ForEachRow = (type & TypeRow) != 0,
                Timing = (type & TypeInstead) != 0 ? TriggerTiming.InsteadOf : (type & TypeBefore) != 0 ? TriggerTiming.Before : TriggerTiming.After,
                Events = events,
                Condition = row.TgQual ?? string.Empty,
                OldTableName = row.TgOldTable ?? string.Empty,
                NewTableName = row.TgNewTable ?? string.Empty,
                Enabled = row.TgEnabled == '\0' ? 'O' : row.TgEnabled
            };
        }
    }
}
