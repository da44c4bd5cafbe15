/*
 * An immutable record of an existing file the user chose, holding its full path and codepage and
 * always reporting the Existing category.
 */
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System.IO;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    public sealed class ExistingFile : IChosenFile
    {
        public ExistingFile(string path, Codepage codepage)
        {
            FullPath = path;
            Codepage = codepage;
        }

        public string FullPath { get; }

        public string Name => Path.GetFileName(FullPath);
        /// <summary>
        /// False when no codepage was given or when the given one is not valid.
        /// </summary>
        public bool HasCodege => Codepage != null && Codepage.IsValid;

        public Codepage Codepage { get; }

        public ChosenFileCategory Category => ChosenFileCategory.Existing;
    }
}
