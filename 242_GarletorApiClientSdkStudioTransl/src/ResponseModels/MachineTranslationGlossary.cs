namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    /// <summary>
    /// Glossary that match source and target of the machine translation engine
    /// </summary>
    public class MachineTranslationGlossary
    {
        /// <summary>
        /// glossary id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// glossary name
        /// </summary>
        public string Name { get; set; }
    }
}
