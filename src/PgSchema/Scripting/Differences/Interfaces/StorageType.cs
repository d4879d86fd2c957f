namespace Scripting.Differences.Interfaces
{
    /// <summary>A column's storage, valued as pg_attribute.attstorage's letter: (StorageType)'x' is Extended.</summary>
    public enum StorageType
    {
        /// <summary>
        /// Each value is the character code of its letter, so 'p' is 112.
        /// </summary>
        Plain = 'p',
        External = 'e',
        Main = 'm',
        Extended = 'x'
    }
}
