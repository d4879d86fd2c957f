/*
 * Holds export settings, defaulting to an empty schema-name list and a new ScriptingOptions. The
 * setters are internal, so only this assembly can replace either value.
 */
using System.Collections.Generic;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    public class ScriptsFolderOptions
    {
        public ScriptsFolderOptions()
        {
            SchemaNames = new List<string>();
            ScriptingOptions = new ScriptingOptions();
        }
        public List<string> SchemaNames { get; internal set; }
        public ScriptingOptions ScriptingOptions { get; internal set; }
    }
}
