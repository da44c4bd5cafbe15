/*
 * Decides whether a segment should be spell checked, using spell-check user preferences that are
 * read once from the user settings service and cached in a static field shared by every caller.
 * Segments with too little data to judge are checked by default, while locked segments and full
 * matches may be skipped depending on those preferences.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Core.Settings;
using Garletor.SpellChecking.Api;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// Helper methods to determine whether an item should be spell checked.
    /// </summary>
    public class SpellCheckHelper
    {
        #region Fields
        /// <summary>
        /// Guards the lazy load of the shared settings so that concurrent callers, such as the
        /// background spell checker thread, resolve the settings group only once.
        /// </summary>
        private static readonly object _lockObject = new object();

        private static SpellCheckSettings _spellCheckUserSettings = null;
        #endregion

        #region Properties

        private static SpellCheckSettings SpellCheckSettings
        {
            get
            {
                lock (_lockObject)
                {
                    // The settings group is fetched on first access only, and every later call
                    // returns the instance cached in _spellCheckUserSettings.
                    if (_spellCheckUserSettings == null)
                    {
                        var userSettingsService = StudioPluginManager.Resolve<IUserSettingsService>();
                        _spellCheckUserSettings =
                            userSettingsService.UserSettings.GetSettingsGroup<SpellCheckSettings>(
                                "SpellCheckUserPreferences");
                    }
                    return _spellCheckUserSettings;
                }
             }            
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether spell checking should be run on the given segment.
        /// </summary>
        /// <param name="segmentToCheck">The segment to check.</param>      
        public static bool ShouldSpellCheckItem(ISegmentContainerNode segmentToCheck)
        {
            // Without a segment or its properties nothing can rule the segment out, so it is
            // checked.
            if (segmentToCheck == null || segmentToCheck.Segment == null || segmentToCheck.Segment.Properties == null)
                return true;

            if (SpellCheckSettings.SkipLockedSegments && segmentToCheck.Segment.Properties.IsLocked)
            {
                return false;
            }

            var segmentTranslationOrigin = segmentToCheck.Segment.Properties.TranslationOrigin;
            if (segmentTranslationOrigin == null)
            {
                return true;
            }

            // Only matches of 100 percent or more can be skipped here. For example, a 100 percent
            // match with origin type "tm" returns false when SkipHundredPercentMatchSegments is
            // on, while a 99 percent match from the same origin is checked unless it is locked and
            // locked segments are skipped.
            if (segmentTranslationOrigin.MatchPercent >= 100)
            {
                if (SpellCheckSettings.SkipContextMatchSegments)
                {
                    // Either a source-and-target context match level or a "document-match" origin
                    // type is enough to count as a context match.
                    if (segmentTranslationOrigin.TextContextMatchLevel == TextContextMatchLevel.SourceAndTarget || segmentTranslationOrigin.OriginType == "document-match")
                    {
                        return false;
                    }
                }
                if (SpellCheckSettings.SkipHundredPercentMatchSegments && segmentTranslationOrigin.OriginType == "tm")
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
