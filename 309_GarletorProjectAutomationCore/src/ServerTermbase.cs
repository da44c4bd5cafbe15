namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A termbase on the termbase server of the configuration.
    /// </summary>
    public class ServerTermbase : Termbase
    {
        public ServerTermbase(string name, string settingsXml)
        {
            Name = name;
            SettingsXml = settingsXml;
        }
    }
}
