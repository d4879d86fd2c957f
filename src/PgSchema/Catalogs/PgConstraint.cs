/*
 * One constraint row whose fields cover every kind, so the check, unique and foreign-key maps in
 * PgCatalog all hold this type; ConType is a one-character code.
 */
namespace Catalogs
{
    public class PgConstraint
    {
        public Oid Oid { get; set; }
        public string ConName { get; set; }
        public Oid ConNamespace { get; set; }
        public char ConType { get; set; }
        public bool ConDeferrable { get; set; }
        public bool ConDeferred { get; set; }
        public bool ConValidated { get; set; }
        public Oid ConRelId { get; set; }
        public Oid ConTypId { get; set; }
        public Oid ConIndId { get; set; }
        public Oid ConFRelId { get; set; }
        /// <summary>
        /// Name and schema of the ConFRelId relation, kept as text beside its oid.
        /// </summary>
        public string ReferencedTableName { get; set; }
        public string ReferencedTableSchema { get; set; }
        public char ConFUpdType { get; set; }
        public char ConFDelType { get; set; }
        public char ConFMatchType { get; set; }
        public bool ConIsLocal { get; set; }
        public int ConInhCount { get; set; }
        public bool ConNoInherit { get; set; }
        /// <summary>
        /// Column numbers of the constrained relation, matching AttNum values rather than list
        /// positions.
        /// </summary>
        public short[] ConKey { get; set; }
        /// <summary>
        /// Referenced column numbers, paired by index with ConKey: ConKey[0] points to ConFKey[0].
        /// </summary>
        public short[] ConFKey { get; set; }
        public Oid[] ConPfEqOp { get; set; }
        public Oid[] ConPpEqOp { get; set; }
        public Oid[] ConFfEqOp { get; set; }
        public Oid[] ConExclOp { get; set; }
        public string ConBin { get; set; }
        public string ConSrc { get; set; }
        public string IndTablespace { get; set; }
    }
}
