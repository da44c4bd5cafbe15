using System;
using System.Xml.Serialization;
using static Garletor.Desktop.Platform.StudioPlatform;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards
{
    /// <summary>
    /// Defines wizard data for storing settings relating to translation memories that are re-used between wizards.
    /// </summary>
    public class TranslationMemoryData : AbstractWizardData
    {
        private ITranslationMemoryManagementObject _tmManagementObject;

        /// <summary>
        /// The chosen language direction for the selected <see cref="TranslationMemory"/>.
        /// </summary>
        public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection { get; set; }

        /// <summary>
        /// The chosen translation memory.
        /// </summary>
        public ITranslationMemory TranslationMemory
        {
            get
            {
                // With no management object but a direction set, the memory comes from the
                // direction itself.
                if (_tmManagementObject == null && TmLanguageDirection != null) return TmLanguageDirection.TranslationMemory;
                // A management object can lose its loaded memory; refreshing reloads it before it
                // is returned.
                if (_tmManagementObject != null && _tmManagementObject.TranslationMemory == null)
                {
                    if (_tmManagementObject is AbstractTranslationMemoryManagementObject amo) amo.RefreshTranslationMemory();
                }
                return _tmManagementObject?.TranslationMemory;
            }
        }

        /// <summary>
        /// Updates the translation memory in this wizard and loads its management object.
        /// </summary>
        public void SetTranslationMemory(ITranslationMemory translationMemory)
        {
            if (translationMemory != null)
            {
                ITranslationMemoryManagementService tmManagementService =
                    Studio.ActiveWindow.ServiceContext.GetService<ITranslationMemoryManagementService>();
                _tmManagementObject = tmManagementService.GetTranslationMemoryManagementObject(translationMemory);

                // A file-based memory holds one direction, so that direction is taken directly;
                // the type check guards against a file-based Uri on another memory type.
                if (FileBasedTranslationMemory.IsFileBasedTranslationMemory(translationMemory.Uri))
                {
                    if (translationMemory is FileBasedTranslationMemory ftm)
                    {
                        TmLanguageDirection =
                            _tmManagementObject.GetLanguageDirectionManagementObject(ftm.LanguageDirection);
                    }
                }
                else
                {
                    // For non-file-based TMs, just take the first language direction
                    SetTmLanguageDirection(translationMemory.SupportedLanguageDirections[0]);
                }
            }
        }

        /// <summary>
        /// Updates the translation memory language direction for this wizard.
        /// </summary>
        public void SetTmLanguageDirection(LanguagePair languagePair)
        {
            // Without a memory, the call leaves the current direction untouched rather than
            // clearing it.
            if (TranslationMemory != null)
            {
                // Relies on _tmManagementObject being set, which holds when the memory came from
                // SetTranslationMemory.
                ITranslationMemoryLanguageDirection tmDirection = TranslationMemory.GetLanguageDirection(languagePair);
                TmLanguageDirection =
                    _tmManagementObject.GetLanguageDirectionManagementObject(tmDirection);
            }
        }

        /// <summary>
        /// Clears the translation memory in this wizard.
        /// </summary>
        public void UnSetTranslationMemory()
        {
            // Both fields are cleared together so TranslationMemory cannot fall back to the
            // direction's memory.
            _tmManagementObject = null;
            TmLanguageDirection = null;
        }
    }
}
