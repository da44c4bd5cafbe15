namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// A named filter expression with an optional penalty.
    /// </summary>
    public class RestFilter
    {
        public string Name { get; set; }

        public RestFilterExpression Expression { get; set; }

        /// <summary>
        /// The penalty for this filter. Must be between 0 and 100 or null.
        /// If null, the penalty is 0 for best matches only and 30 for fuzzy matches.
        /// </summary>
        public int? Penalty { get; set; }
    }
}
