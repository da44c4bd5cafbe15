/*
 * Builds the built-in catalog object definitions as static fields. Each field pairs a localized
 * name and description from DefaultObjectStrings with an XML file name. The fields are grouped as
 * six layouts, three imports, seven exports, eleven filters and a glossary definition placed last.
 * The initializers run once, when the class is initialized, so each string is fetched from the
 * resource manager at that moment in the culture held by DefaultObjectStrings.Culture. When that
 * culture is null, the thread's current UI culture is used instead. Changing Culture afterwards
 * leaves these values as they are.
 */
namespace Garletor.MultiTerm.Kernel.Core.DefaultObjects
{
    public class DefaultObjectDefinitions
    {
        /// <summary>
        /// Layout definitions come first. The textual order of the initializers is the order in
        /// which the resource strings are fetched, but no field reads another.
        /// </summary>
        public static DefaultObjectDefinition FlagsLayout                   = new DefaultObjectDefinition(DefaultObjectStrings.IDS_FLAGS_LAYOUT, DefaultObjectStrings.IDS_FLAGS_LAYOUT_DESCRIPTION, "Flags Layout.xml");
        /// <summary>
        /// DefaultLayout names the same XML file as FlagsLayout, so the two differ only in their
        /// localized name and description strings. Editing that file affects both definitions.
        /// </summary>
        public static DefaultObjectDefinition DefaultLayout                 = new DefaultObjectDefinition(DefaultObjectStrings.IDS_DEFAULT_LAYOUT, DefaultObjectStrings.IDS_DEFAULT_LAYOUT_DESCRIPTION, "Flags Layout.xml");
        public static DefaultObjectDefinition FullLayout                    = new DefaultObjectDefinition(DefaultObjectStrings.IDS_FULL_LAYOUT, DefaultObjectStrings.IDS_FULL_LAYOUT_DESCRIPTION, "Full Layout.xml");
        /// <summary>
        /// Here, and in SourceTargetLayout and MultiTermClassicLayout, the description key is not
        /// the name key followed by _DESCRIPTION. When a resource key is renamed, each of these
        /// pairs has to be matched by hand.
        /// </summary>
        public static DefaultObjectDefinition LanguagesLayout               = new DefaultObjectDefinition(DefaultObjectStrings.IDS_LANGUAGES_ONLY, DefaultObjectStrings.IDS_LANGUAGES_LAYOUT_DESCRIPTION, "Languages Only.xml");
        public static DefaultObjectDefinition SourceTargetLayout            = new DefaultObjectDefinition(DefaultObjectStrings.IDS_SOURCE_TARGET, DefaultObjectStrings.IDS_SOURCE_TARGET_LAYOUT_DESCRIPTION, "Source - Target.xml");
        public static DefaultObjectDefinition MultiTermClassicLayout        = new DefaultObjectDefinition(DefaultObjectStrings.IDS_MULTITERM_CLASSIC, DefaultObjectStrings.IDS_MULTITERM_LAYOUT_DESCRIPTION, "MultiTerm Classic.xml");
 
        /// <summary>
        /// Import definitions. DefaultImport uses the generic IDS_IMPORT_DESCRIPTION key, while
        /// both merge variants have their own description keys.
        /// </summary>
        public static DefaultObjectDefinition DefaultImport                         = new DefaultObjectDefinition(DefaultObjectStrings.IDS_DEFAULT_IMPORT, DefaultObjectStrings.IDS_IMPORT_DESCRIPTION, "ImportDefinition.xml");
        /// <summary>
        /// The file name literals differ in casing, as in MergeinCaseEntryIDExists.xml here and
        /// MergeInCaseTermExists.xml below. They are kept exactly as written, so any lookup by
        /// these names must use the same casing.
        /// </summary>
        public static DefaultObjectDefinition MergeInCaseEntryIdExistsImport        = new DefaultObjectDefinition(DefaultObjectStrings.IDS_MERGE_IN_CASE_ENTRYID_EXISTS, DefaultObjectStrings.IDS_MERGE_IN_CASE_ENTRYID_EXISTS_DESCRIPTION, "MergeinCaseEntryIDExists.xml");
        public static DefaultObjectDefinition MergeInCaseTermExistsImport           = new DefaultObjectDefinition(DefaultObjectStrings.IDS_MERGE_IN_CASE_TERM_EXISTS, DefaultObjectStrings.IDS_MERGE_IN_CASE_TERM_EXISTS_DESCRIPTION, "MergeInCaseTermExists.xml");

