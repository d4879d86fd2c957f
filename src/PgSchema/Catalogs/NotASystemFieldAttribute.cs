using System;

namespace Catalogs
{
    /// <summary>Marks a property of a catalog row that no query reads.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotASystemFieldAttribute : Attribute
    {
    }
}
