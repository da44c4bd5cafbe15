namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerConector
{
    /// <summary>
    /// Specifies a version of a connector to the termdase server
    /// </summary>
    public enum EServerVersion
    {
        /// <summary>
        /// GroupShare 2014
        /// </summary>
        Groupshare2014,
        /// <summary>
        /// GroupShare 2015
        /// </summary>
        Groupshare2015,
        /// <summary>
        /// GroupShare 2017 with release of termbase "Pines"
        /// </summary>
        Groupshare2017
    }
}
