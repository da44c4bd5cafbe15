namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Tuning of the fuzzy indexes of a translation memory.
    /// </summary>
    public class RestFuzzyIndexTuningSettings
    {
        public int MinScoreIncrease { get; set; }
        public int MinSearchVectorLengthSourceWordIndex { get; set; }
        public int MinSearchVectorLengthTargetWordIndex { get; set; }
        public int MinSearchVectorLengthSourceCharIndex { get; set; }
        public int MinSearchVectorLengthTargetCharIndex { get; set; }
    }
}
