/*
 * Creates a file in the DropFiles folder under the default projects location and exposes it as a
 * chosen file of the Temporary category. The constructor opens the file for writing, replacing any
 * file of the same name while letting others read it. Dispose closes that stream.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    [ComVisible(true)]
    public sealed class TemporaryFile : IChosenFile, IDisposable
    {
        private const string DropFilesFolderName = "DropFiles";
        private readonly FileStream _writer;
        
        public TemporaryFile(string name)
        {
            Name = name;
            FullPath = Path.Combine(GetDropFolder(), name);
            _writer = new FileStream(FullPath, FileMode.Create, FileAccess.Write, FileShare.Read);
        }

        public string FullPath { get; private set; }

        public string Name { get; private set; }

        public ChosenFileCategory Category => ChosenFileCategory.Temporary;

        public void Dispose()
        {
            _writer.Close();
        }

        private static string GetDropFolder()
        {
            var dropFolderPath = Path.Combine(CommonPaths.DefaultProjectsLocation, DropFilesFolderName);
            // CreateDirectory does nothing when the folder already exists, so it can run on every
            // construction.
            Directory.CreateDirectory(dropFolderPath);
            return dropFolderPath;
        }
    }
}
