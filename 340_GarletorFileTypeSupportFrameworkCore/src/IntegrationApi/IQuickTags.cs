using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The quick tags of a file: the standard ones and those the user added.
    /// </summary>
    public interface IQuickTags : IList<IQuickTag>
    {
        /// <summary>
        /// Sets the standard quick tags, replacing those there were.
        /// </summary>
        void SetStandardQuickTags(IList<IQuickTag> standardTags);

        /// <summary>
        /// The quick tag with the command id, or null.
        /// </summary>
        IQuickTag this[string commandId] { get; }
    }
}
