namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// How the extensions of an extension point may change while the program runs.
    /// </summary>
    public enum ExtensionPointBehavior
    {
        /// <summary>
        /// Extensions follow the enabled state of their plug-in.
        /// </summary>
        Normal,

        /// <summary>
        /// The set of extensions is fixed once the registry is built.
        /// </summary>
        Static,

        /// <summary>
        /// Extensions may come and go while the program runs.
        /// </summary>
        Dynamic
    }
}
