namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// How a memory's fuzzy index trades recall for speed.
    /// </summary>
    public class RestFuzzyIndexTuningSettings
    {
        public int MinScoreIncrease { get; set; }

        public int MinSearchVectorLengthSourceWordIndex { get; set; }

        public int MinSearchVectorLengthSourceCharIndex { get; set; }

        public int MinSearchVectorLengthTargetWordIndex { get; set; }

        public int MinSearchVectorLengthTargetCharIndex { get; set; }
    }
}
