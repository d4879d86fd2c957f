/*
 * Links a publication, by PrPubId, to one relation named by text.
 */
namespace Catalogs
{
    public class PgPublicationRel
    {
        public Oid PrPubId { get; set; }
        public Oid PrRelId { get; set; }
        public string RelName { get; set; }
        public string RelNamespace { get; set; }
    }
}
