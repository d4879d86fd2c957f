using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>A foreign key constraint of the table Name in SchemaName whose deferrability is to be made as it is in ConstraintToAlter, the source's constraint.</summary>
    public class AlterFkDeferrabilityDifference : TableDifference
    {
        public IForeignKeyConstraint ConstraintToAlter { get; set; }
        /// <summary>
        /// Independent flags; either or both may be true, naming which setting to change.
        /// </summary>
        public bool DeferrableDifferent { get; set; }
        public bool InitiallyDeferredDifferent { get; set; }
    }
}
