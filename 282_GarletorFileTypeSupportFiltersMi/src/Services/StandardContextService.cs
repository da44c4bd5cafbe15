/*
 * Wraps the statically imported StandardContextData in overridable instance methods for checking,
 * creating and registering standard context entries.
 */
using System.Drawing;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class StandardContextService
    {
        public virtual bool ContainsKey(string key)
        {
            return StandardContextData.ContainsKey(key);
        }

        public virtual ContextData CreateContextData(string name, string code, string description, Color color)
        {
            return new ContextData(name, code, description, color);
        }

        public virtual void AddContextData(string key, ContextData contextData)
        {
            // Entries go into the static StandardContextData itself, so every user of it sees
            // them, not just this instance.
            StandardContextData.Add(key, contextData);
        }
    }
}
