/*
 * Data holder for one function or procedure: name, schema, owner, language, cost and row
 * estimates, behaviour flags, return type and schema, argument details, source, binary, settings,
 * privileges, kind, parallel mode and comment. It has no logic of its own.
 */
namespace Catalogs.V2
{
    public class PgProc
    {
        public Oid Oid { get; set; }
        public string ProName { get; set; }
        public string ProNamespace { get; set; }
        public string ProOwner { get; set; }
        public string ProLang { get; set; }
        public float ProCost { get; set; }
        public float ProRows { get; set; }
        public bool ProSecDef { get; set; }
        public bool ProLeakProof { get; set; }
        public bool ProIsStrict { get; set; }
        public bool ProIsWindow { get; set; }
        public bool ProRetSet { get; set; }
        public string ProVolatile { get; set; }
        public short ProNArgDefaults { get; set; }
        public string ProRetType { get; set; }
        public string ProRetTypeSchema { get; set; }
        /// <summary>
        /// Argument types appear in two forms: ProArgTypes as a single string and ProAllArgTypes as
        /// an identifier array.
        /// </summary>
        public string ProArgTypes { get; set; }
        public Oid[] ProAllArgTypes { get; set; }
        public char[] ProArgModes { get; set; }
        public string[] ProArgNames { get; set; }
        public string ProArgDefaults { get; set; }
        public string ProSrc { get; set; }
        public string ProBin { get; set; }
        public string[] ProConfig { get; set; }
        public string ProAcl { get; set; }
        /// <summary>
        /// ProKind is a single character, while ProVolatile and ProParallel are held as strings.
        /// </summary>
        public char ProKind { get; set; }
        public string ProParallel { get; set; }
        public string Comment { get; set; }
    }
}
