/*
 * View model for the retrofit options. It copies the backup, pause and minimum alignment quality
 * values between bindable properties and a RetrofitSettings object. It also fills the settings'
 * mapping list from the shared mapping store when Settings is read. Settings must be assigned
 * before it is read or before LoadSettings or SaveSettings is called, since all of them use that
 * object.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.BatchProcessing.Retrofit
{
    public class RetrofitGroupOptionsViewModel : ViewModelBase, IRetrofitGroupOptionsViewModel
    {
        private readonly IInterimFileData _retrofitFileData;
        private RetrofitSettings _settings;

        public RetrofitGroupOptionsViewModel(IInterimFileData retrofitFileData)
        {
            _retrofitFileData = retrofitFileData;
        }

        /// <summary>
        /// Each read replaces the settings' mapping list with fresh RetrofitFileMappingItem copies
        /// of the store's current items. Changes to the store therefore appear only on the next
        /// read.
        /// </summary>
        public RetrofitSettings Settings
        {
            get
            {
                if (_retrofitFileData != null && _retrofitFileData.FileMappingItems != null)
                {
                    _settings.RetrofitFileMappingItems.Value =
                        _retrofitFileData.FileMappingItems
                            .Select(item => new RetrofitFileMappingItem(item.XliffFilePath, item.Guid, item.ReviewFileFullPath)).ToList();
                }
                return _settings;
            }
            set
            {
                _settings = value;
            }
        }

        /// <summary>
        /// Writes the bound values into the settings object; LoadSettings does the reverse.
        /// </summary>
        public void SaveSettings()
        {
            _settings.Backup.Value = CreateBackup;
            _settings.PauseToReviewReverseAlignment.Value = PauseToCheckRetrofitFiles;
            _settings.MinumReverseAlignmentQuality.Value = MinimumAligmentQuality;
        }

        public void LoadSettings()
        {
            CreateBackup = _settings.Backup.Value;
            PauseToCheckRetrofitFiles = _settings.PauseToReviewReverseAlignment.Value;
            MinimumAligmentQuality = _settings.MinumReverseAlignmentQuality.Value;
        }

        /// <summary>
        /// Held as a byte, so the quality threshold ranges from 0 to 255.
        /// </summary>
        public byte MinimumAligmentQuality
        {
            get { return Get(() => MinimumAligmentQuality); }
            set { Set(() => MinimumAligmentQuality, value); }
        }

        public bool CreateBackup
        {
            get { return Get(() => CreateBackup); }
            set { Set(() => CreateBackup, value); }
        }

        public bool PauseToCheckRetrofitFiles
        {
            get { return Get(() => PauseToCheckRetrofitFiles); }
            set { Set(() => PauseToCheckRetrofitFiles, value); }
        }
    }
}
