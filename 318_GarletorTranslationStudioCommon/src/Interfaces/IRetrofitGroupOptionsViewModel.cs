/*
 * Declares the retrofit options view model with backup, pause and alignment-quality values beside
 * a RetrofitSettings object.
 */
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.Common.Interfaces
{
    public interface IRetrofitGroupOptionsViewModel
    {
        bool CreateBackup { get; set; }
        /// <summary>
        /// Declared as a byte, so the quality value is limited to 0–255.
        /// </summary>
        byte MinimumAligmentQuality { get; set; }
        bool PauseToCheckRetrofitFiles { get; set; }
        RetrofitSettings Settings { get; set; }

        void LoadSettings();
        void SaveSettings();
    }
}
