/*
 * Backs a dialog for editing a comment together with a severity level and a font size. Setup must
 * be called first: it loads the comments dialog settings group from the user settings service,
 * builds the three severity choices and the font size list, then applies the given comment text
 * and severity. Every property except SeverityLevelItems stores its value through the base class's
 * Get and Set. The chosen font size is also written back into the settings group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Editor.Comments
{
    internal class EditCommentDlgViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// This is null until Setup runs, and the SelectedFontSize setter writes into it, so Setup
        /// must run before that property is assigned.
        /// </summary>
        private CommentsDialogSettingsGroup _settings;

        #endregion Fields

        #region Public Properties

        public List<SeverityLevel> SeverityLevelItems { get; private set; }

        public SeverityLevel SelectedItem
        {
            get
            {
                return Get<SeverityLevel>(nameof(SelectedItem));
            }
            set
            {
                Set(nameof(SelectedItem), value);
            }
        }

        public List<string> FontSizes
        {
            get
            {
                return Get<List<string>>(nameof(FontSizes));
            }
            set
            {
                Set(nameof(FontSizes), value);
            }
        }

        public string SelectedFontSize
        {
            get
            {
                return Get<string>(nameof(SelectedFontSize));
            }
            set
            {
                // Each change goes into the shared settings group as well as into the view model's
                // own value.
                _settings.FontSize = value;
                Set(nameof(SelectedFontSize), value);
            }
        }

        public string Comment
        {
            get
            {
                return Get<string>(nameof(Comment));
            }
            set
            {
                Set(nameof(Comment), value);
            }
        }

        #endregion Public Properties

        #region Public Methods

        public void Setup(string comment, int severity, IUserSettingsService userSettingsService)
        {
            _settings = userSettingsService.UserSettings.GetSettingsGroup<CommentsDialogSettingsGroup>();

            SeverityLevelItems = new List<SeverityLevel>
            {
                new SeverityLevel
                {
                    Id    = 1,
                    Name  = StringResources.CommentSeverityInfo,
                    Image = ImageResources.note_information
                },
                new SeverityLevel
                {
                    Id    = 2,
                    Name  = StringResources.CommentSeverityWarning,
                    Image = ImageResources.note_warning
                },
                new SeverityLevel
                {
                    Id    = 3,
                    Name  = StringResources.CommentSeverityError,
                    Image = ImageResources.note_delete
                }
            };

            // Defaults to the first item (Info, Id 1); the last line of Setup replaces this.
            SelectedItem = SeverityLevelItems.FirstOrDefault();

            FontSizes = new List<string>(new[] { "8", "9", "10", "11", "12", "14", "16", "18", "20", "24", "28", "32", "36", "48", "72" });

            var currentSize = _settings.FontSize;
            // A stored size that is not in the list, such as "13", falls back to "12", and the
            // settings group is updated to match.
            if (FontSizes.Contains(currentSize))
            {
                SelectedFontSize = currentSize;
            }
            else
            {
                SelectedFontSize  = "12";
                _settings.FontSize = "12";
            }

            Comment = comment;

            // The severity is matched against Ids 1 to 3; any other value, such as 0, leaves
            // SelectedItem null instead of the earlier default.
            SelectedItem = SeverityLevelItems.Where(item => item.Id == severity).FirstOrDefault();
        }

        #endregion Public Methods
    }
}
