namespace MideLix.API.TranslationResources.Terminology.Definition
{
    /// <summary>
    /// A filter of a termbase's entries.
    /// </summary>
    public class FilterDefinition
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
