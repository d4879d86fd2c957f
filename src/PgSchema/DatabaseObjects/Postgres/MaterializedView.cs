/*
 * Adds the defining query and populated flag to a relation.
 */
using Catalogs;

namespace DatabaseObjects.Postgres
{
    public class MaterializedView : Relation, IMaterializedView
    {
        public string Query { get; set; }
        public bool WithData { get; set; }
    }
}
