/*
 * Describes the product to the plugin framework through IProduct. It exposes a fixed list of
 * plugin ids the product requires and an allowance for third-party plugins that is always true.
 */
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Application
{
    /// <summary>
    /// Holds no state. Both members are expression-bodied properties computed on each read, so any
    /// two instances report identical values.
    /// </summary>
    internal class TranslationStudioProduct : IProduct
    {
        /// <summary>
        /// Each read builds a new array, so a caller may change the result without affecting later
        /// reads, at the cost of one allocation per read. Ids are plain strings and suffixes such
        /// as _2 or _1_1 are part of them, so an entry must match a plugin's id exactly. Many
        /// file-type entries come in pairs with a matching WinUI id, but not all do; Doc, Ppt and
        /// Xls have none. The list is only roughly alphabetical, and a few ids use a prefix other
        /// than Garletor. Adding or removing a plugin here changes what the product requires at
        /// startup.
        /// </summary>
        public PluginId[] RequiredPlugins =>
            new PluginId[]
            {
                new PluginId("Garletor.BestMatchService.TranslationProvider"),
                new PluginId("Garletor.BestMatchServiceStudioIntegration.Common"),
                new PluginId("Garletor.Common.Licensing.Provider.SafeNetEMS"),
                new PluginId("Garletor.Common.Licensing.Provider.SafeNetRMS"),
                new PluginId("Garletor.Desktop.IntegrationApi"),
                new PluginId("Garletor.Desktop.Platform"),
                new PluginId("Garletor.FileTypeSupport.Bilingual.GarletorXliff"),
                new PluginId("Garletor.FileTypeSupport.Bilingual.GarletorXliff.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.BilingualExcel"),
                new PluginId("Garletor.FileTypeSupport.Filters.BilingualExcel.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Doc"),
                new PluginId("Garletor.FileTypeSupport.Filters.GenericDelimited"),
                new PluginId("Garletor.FileTypeSupport.Filters.GenericDelimited.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Html"),
                new PluginId("Garletor.FileTypeSupport.Filters.Html.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Icml"),
                new PluginId("Garletor.FileTypeSupport.Filters.Icml.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Idml"),
                new PluginId("Garletor.FileTypeSupport.Filters.Idml.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Inx"),
                new PluginId("Garletor.FileTypeSupport.Filters.Inx.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.JavaResource"),
                new PluginId("Garletor.FileTypeSupport.Filters.JavaResource.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Json"),
                new PluginId("Garletor.FileTypeSupport.Filters.Json.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.MicrosoftOffice.WinUI_2"),
                new PluginId("Garletor.FileTypeSupport.Filters.MicrosoftOffice_2"),
                new PluginId("Garletor.FileTypeSupport.Filters.Odf"),
                new PluginId("Garletor.FileTypeSupport.Filters.Odf.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.PO"),
                new PluginId("Garletor.FileTypeSupport.Filters.PO.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Ppt"),
                new PluginId("Garletor.FileTypeSupport.Filters.Processors.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.QuarkXPress"),
                new PluginId("Garletor.FileTypeSupport.Filters.QuarkXPress.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Visio"),
                new PluginId("Garletor.FileTypeSupport.Filters.Visio.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xliff"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xliff.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xliff.MXliff"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xliff.MemoQ"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xliff2"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xliff2.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xls"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.AuthorIt"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.AuthorIt.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Dita"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Dita.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.TorbeTra"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.TorbeTra.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.DocBook"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.DocBook.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Its"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Its.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Resx"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Resx.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Template"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.AemSites"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.AemSites.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Xhtml"),
                new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Xhtml.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Framework.AdministrationUI"),
                new PluginId("Garletor.FileTypeSupport.Native.FrameMaker_2"),
                new PluginId("Garletor.FileTypeSupport.Native.FrameMaker.WinUI_2"),
                new PluginId("Garletor.FileTypeSupport.Native.PDF"),
                new PluginId("Garletor.FileTypeSupport.Native.PDF.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Native.RegEx.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Native.RegEx_1_1"),
                new PluginId("Garletor.FileTypeSupport.Native.RTF_2"),
                new PluginId("Garletor.FileTypeSupport.Filters.Yaml.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Yaml"),
                new PluginId("Garletor.FileTypeSupport.Filters.Markdown.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Markdown"),
                new PluginId("Garletor.FileTypeSupport.Filters.Photoshop.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Photoshop"),
                new PluginId("Garletor.FileTypeSupport.Filters.Subtitles.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Subtitles"),
                new PluginId("Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker"),
                new PluginId("Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.Email"),
                new PluginId("Garletor.FileTypeSupport.Filters.Email.WinUI"),
                new PluginId("Garletor.FileTypeSupport.Filters.DotNetLibraries"),
                new PluginId("Garletor.FileTypeSupport.Filters.DotNetLibraries.WinUI"),
                new PluginId("Garletor.LanguageCloud.TerminologyProvider"),
                new PluginId("Garletor.LanguagePlatform.TranslationMemoryApi"),
                new PluginId("Garletor.MultiTerm.Client.TerminologyProvider"),
                new PluginId("Garletor.MultiTerm.Desktop.Platform"),
                new PluginId("Garletor.MultiTerm.Desktop.Platform.Common"),
                new PluginId("Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin"),
                new PluginId("Garletor.ProjectApi.AutomaticTasks"),
                new PluginId("Garletor.ProjectApi.AutomaticTasks.WIPReport"),
                new PluginId("Garletor.TellMe.Search"),
                new PluginId("MideLix.TellMeProvider"),
                new PluginId("MideLix.TellMe.Discovery"),
                new PluginId("MideLix.TellMe.UI"),
                new PluginId("Garletor.TranslationStudio.AlignmentEditor"),
                new PluginId("Garletor.TranslationStudio.Common"),
                new PluginId("Garletor.TranslationStudio.Editor"),
                new PluginId("Garletor.TranslationStudio.LanguageCloud"),
                new PluginId("Garletor.TranslationStudio.Packaging"),
                new PluginId("Garletor.TranslationStudio.Packaging.Convertors.TeamWorks"),
                new PluginId("Garletor.TranslationStudio.Packaging.Convertors.Tms"),
                new PluginId("Garletor.TranslationStudio.Packaging.Convertors.WorldServer"),
                new PluginId("Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter"),
                new PluginId("Garletor.TranslationStudio.Plugins.AnyTM"),
                new PluginId("Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider"),
                new PluginId("Garletor.TranslationStudio.ProjectManagement"),
                new PluginId("Garletor.TranslationStudio.ProjectServerPlugin"),
                new PluginId("Garletor.TranslationStudio.Secure"),
                new PluginId("Garletor.TranslationStudio.TranslationMemoryManager"),
                new PluginId("Garletor.TranslationStudio.TranslationMemoryMigration.UI"),
                new PluginId("Garletor.TranslationStudioAutomation.IntegrationApi"),
                new PluginId("Garletor.Verification.QAChecker"),
                new PluginId("Garletor.Verification.TagVerifier"),
                new PluginId("Garletor.Verification.TermVerifier"),
                new PluginId("Garletor.RalbeTia"),
                new PluginId("Garletor.TranslationStudio.UI"),
                new PluginId("Garletor.AppStoreIntegrationPlugin"),
                new PluginId("Garletor.TranslationStudio.Plugins.CommunityInside"),
                new PluginId("MideLix.ProjectManagement.UI")
            };

        /// <summary>
        /// Fixed at true with no condition, setting or constructor input. Whatever the framework
        /// does with this flag for third-party plugins cannot be switched off at runtime through
        /// this class.
        /// </summary>
        public bool AllowThirdPartyPlugins => true;
    }
}
