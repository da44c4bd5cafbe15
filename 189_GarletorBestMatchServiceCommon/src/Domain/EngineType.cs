namespace Garletor.BestMatchService.Common.Domain
{
    /// <summary>
    /// Kind of machine translation engine.
    /// </summary>
    public enum EngineType
    {
        Unknown,
        Baseline,
        Custom,
        Vertical,
        Neural
    }
}
