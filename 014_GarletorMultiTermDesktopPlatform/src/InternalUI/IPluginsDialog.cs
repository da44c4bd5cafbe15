namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The dialog that lists the plug-ins and lets the user switch them on or off.
    /// </summary>
    internal interface IPluginsDialog : IDialog
    {
        /// <summary>
        /// True when the user changed which plug-ins load, which takes effect after a restart.
        /// </summary>
        bool RequiresRestart { get; }
    }
}
