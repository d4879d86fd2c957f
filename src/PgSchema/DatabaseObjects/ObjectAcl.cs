using System.Collections.Generic;

namespace DatabaseObjects
{
    /// <summary>One aclitem: what a grantor granted a grantee (an empty grantee is PUBLIC). Named after its grantee.</summary>
    public class ObjectAcl : DatabaseObjectName
    {
        public string Grantee { get; set; }
        public string Grantor { get; set; }
        /// <summary>
        /// Starts empty, so even a grant with no privileges has a list.
        /// </summary>
        public List<string> Privileges { get; set; } = new List<string>();
    }
}
