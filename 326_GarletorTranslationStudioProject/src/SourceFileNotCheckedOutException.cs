using System;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    /// <summary>
    /// A target file added on this machine goes to the server with its source file, which is neither added on this
    /// machine nor checked out to the user.
    /// </summary>
    public class SourceFileNotCheckedOutException : InvalidOperationException
    {
        public SourceFileNotCheckedOutException()
            : base(StringResources.SourceFileNotCheckedOutMsg)
        {
        }
    }
}
