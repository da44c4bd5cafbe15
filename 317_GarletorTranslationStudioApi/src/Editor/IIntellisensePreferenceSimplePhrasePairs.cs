namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Encapsulates the application intellisense preferences for the "SimplePhrasePairs" intellisense provider.
    /// </summary>
    public interface IIntellisensePreferenceSimplePhrasePairs
    {
        /// <summary>
        /// Enables or disables the intellisense provider,
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Simple phrase pairs configuration string.
        /// </summary>
        string SimplePhrasePairs { get; set; }

        /// <summary>
        /// The order in which intellisense providers are executed is solely determined by their "Priority" value.
        /// The higher the priority value, the higher the probability that your provider will have its 'Run'
        /// method executed before any other intellisense provider.
        /// </summary>
        int Priority { get; set; }
    }
}
