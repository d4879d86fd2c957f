/*
 * Records one object's oid, name and schema on the X side and on the Y side, together with its
 * object type.
 */
using Catalogs;

namespace ScriptPlanning
{
    public class RenamedObject
    {
        public Oid XOid { get; set; }

        public Oid YOid { get; set; }

        public string XName { get; set; }

        public string YName { get; set; }

        public string ObjectType { get; set; }

        public string XSchema { get; set; }

        public string YSchema { get; set; }
    }
}
