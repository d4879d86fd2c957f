/*
 * Copies one pg_sequence row, joined with its relation's name, schema, owner and ACL, into a
 * Sequence.
 */
using Utils;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes a sequence from its pg_sequence row.</summary>
    public class SequenceMaker
    {
        /// <summary>
        /// All values are copied unchanged with no defaulting; only the ACL is transformed, into
        /// privileges by FactoryUtils.CreatePrivileges. The oid comes from seqrelid, the sequence's
        /// relation.
        /// </summary>
        public ISequence Create(Catalogs.V2.PgSequence pgSequence)
        {
            return new Sequence
            {
                Oid = pgSequence.SeqRelId.Value,
                Name = pgSequence.RelName,
                SchemaName = pgSequence.RelNamespace,
                Owner = pgSequence.RelOwner,
                DataType = pgSequence.SeqType,
                Start = pgSequence.SeqStart,
                Increment = pgSequence.SeqIncrement,
                MinValue = pgSequence.SeqMin,
                MaxValue = pgSequence.SeqMax,
                Cache = pgSequence.SeqCache,
                Cycle = pgSequence.SeqCycle,
                Privileges = FactoryUtils.CreatePrivileges(pgSequence.RelAcl)
            };
        }
    }
}
