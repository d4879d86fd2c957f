/*
 * Data holder for one check constraint on a domain: its name, deferral and validation flags, a
 * type identifier and the source text.
 */
namespace Catalogs.V2
{
    public class PgDomainCheckConstraint
    {
        public string ConName { get; set; }
        public bool ConDeferrable { get; set; }
        public bool ConDeferred { get; set; }
        public bool ConValidated { get; set; }
        public Oid ConTypId { get; set; }
        public bool ConNoInherit { get; set; }
        public string ConSrc { get; set; }
    }
}
