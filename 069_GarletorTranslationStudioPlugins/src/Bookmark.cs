/*
 * A bookmark record: its type, segment number, project name and id, the project files, an active
 * file index and text. Every setter raises PropertyChanged, even when the value is unchanged, so
 * bound lists refresh. It is the element type of the serialized bookmarks list.
 */
using System;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
    public class Bookmark : INotifyPropertyChanged
    {
        private BookmarkType _bookmarkType;

        /// <summary>
        /// A public parameterless constructor, which XmlSerializer needs to rebuild instances when
        /// reading the list.
        /// </summary>
        public Bookmark()
        {
        }

        public BookmarkType BookmarkType
        {
            get { return _bookmarkType; }
            set
            {
                _bookmarkType = value;
                OnPropertyChanged(nameof(BookmarkType));
            }
        }

        private String _segmentNumber;

        public String SegmentNumber
        {
            get { return _segmentNumber; }
            set
            {
                _segmentNumber = value;
                OnPropertyChanged(nameof(SegmentNumber));
            }
        }

        private String _projectName;

        public String ProjectName
        {
            get { return _projectName; }
            set
            {
                _projectName = value;
                OnPropertyChanged(nameof(ProjectName));
            }
        }

        private ProjectFileInfo[] _files;

        public ProjectFileInfo[] Files
        {
            get { return _files; }
            set
            {
                // Besides Files, "ProjectFilenames" is raised too, so any binding on that name
                // refreshes when the file array is replaced.
                _files = value;
                OnPropertyChanged(nameof(Files));
                OnPropertyChanged("ProjectFilenames");
            }
        }

        private Int32 _activeFileIndex;

        public Int32 ActiveFileIndex
        {
            get { return _activeFileIndex; }
            set
            {
                _activeFileIndex = value;
                OnPropertyChanged(nameof(ActiveFileIndex));
            }
        }

        private Guid _projectId;

        public Guid ProjectId
        {
            get { return _projectId; }
            set
            {
                _projectId = value;
                OnPropertyChanged(nameof(ProjectId));
            }
        }

        private string _text;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call skips raising when nothing has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
