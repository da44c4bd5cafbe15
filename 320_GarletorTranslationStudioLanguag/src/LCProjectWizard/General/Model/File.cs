/*
 * A file chosen in the project wizard, as an observable model for data-bound views. It holds the
 * path, the derived name and extension, a usage role, selection state and a generated Id. Its icon
 * image and its formatted size are worked out from the file on disk each time they are read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Garletor.ApiClientSdk.StudioBFF.RequestModels;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI;
using Garletor.Platform.UI.DataListControl;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model
{
    public class File : ObservableObject
    {
        private bool _isSelected;
        private FileRole _usage;
        private bool _usageIsReadOnly;
        private Guid _id;
        /// <summary>
        /// Each instance gets its own two-item list of display strings for the usage choices:
        /// translatable first, then reference.
        /// </summary>
        public List<string> FileUsageValues { get; } = new List<string>
        {
            StringResources.FileType_Translatable,
            StringResources.FileType_Reference
        };
        
        /// <summary>
        /// Name and Id come from this constructor only. The parameterless one leaves FilePath null
        /// and Id empty.
        /// </summary>
        public File(string path)
        {
            FilePath = path;
            FileName = System.IO.Path.GetFileName(path);
            Id = Guid.NewGuid();
        }

        public File()
        {
        }

        public string FilePath { get; }

        public string FileName { get; }

        /// <summary>
        /// Usage, UsageIsReadOnly and IsSelected raise a change notification only when the value
        /// really changes.
        /// </summary>
        public FileRole Usage
        {
            get => _usage;
            set
            {
                if (_usage == value)
                {
                    return;
                }

                _usage = value;
                OnPropertyChanged();
            }
        }

        public bool UsageIsReadOnly
        {
            get => _usageIsReadOnly;
            set
            {
                if (_usageIsReadOnly == value)
                {
                    return;
                }

                _usageIsReadOnly = value;
                OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get => _isSelected;

            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the properties above, setting Id raises no change notification.
        /// </summary>
        public Guid Id
        {
            get => _id;
            set
            {
                if (_id == value)
                {
                    return;
                }

                _id = value;
            }
        }

        /// <summary>
        /// Builds a new image on every read, and returns null when no icon can be had.
        /// </summary>
        public ImageSource ImageSource => GetImageSource();
        /// <summary>
        /// FileInfo.Extension keeps the leading dot, so "a.sdlxliff" gives ".sdlxliff". This value
        /// is compared case-sensitively with ".sdlxliff" elsewhere.
        /// </summary>
        public string FileExtension => new FileInfo(FilePath).Extension;

        /// <summary>
        /// Reads the length from disk on every access, and FileInfo.Length throws if the file no
        /// longer exists.
        /// </summary>
        public string Size => FileSizeFormatter.FormatFileSize(new FileInfo(FilePath).Length);

        private Icon GetIcon()
        {
            return IconUtil.GetIcon(FilePath, true, false);
        }

        private ImageSource GetImageSource()
        {
            System.Drawing.Image bitmap = null;
            var icon = GetIcon();
            if (icon != null)
            {
                bitmap = icon.ToBitmap();
            }

            if (bitmap is null)                
            {
                return null;
            }

            // The icon is encoded as PNG into a memory stream, and the stream is rewound so that
            // BitmapImage reads it from the start. Freeze makes the image read-only, so WPF allows
            // it to be used from other threads.
            var src = new BitmapImage();
            src.BeginInit();
            var stream = new MemoryStream();
            bitmap.Save(stream, ImageFormat.Png);
            stream.Seek(0, SeekOrigin.Begin);
            src.StreamSource = stream;
            src.EndInit();
            src.Freeze();

            return src;
        }

        /// <summary>
        /// Two files are equal when their path, name and extension are equal, and Id is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as File;

            if (other == null)
            {
                return false;
            }

            return FilePath == other.FilePath && FileName == other.FileName && FileExtension == other.FileExtension;
        }
    }
}
