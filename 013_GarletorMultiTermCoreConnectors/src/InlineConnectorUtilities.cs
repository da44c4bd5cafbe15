namespace Garletor.MultiTerm.Core.Connectors
{
    using System;
    using Garletor.MultiTerm.Common.Interop;
    using Garletor.MultiTerm.Core.RenderEngine;

    /// <summary>
    /// One termbase session's renderer, as the inline concept cache keeps it by cookie: it renders entries through
    /// the engine's layouts and notes when it was last used, so that the cache cleaner can drop sessions idle for
    /// more than half an hour.
    /// </summary>
    internal class InlineConnectorUtilities
    {
        private readonly UserLayout _layout;
        private DateTime _accessTime = DateTime.Now;

        internal InlineConnectorUtilities(string cookie)
        {
            _layout = new UserLayout(cookie);
        }

        internal DateTime getAccessTime()
        {
            return _accessTime;
        }

        internal string GetHTML(string sourceIndex, string targetIndex, int layoutID, int conceptID, string virtualPath, string fullTextSearchString,
            bool forEditing, string xrefUrl, string entryName, out string multimediaId, string termbaseEntryClasses)
        {
            _accessTime = DateTime.Now;
            return _layout.GetHTML(sourceIndex, targetIndex, layoutID, conceptID, virtualPath, fullTextSearchString, forEditing, xrefUrl, entryName, out multimediaId, termbaseEntryClasses);
        }

        internal string GetHTML(string sourceIndex, string targetIndex, int layoutID, string concept, string virtualPath, string fullTextSearchString,
            bool forEditing, string xrefUrl, string entryName, string termbaseEntryClasses)
        {
            _accessTime = DateTime.Now;
            return _layout.GetHTML(sourceIndex, targetIndex, layoutID, concept, virtualPath, fullTextSearchString, forEditing, xrefUrl, entryName, termbaseEntryClasses);
        }

        internal string GetDefaultLayout(out string multimediaId, string cookie, int conceptId, string sourceIndex, string targetIndex, string additionalContent)
        {
            _accessTime = DateTime.Now;
            return _layout.GetDefaultLayout(out multimediaId, conceptId, sourceIndex, targetIndex, additionalContent);
        }

        /// <summary>
        /// The entry without its entity tags, as the engine's entry helper strips them.
        /// </summary>
        internal static string getReplaceOutEntryTags(string concept)
        {
            MtCommon common = new MtCommon();
            return common.ReplaceOutEntryTags(concept);
        }

        internal static string getCSS(string cookie, int objectID, string objectXml)
        {
            return UserLayout.GetCSS(cookie, objectID, objectXml);
        }

        internal static string getCSSX(string cookie, int objectID, string objectXml)
        {
            return UserLayout.GetCSSX(cookie, objectID, objectXml);
        }
    }
}
