namespace Scripting.Differences.Interfaces
{
    /// <summary>One column's new nullability: true where it allows NULL, false where it is NOT NULL.</summary>
    public class ColumnNullableDifference
    {
        public string Name { get; set; }
        /// <summary>
        /// Unset, this is false, which means NOT NULL.
        /// </summary>
        public bool Nullable { get; set; }
    }
}
