using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.TranslationStudio.Terminology.Common.XmlProcessor;
using System;

namespace Garletor.TranslationStudio.Terminology.FileTermbase
{
    /// <summary>
    /// This class encapsulates how the TermAdmin3.dll callback service is initialized 
    /// </summary>
    internal class CallbackServiceWrapper
    {
        /// <summary>
        /// Initializes the TermAdmin3.dll callback service
        /// </summary>
        public static void InitCallbackService()
        {
            // The UI language name is passed on so the callback service can pick resources for the
            // same culture as the host UI.
            string uiLocale = StudioPluginManager.Resolve<Garletor.Platform.Interfaces.Services.IResourceService>().UILanguage.Name;
            // Resources are looked up next to the running application rather than in the current
            // working directory.
            string folderToSearchForResources = AppContext.BaseDirectory;
            var callBacks = new TerminologyServiceCallbacks
            {
                ShowContextHelp = ShowContextHelp,
                ShowError = ShowError,
                CompressEntryXml = CompressEntryXml,
                DecompressEntryXml = DecompressEntryXml,
                GetCompareUtilitiesSortKey = GetCompareUtilitiesSortKey
            };
            // Each callback must be assigned before this call, since the service receives the
            // callback set as built here.
            TerminologyCallbackService.InitCallbackService(callBacks, folderToSearchForResources, uiLocale);
        }

        /// <summary>When the TermAdmin3.dll needs to show the context sensitive help, this method is called</summary>
        /// <param name="topic">The topic to display the help for</param>
        private static void ShowContextHelp(string topic)
        {
            Garletor.Desktop.Platform.Services.GlobalServices.HelpService.ShowContextHelp(topic);
        }

        /// <summary>When the TermAdmin3.dll needs to show an error, this method is called</summary>
        /// <param name="message">The message to display</param>
        private static void ShowError(string message)
        {
            Garletor.Desktop.Platform.Services.GlobalServices.MessageService.ShowError(message);
        }

        /// <summary>
        /// When the TermAdmin3.dll needs to compress the xml, this method is called
        /// </summary>
        /// <param name="xml">The xml to compress</param>
        /// <returns>The compressed xml</returns>
        private static string CompressEntryXml(string xml)
        {
            // Compression is delegated unchanged; whatever EntryXmlProcessor returns for null or
            // malformed XML is passed straight back.
            string scrubed = EntryXmlProcessor.CompressEntryXml(xml);
            return scrubed;
        }

        /// <summary>
        /// When the TermAdmin3.dll needs to decompress the xml, this method is called
        /// </summary>
        /// <param name="xml">The xml to decompress</param>
        /// <returns>The decompressed xml</returns>
        private static string DecompressEntryXml(string xml)
        {
            string decompress = EntryXmlProcessor.DecompressEntryXml(xml);
            return decompress;
        }

        /// <summary>
        /// When the TermAdmin3.dll needs to get the sort key, this method is called
        /// </summary>
        /// <param name="locale">The locale to get the sort key</param>
        /// <param name="flags">Normalize reduces the sortkey to a basic level</param>
        /// <param name="source">The term we want to sort</param>
        /// <returns>The sort key</returns>
        private static byte[] GetCompareUtilitiesSortKey(string locale, int flags, string source)
        {
            byte[] sortKey;
            // The sort key comes back through the out parameter; the flags value is forwarded
            // unchanged, so its meaning is whatever CompareUtilities assigns to it.
            CompareUtilities.GetSortKey(locale, flags, source, out sortKey);
            return sortKey;
        }
    }
}
