namespace ScriptPlanning
{
    /// <summary>Which database a script changes: DeployingToY makes Y like X, DeployingToX makes X like Y.</summary>
    public enum ScriptingDirection
    {
        /// <summary>
        /// Planners use this value to choose the target object, and they take the new value from
        /// the opposite side.
        /// </summary>
        DeployingToY,
        DeployingToX
    }
}
