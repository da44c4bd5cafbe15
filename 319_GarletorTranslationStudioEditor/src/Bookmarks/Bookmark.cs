/*
 * Holds a bookmark's type, segment number, project name, project id and text, plus a list of
 * project files and the index of the active one. Every setter raises PropertyChanged so bound
 * views refresh. ActiveFileName is derived from Files and ActiveFileIndex, so the setters of both
 * also announce it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    public class Bookmark : INotifyPropertyChanged
    {
        private BookmarkType _bookmarkType;
        private string _segmentNumber;
        private string _projectName;
        private ProjectFileInfo[] _files;
        private int _activeFileIndex;
        private Guid _projectId;
        private string _text;

        public BookmarkType BookmarkType
        {
            get => _bookmarkType;
            set
            {
                _bookmarkType = value;
                OnPropertyChanged();
            }
        }
        
        public string SegmentNumber
        {
            get => _segmentNumber;
            set
            {
                _segmentNumber = value;
                OnPropertyChanged();
            }
        }

        public string ProjectName
        {
            get => _projectName;
            set
            {
                _projectName = value;
                OnPropertyChanged();
            }
        }

        public ProjectFileInfo[] Files
        {
            get => _files;
            set
            {
                _files = value;
                OnPropertyChanged();
                // ActiveFileName has no setter of its own, so a change to the file list must
                // announce it here, or bound views would keep showing the old name.
                OnPropertyChanged(nameof(ActiveFileName));
            }
        }

        public int ActiveFileIndex
        {
            get => _activeFileIndex;
            set
            {
                _activeFileIndex = value;
                OnPropertyChanged();
                // The derived name depends on the index too.
                OnPropertyChanged(nameof(ActiveFileName));
            }
        }

        public string ActiveFileName
        {
            get
            {
                // Returns null instead of throwing when there are no files or the index is out of
                // range. With three files, index 3 or -1 gives null, and index 2 gives the third
                // file's name.
                if (Files == null || ActiveFileIndex < 0 || Files.Length <= ActiveFileIndex)
                {
                    return null;
                }

                return Files[ActiveFileIndex].Name;
            }
        }

        public Guid ProjectId
        {
            get => _projectId;
            set
            {
                _projectId = value;
                OnPropertyChanged();
            }
        }
        
        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters pass no argument, and
        /// the null-conditional call raises nothing when there are no subscribers.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
