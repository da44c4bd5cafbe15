/*
 * Puts the static System.IO.File.Exists check behind the IFile interface, so code that depends on
 * IFile can be given another implementation.
 */
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.AutoContext.Obsolete;
using Garletor.MultiTerm.Desktop.Platform.ClientSession;
using Garletor.MultiTerm.Desktop.Platform.Editor.TerminologyEditor;
using Garletor.MultiTerm.Desktop.Platform.Mcd;
using Garletor.MultiTerm.Desktop.Platform.Models.Import;
using Garletor.MultiTerm.Desktop.Platform.QuickTermLookup;
using Garletor.MultiTerm.Desktop.Platform.Recommend;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.TaskManagement;
using Garletor.MultiTerm.Desktop.Platform.TerminologyProviders;
using Garletor.MultiTerm.Desktop.Platform.Views.MtEditorView.Implementation;


namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    public class FileWrapper : IFile
    {
        /// <summary>
        /// File.Exists returns false instead of throwing for a null, empty or invalid path, for a
        /// directory, or when permissions deny access.
        /// </summary>
        public bool Exists(string path)
        {
            return System.IO.File.Exists(path);
        }
    }
}
