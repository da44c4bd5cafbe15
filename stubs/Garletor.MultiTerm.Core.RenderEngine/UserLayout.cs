// Stand-in for the terminology engine's render engine (a renderer over a native engine that isn't here): UserLayout, an
// entry rendered as HTML by one of a termbase's layouts, and the style sheets of a layout. Every rendering fails as
// without the engine.
namespace Garletor.MultiTerm.Core.RenderEngine
{
    public class UserLayout
    {
        public UserLayout(string cookie)
        {
            Cookie = cookie;
        }

        public string Cookie { get; }

        public string GetHTML(string sourceIndex, string targetIndex, int layoutID, int conceptID, string virtualPath, string fullTextSearchString,
            bool forEditing, string xrefUrl, string entryName, out string multimediaId, string termbaseEntryClasses)
        {
            throw EngineNotInstalled.Error();
        }

        public string GetHTML(string sourceIndex, string targetIndex, int layoutID, string concept, string virtualPath, string fullTextSearchString,
            bool forEditing, string xrefUrl, string entryName, string termbaseEntryClasses)
        {
            throw EngineNotInstalled.Error();
        }

        public string GetDefaultLayout(out string multimediaId, int conceptId, string sourceIndex, string targetIndex, string additionalContent)
        {
            throw EngineNotInstalled.Error();
        }

        public static string GetCSS(string cookie, int objectID, string objectXml)
        {
            throw EngineNotInstalled.Error();
        }

        public static string GetCSSX(string cookie, int objectID, string objectXml)
        {
            throw EngineNotInstalled.Error();
        }
    }
}
