using System.Collections.Generic;
using System.Linq;
using Comparison.Comparers.Cluster;
using DatabaseObjects;

namespace Comparison
{
    /// <summary>The comparison of one object of database X with its match in database Y: either side is null where the object is only in the other.</summary>
    public class Comparison
    {
        public INameable XObject { get; set; }
        public INameable YObject { get; set; }
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public ComparisonObjectType ComparisonObjectType { get; set; }
        /// <summary>
        /// Both lists start empty, so a comparison with no entries is Identical when both sides
        /// exist.
        /// </summary>
        public List<IDifference> Differences { get; set; } = new List<IDifference>();
        public List<Comparison> SubComparisons { get; set; } = new List<Comparison>();

        /// <summary>
        /// Order matters: a missing Y is checked first, so with both sides null the result is
        /// OnlyInX.
        /// </summary>
        public DiffStatus Status()
        {
            if (YObject == null)
                return DiffStatus.OnlyInX;
            if (XObject == null)
                return DiffStatus.OnlyInY;
            // Recurses through SubComparisons; any non-identical difference or child anywhere
            // below makes the whole Different.
            return Differences.Any(d => d.Status != DiffStatus.Identical) || SubComparisons.Any(s => s.Status() != DiffStatus.Identical)
                ? DiffStatus.Different
                : DiffStatus.Identical;
        }
    }

    /// <summary>A comparison of two objects of one type, X's and Y's.</summary>
    public class Comparison<T> : Comparison where T : INameable
    {
        public T X
        {
            // Casts on each read; an XObject of another type makes this throw
            // InvalidCastException.
            get => (T)XObject;
            set => XObject = value;
        }

        public T Y
        {
            get => (T)YObject;
            set => YObject = value;
        }
    }

    public enum DiffStatus
    {
        Identical,
        Different,
        OnlyInX,
        OnlyInY
    }

    /// <summary>One property that the two objects of a comparison may hold differently.</summary>
    public interface IDifference
    {
        DiffStatus Status { get; }
        DifferenceProperty DifferenceProperty { get; }
        string PropertyName { get; }
        object XValue { get; }
        object YValue { get; }
    }

    public enum DifferenceProperty
    {
        Name,
        Comment,
        Owner,
        Tablespace,
        Query,
        ReturnType,
        ColumnDatatype,
        MaxLength,
        Precision,
        Default,
        Nullable,
        IdentityCol,
        Statistics,
        Storage,
        ConstraintName,
        Deferrable,
        InitiallyDeferred
    }
}
