namespace Scripting.Statements.Create.Table
{
    /// <summary>
    /// Options shared by the CREATE statements; a new instance has IgnoreOwner false, which keeps
    /// owner statements.
    /// </summary>
    public class ScriptingOptions
    {
        /// <summary>Leave out the statements that set an object's owner.</summary>
        public bool IgnoreOwner { get; set; }
    }
}
