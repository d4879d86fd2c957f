using System.Collections.Generic;
using Comparison.Comparers.Cluster;

namespace Scripting.Differences.Interfaces
{
    /// <summary>Privileges of one grantee on one object: the object's name and kind, the grantee (empty for PUBLIC) and the privilege names.</summary>
    public class NewPrivilegesDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public ComparisonObjectType ComparisonObjectType { get; set; }
        public string Grantee { get; set; }
        /// <summary>
        /// Starts empty, never null. Holds one entry per privilege name for this grantee on this
        /// object.
        /// </summary>
        public List<string> Privileges { get; set; } = new List<string>();
    }
}
