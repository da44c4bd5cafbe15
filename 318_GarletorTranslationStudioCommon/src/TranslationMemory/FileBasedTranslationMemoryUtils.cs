/*
 * Helpers for file-based translation memories: turning an access mode into display text, checking
 * whether a translation memory URI points at an existing file, and copying the user's configured
 * file-based TM user name onto an opened memory. The methods share no state and can be called in
 * any order.
 */
using System;
using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public static class FileBasedTranslationMemoryUtils
    {
        public static string GetDisplayName(TranslationMemoryFileAccessMode accessMode)
        {
            // Any access mode not listed below, including values outside the enum, gets the "None"
            // text.
            switch (accessMode)
            {
                case TranslationMemoryFileAccessMode.Administrator:
                    return StringResources.TranslationMemoryFileAccessMode_Administrator;
                case TranslationMemoryFileAccessMode.Maintenance:
                    return StringResources.TranslationMemoryFileAccessMode_Maintenance;
                case TranslationMemoryFileAccessMode.ReadWrite:
                    return StringResources.TranslationMemoryFileAccessMode_ReadWrite;
                case TranslationMemoryFileAccessMode.ReadOnly:
                    return StringResources.TranslationMemoryFileAccessMode_ReadOnly;
                default:
                    return StringResources.TranslationMemoryFileAccessMode_None;
            }
        }

        public static bool DoesTranslationMemoryExist(Uri localTranslationMemory)
        {
            // The && short-circuits, so the file path is resolved only for URIs that are
            // file-based. Any other URI gives false without touching the file system.
            return FileBasedTranslationMemory.IsFileBasedTranslationMemory(localTranslationMemory) &&
                   File.Exists(FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(localTranslationMemory));
        }

        public static void SetTmUserName(FileBasedTranslationMemory fileBasedTranslationMemory)
        {
            // A null memory is ignored, and nothing is read from settings.
            if (fileBasedTranslationMemory == null)
            {
                return;
            }
            // The name comes from the global user settings, so every memory passed here gets the
            // same user name.
            var generalTmSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<GeneralTranslationMemorySettings>();
            fileBasedTranslationMemory.UserName = generalTmSettings.FileBasedTmUserName;
        }
    }
}
