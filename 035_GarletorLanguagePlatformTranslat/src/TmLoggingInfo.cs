/*
 * Carries the identity of one translation memory (container name, id, name and data version) so
 * that logged exceptions can be prefixed with it. Create fills the container name only when the
 * storage is a DbStorage; otherwise it uses an empty string. When no info is supplied,
 * LogException logs the bare exception instead.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
    // Wraps up some useful info about a TM we are logging errors from
    internal class TmLoggingInfo
    {
        public string ContainerName { get; set; }
        public PersistentObjectToken TmId { get; set; }
        public string TmName { get; set; }
        public DbStorage.TmDataVersion DataVersion { get; set; }
            
        // Logs an exception, prefixed with the TM details when they are available
        public static void LogException(TmLoggingInfo info, Exception ex, PersistentObjectToken tuId = null)
        {
            if (info == null)
            {
                LogManager.Logger.Log(ex);
                return;
            }

            // With a TU the text reads like "Container 'c', DataVersion V, TM 5 'Name' , TU 12".
            // Without a TU the text ends in a space after the quoted name.
            var msg = MessageText(info, tuId);
            LogManager.Logger.LogError(msg, ex);
        }

        private static string MessageText(TmLoggingInfo info, PersistentObjectToken tuId)
        {
            return string.Format(
                "Container '{0}', DataVersion {1}, TM {2} '{3}' {4}",
                info.ContainerName,
                info.DataVersion,
                info.TmId,
                info.TmName,
                tuId == null ? string.Empty : string.Format(", TU {0}", tuId));
        }

        static private void LogInternal(TmLoggingInfo info, string msg, PersistentObjectToken tuId,
            Action<string> logAction)
        {
            if (info == null)
            {
                // Just log the message if we don't have info
                logAction(msg);
            }
            else
            {
                // The prefix ends in a space or in the TU part, and msg is appended to it
                // directly.
                msg = MessageText(info, tuId) + msg;
                logAction(msg);
            }
        }

        public static TmLoggingInfo Create(IReadOnlyStorageAsync storage, PersistentObjectToken tmId, string tmName, DbStorage.TmDataVersion dataVersion)
        {
            return new TmLoggingInfo
            {
                ContainerName = GetContainerName(storage),
                TmId = tmId,
                DataVersion = dataVersion,
                TmName = tmName,
            };
        }

        private static string GetContainerName(IReadOnlyStorageAsync storageAsync)
        {
            // The 'as' cast gives null for any other storage type, and ?? turns that null into an
            // empty string.
            return (storageAsync as DbStorage)?.ContainerName ?? string.Empty;
        }
    }
}
