/*
 * Gives a type a closed set of named values, each with a number and a display name. Equality,
 * hashing and ordering all use the number alone, so two values with the same number and different
 * names count as equal.
 */
using System;

namespace Utils
{
    /// <summary>A class of named values, each with a number and a display name, compared by number.</summary>
    public abstract class Enumeration<T> : IComparable<T> where T : Enumeration<T>
    {
        protected Enumeration(int value, string displayName)
        {
            Value = value;
            DisplayName = displayName;
        }

        public int Value { get; }

        public string DisplayName { get; }

        public override string ToString() => DisplayName;

        public override bool Equals(object obj) => obj is T other && other.Value == Value;

        public override int GetHashCode() => Value.GetHashCode();

        /// <summary>
        /// A null other takes int.MinValue, so any value sorts after null; a value of int.MinValue
        /// compares equal to null.
        /// </summary>
        public int CompareTo(T other) => Value.CompareTo(other?.Value ?? int.MinValue);

        /// <summary>
        /// The left null check keeps Equals from being called on null; two nulls are equal.
        /// </summary>
        public static bool operator ==(Enumeration<T> left, Enumeration<T> right) => left is null ? right is null : left.Equals(right);

        public static bool operator !=(Enumeration<T> left, Enumeration<T> right) => !(left == right);
    }
}
