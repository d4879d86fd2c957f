/*
 * Declares a view with its query text, option strings, columns, the objects it depends on and its
 * privileges. It also declares the view column interface and a plain implementation of it.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IView : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string Comment { get; set; }
        string Query { get; set; }
        List<string> Options { get; set; }
        List<IViewColumn> Columns { get; set; }
        List<DatabaseObjectName> Dependencies { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }

    public interface IViewColumn : INameable
    {
        string Default { get; set; }
        string Comment { get; set; }
    }

    /// <summary>
    /// Gets Name and SchemaName from DatabaseObjectName and adds only the column's default
    /// expression and comment.
    /// </summary>
    public class ViewColumn : DatabaseObjectName, IViewColumn
    {
        public string Default { get; set; }
        public string Comment { get; set; }
    }
}
