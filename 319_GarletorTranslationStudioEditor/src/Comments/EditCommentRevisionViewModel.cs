/*
 * Holds the editable values of one comment revision: Severity, User, Version and Comment are
 * stored through the inherited Get and Set calls, while TimeStamp is an ordinary auto-property.
 */
using System;
using Garletor.Common.Licensing.Provider.Core.UI.Mvvm;
using Garletor.Desktop.Platform;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.Comments
{
    internal class EditCommentRevisionViewModel : ViewModelBase
    {
        public Severity Severity
        {
            get => Get<Severity>();
            set => Set(value);
        }

        public string User
        {
            get => Get<string>();
            set => Set(value);
        }

        public string Version
        {
            get => Get<string>();
            set => Set(value);
        }

        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Recomputed from TimeStamp on every read, formatted with the Windows region culture.
        /// </summary>
        public string DateStr => TimeStamp.ToString(DateTimeUtil.WindowsRegionCulture);

        public string Comment
        {
            get => Get<string>();
            set => Set(value);
        }
    }
}