        /// <summary>
        /// Export definitions. Like DefaultImport, DefaultExport uses a shared generic description
        /// key, IDS_EXPORT_DESCRIPTION.
        /// </summary>
        public static DefaultObjectDefinition DefaultExport                         = new DefaultObjectDefinition(DefaultObjectStrings.IDS_DEFAULT_EXPORT, DefaultObjectStrings.IDS_EXPORT_DESCRIPTION, "ExportDefinition.xml");
        public static DefaultObjectDefinition MultiTerm5Export                      = new DefaultObjectDefinition(DefaultObjectStrings.IDS_MULTITERM5_EXPORT, DefaultObjectStrings.IDS_MULTITERM5_EXPORT_DESCRIPTION, "Multiterm5 Export.xml");
        public static DefaultObjectDefinition HtmlExport                            = new DefaultObjectDefinition(DefaultObjectStrings.IDS_HTML_EXPORT, DefaultObjectStrings.IDS_HTML_EXPORT_DESCRIPTION, "HTML Export.xml");
        public static DefaultObjectDefinition WordDictionaryExport                  = new DefaultObjectDefinition(DefaultObjectStrings.IDS_WORD_EXPORT, DefaultObjectStrings.IDS_WORD_EXPORT_DESCRIPTION, "Word Dictionary Export.xml");
        public static DefaultObjectDefinition TabDelimitedExport                    = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TAB_DELIMITED, DefaultObjectStrings.IDS_TAB_DELIMITED_DESCRIPTION, "Tab Delimited Export.xml");
        public static DefaultObjectDefinition SpellCheckerPhraseFinderExport        = new DefaultObjectDefinition(DefaultObjectStrings.IDS_SPELLCHECKER_PHRASEFINDER, DefaultObjectStrings.IDS_SPELLCHECKER_PHRASEFINDER_DESCRIPTION, "List spell check PhraseFinder.xml");
        public static DefaultObjectDefinition TbxLisa2002V10Export                  = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TBX_LISA_2002_V10, DefaultObjectStrings.IDS_TBX_LISA_2002_V10_DESCRIPTION, "TBX_LISA2002_v1.0.xml");

        /// <summary>
        /// Filter definitions. The file names include spaces, square brackets, parentheses and a
        /// plus sign as part of each literal, so code that turns them into paths or resource names
        /// must keep these characters.
        /// </summary>
        public static DefaultObjectDefinition SourceHasSynonymsFilter               = new DefaultObjectDefinition(DefaultObjectStrings.IDS_SOURCE_HAS_SYNONYMS, DefaultObjectStrings.IDS_SOURCE_HAS_SYNONYMS_DESCRIPTION, "Source contains synonyms.xml");
        public static DefaultObjectDefinition TlmTodoDraftSourceTermsFilter         = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_TODO_DRAFT_SOURCE_TERMS, DefaultObjectStrings.IDS_TLM_TODO_DRAFT_SOURCE_TERMS_DESCRIPTION, "[TLM Todo] draft source terms.xml");
        public static DefaultObjectDefinition TlmTodoInReviewSourceTermsFilter      = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_TODO_IN_REVIEW_SOURCE_TERMS, DefaultObjectStrings.IDS_TLM_TODO_IN_REVIEW_SOURCE_TERMS_DESCRIPTION, "[TLM Todo] in review source terms.xml");
        public static DefaultObjectDefinition TlmTodoSourceDefinitionRequiredFilter = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_TODO_SOURCE_DEF_REQUIRED, DefaultObjectStrings.IDS_TLM_TODO_SOURCE_DEF_REQUIRED_DESCRIPTION, "[TLM Todo] Source definition required.xml");
        public static DefaultObjectDefinition TlmTodoTargetDefinitionRequiredFilter = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_TODO_TARGET_DEF_REQUIRED, DefaultObjectStrings.IDS_TLM_TODO_TARGET_DEF_REQUIRED_DESCRIPTION, "[TLM Todo] Target definition required.xml");
        public static DefaultObjectDefinition TlmTodoTargetRequiredFilter           = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_TODO_TARGET_REQUIRED, DefaultObjectStrings.IDS_TLM_TODO_TARGET_REQUIRED_DESCRIPTION, "[TLM Todo] Target required.xml");
        /// <summary>
        /// These filters carry the bare [TLM] prefix. This one's file name includes "(+
        /// Definition)", while its key is just IDS_TLM_APPROVED_DEFINITION.
        /// </summary>
        public static DefaultObjectDefinition TlmApprovedDefinitionFilter           = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_APPROVED_DEFINITION, DefaultObjectStrings.IDS_TLM_APPROVED_DEFINITION_DESCRIPTION, "[TLM] Approved (+ Definition).xml");
        public static DefaultObjectDefinition TlmApprovedSourceAndTargetFilter      = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_APPROVED_SOURCE_AND_TARGET, DefaultObjectStrings.IDS_TLM_APPROVED_SOURCE_AND_TARGET_DESCRIPTION, "[TLM] Approved (Source and Target).xml");
        public static DefaultObjectDefinition TlmApprovedFilter                     = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_APPROVED, DefaultObjectStrings.IDS_TLM_APPROVED_DESCRIPTION, "[TLM] Approved.xml");
        public static DefaultObjectDefinition TlmRejectedFilter                     = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_REJECTED, DefaultObjectStrings.IDS_TLM_REJECTED_DESCRIPTION, "[TLM] Rejected.xml");
        public static DefaultObjectDefinition TlmTermsInProgressAnyIndexFilter      = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_TERMS_IN_PROGRESS_ANY_INDEX, DefaultObjectStrings.IDS_TLM_TERMS_IN_PROGRESS_ANY_INDEX_DESCRIPTION, "[TLM] Terms In Progress (Any Index).xml");

        /// <summary>
        /// Initialized last, after all the filters. It shares the [TLM] file name prefix with the
        /// filters above but uses the glossary export pair of keys.
        /// </summary>
        public static DefaultObjectDefinition TlmGlossaryExport                     = new DefaultObjectDefinition(DefaultObjectStrings.IDS_TLM_GLOSSARY_EXPORT, DefaultObjectStrings.IDS_TLM_GLOSSARY_EXPORT_DESCRIPTION, "[TLM] Glossary.xml");
    }
}
