namespace Garletor.TranslationStudio.Api.Editor.Events
{
    /// <summary>
    /// Defines an event object containing information about attempting to switch to a certain 
    /// editor view configuration.
    /// </summary>
    public class EditorViewTrySwitchActiveConfigurationEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditorViewTrySwitchActiveConfigurationEvent"/> class
        /// specifying which configuration to switch to.
        /// </summary>
        /// <param name="configurationId">The id of the configuration to which to switch.</param>
        public EditorViewTrySwitchActiveConfigurationEvent(string configurationId)
        {
            // The id is not checked against known configurations here, so an unknown or null id
            // passes through to whoever handles the event.
            ConfigurationId = configurationId;
        }

        /// <summary>
        /// Gets a string which specifies which configuration to switch to.
        /// </summary>
        public string ConfigurationId { get; }
    }
}
