namespace Garletor.TranslationStudio.Plugins.ShowShortcuts
{
    /// <summary>
    /// One row of the shortcut list: the cleaned action name, its keys and the path of its saved icon.
    /// </summary>
    class ShortcutDetail
    {
        public string Name { get; set; }

        public string KeySequence { get; set; }

        public string IconPath { get; set; }
    }
}
