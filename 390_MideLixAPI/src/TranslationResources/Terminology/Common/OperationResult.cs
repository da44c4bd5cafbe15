namespace MideLix.API.TranslationResources.Terminology.Common
{
    /// <summary>
    /// Whether an operation succeeded, and its error when not.
    /// </summary>
    public class OperationResult
    {
        public bool Success { get; set; }

        public string Error { get; set; }
    }
}
