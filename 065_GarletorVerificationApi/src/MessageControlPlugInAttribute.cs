using Garletor.Core.PluginFramework;

namespace Garletor.Verification.Api
{
    /// <summary>
    /// Marks a class as a message control plug-in (an <see cref="IMessageControlPlugIn"/>): the editors find the
    /// plug-ins that show verification messages through it.
    /// </summary>
    [ExtensionPointInfo("Message control plug-ins", ExtensionPointBehavior.Dynamic)]
    public class MessageControlPlugInAttribute : ExtensionAttribute
    {
        public MessageControlPlugInAttribute()
        {
        }

        public MessageControlPlugInAttribute(string id, string name, string description) : base(id, name, description)
        {
        }
    }
}
