namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Named soft filter with an optional penalty on matching results.
    /// </summary>
    public class RestFilter
    {
        public string Name { get; set; }
        public RestFilterExpression Expression { get; set; }

        // Optional: negative values only, otherwise score goes out of bounds.
        public int? Penalty { get; set; }
    }
}
