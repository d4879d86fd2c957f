/*
 * Holds one property's values for objects X and Y and works out how they compare.
 */
using DatabaseObjects;

namespace Comparison.Difference
{
    /// <summary>How the objects X and Y of one type hold one property.</summary>
    public class Difference<T> : IDifference where T : INameable
    {
        public T X { get; set; }
        public T Y { get; set; }
        public object XValue { get; set; }
        public object YValue { get; set; }
        public DifferenceProperty DifferenceProperty { get; set; }
        public string PropertyName => DifferenceProperty.ToString();

        public DiffStatus Status
        {
            get
            {
                // Y is checked first, so when both objects are null the status is OnlyInX.
                if (Y == null)
                    return DiffStatus.OnlyInX;
                if (X == null)
                    return DiffStatus.OnlyInY;
                // Static Equals treats two nulls as equal and compares boxed numbers by value, so
                // 5 and 5 give Identical.
                return Equals(XValue, YValue) ? DiffStatus.Identical : DiffStatus.Different;
            }
        }
    }
}
