namespace ScriptPlanning
{
    /// <summary>What the caller that made the comparisons can answer about their models; planners may be given none.</summary>
    public interface IComparisonModelsQuerier
    {
    }
}
