namespace MideLix.API.TranslationResources.Terminology
{
    /// <summary>
    /// How a terminology provider is shown in lists.
    /// </summary>
    public class TerminologyProviderDisplayInfo
    {
        public string Name { get; set; }

        public string TooltipText { get; set; }
    }
}
