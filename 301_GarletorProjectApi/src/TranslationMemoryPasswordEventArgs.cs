/*
 * Carries a file-based translation memory to event handlers, along with three settable values: a
 * password, a required permission and a remember flag. A handler fills these in, and whoever
 * raised the event can read them back from the same instance.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// 
    /// </summary>
    public class TranslationMemoryPasswordEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor, so handlers can read the memory but not replace it; only
        /// the other three properties are writable.
        /// </summary>
        private readonly FileBasedTranslationMemory _translationMemory;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="translationMemory"></param>
        public TranslationMemoryPasswordEventArgs(FileBasedTranslationMemory translationMemory)
        {
            _translationMemory = translationMemory;
        }

        /// <summary>
        /// 
        /// </summary>
        public FileBasedTranslationMemory TranslationMemory
        {
            get { return _translationMemory; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string PermissionRequired { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool RememberPassword { get; set; }
    }
}
