/*
 * One user mapping: server and user by name, options as strings.
 */
namespace Catalogs
{
    public class PgUserMapping
    {
        public Oid UmId { get; set; }
        public string SrvName { get; set; }
        public string UseName { get; set; }
        public string[] UmOptions { get; set; }
    }
}
