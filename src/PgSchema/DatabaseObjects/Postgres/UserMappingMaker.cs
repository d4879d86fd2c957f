/*
 * Builds a UserMapping from its catalog row, with its Oid taken from UmId and no schema. The name
 * is made by joining user and server, so user app and server remote give app_remote, and null
 * options become an empty list.
 */
using System.Collections.Generic;
using System.Linq;

namespace DatabaseObjects.Postgres
{
    public class UserMappingMaker
    {
        public IUserMapping Create(Catalogs.PgUserMapping pgUserMapping)
        {
            return new UserMapping
            {
                Oid = pgUserMapping.UmId.Value,
                Name = pgUserMapping.UseName + "_" + pgUserMapping.SrvName,
                SchemaName = string.Empty,
                UserName = pgUserMapping.UseName,
                ServerName = pgUserMapping.SrvName,
                Options = pgUserMapping.UmOptions?.ToList() ?? new List<string>()
            };
        }
    }
}
