namespace Garletor.MultiTerm.Kernel.Core.DefaultObjects
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode()]
    public class DefaultObjectStrings
    {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;

        internal DefaultObjectStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    ResourceManager temp = new ResourceManager("Garletor.MultiTerm.Kernel.Core.DefaultObjects.DefaultObjectStrings", typeof(DefaultObjectStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string IDS_DEFAULT_EXPORT =>
                ResourceManager.GetString("IDS_DEFAULT_EXPORT", resourceCulture);

        public static string IDS_DEFAULT_IMPORT =>
                ResourceManager.GetString("IDS_DEFAULT_IMPORT", resourceCulture);

        public static string IDS_DEFAULT_INPUT_MODEL =>
                ResourceManager.GetString("IDS_DEFAULT_INPUT_MODEL", resourceCulture);

        public static string IDS_DEFAULT_INPUT_MODEL_DESCRIPTION =>
                ResourceManager.GetString("IDS_DEFAULT_INPUT_MODEL_DESCRIPTION", resourceCulture);

        public static string IDS_DEFAULT_LAYOUT =>
                ResourceManager.GetString("IDS_DEFAULT_LAYOUT", resourceCulture);

        public static string IDS_DEFAULT_LAYOUT_DESCRIPTION =>
                ResourceManager.GetString("IDS_DEFAULT_LAYOUT_DESCRIPTION", resourceCulture);

        public static string IDS_EC1 =>
                ResourceManager.GetString("IDS_EC1", resourceCulture);

        public static string IDS_EC2 =>
                ResourceManager.GetString("IDS_EC2", resourceCulture);

        public static string IDS_EC3 =>
                ResourceManager.GetString("IDS_EC3", resourceCulture);

        public static string IDS_EXPORT_DESCRIPTION =>
                ResourceManager.GetString("IDS_EXPORT_DESCRIPTION", resourceCulture);

        public static string IDS_FLAGS_LAYOUT =>
                ResourceManager.GetString("IDS_FLAGS_LAYOUT", resourceCulture);

        public static string IDS_FLAGS_LAYOUT_DESCRIPTION =>
                ResourceManager.GetString("IDS_FLAGS_LAYOUT_DESCRIPTION", resourceCulture);

        public static string IDS_FULL_LAYOUT =>
                ResourceManager.GetString("IDS_FULL_LAYOUT", resourceCulture);

        public static string IDS_FULL_LAYOUT_DESCRIPTION =>
                ResourceManager.GetString("IDS_FULL_LAYOUT_DESCRIPTION", resourceCulture);

        public static string IDS_HTML_EXPORT =>
                ResourceManager.GetString("IDS_HTML_EXPORT", resourceCulture);

        public static string IDS_HTML_EXPORT_DESCRIPTION =>
                ResourceManager.GetString("IDS_HTML_EXPORT_DESCRIPTION", resourceCulture);

        public static string IDS_IMPORT_DESCRIPTION =>
                ResourceManager.GetString("IDS_IMPORT_DESCRIPTION", resourceCulture);

        public static string IDS_LANGUAGES_LAYOUT_DESCRIPTION =>
                ResourceManager.GetString("IDS_LANGUAGES_LAYOUT_DESCRIPTION", resourceCulture);

        public static string IDS_LANGUAGES_ONLY =>
                ResourceManager.GetString("IDS_LANGUAGES_ONLY", resourceCulture);

        public static string IDS_MERGE_IN_CASE_ENTRYID_EXISTS =>
                ResourceManager.GetString("IDS_MERGE_IN_CASE_ENTRYID_EXISTS", resourceCulture);

        public static string IDS_MERGE_IN_CASE_ENTRYID_EXISTS_DESCRIPTION =>
                ResourceManager.GetString("IDS_MERGE_IN_CASE_ENTRYID_EXISTS_DESCRIPTION", resourceCulture);

        public static string IDS_MERGE_IN_CASE_TERM_EXISTS =>
                ResourceManager.GetString("IDS_MERGE_IN_CASE_TERM_EXISTS", resourceCulture);

        public static string IDS_MERGE_IN_CASE_TERM_EXISTS_DESCRIPTION =>
                ResourceManager.GetString("IDS_MERGE_IN_CASE_TERM_EXISTS_DESCRIPTION", resourceCulture);

        public static string IDS_MULTITERM_CLASSIC =>
                ResourceManager.GetString("IDS_MULTITERM_CLASSIC", resourceCulture);

        public static string IDS_MULTITERM_LAYOUT_DESCRIPTION =>
                ResourceManager.GetString("IDS_MULTITERM_LAYOUT_DESCRIPTION", resourceCulture);

        public static string IDS_MULTITERM5_EXPORT =>
                ResourceManager.GetString("IDS_MULTITERM5_EXPORT", resourceCulture);

        public static string IDS_MULTITERM5_EXPORT_DESCRIPTION =>
                ResourceManager.GetString("IDS_MULTITERM5_EXPORT_DESCRIPTION", resourceCulture);

        public static string IDS_PAPER_DICT_LAYOUT_DESCRIPTION =>
                ResourceManager.GetString("IDS_PAPER_DICT_LAYOUT_DESCRIPTION", resourceCulture);

        public static string IDS_PAPER_DICTIONARY =>
                ResourceManager.GetString("IDS_PAPER_DICTIONARY", resourceCulture);

        public static string IDS_PROJNAME =>
                ResourceManager.GetString("IDS_PROJNAME", resourceCulture);

        public static string IDS_SOURCE_HAS_SYNONYMS =>
                ResourceManager.GetString("IDS_SOURCE_HAS_SYNONYMS", resourceCulture);

        public static string IDS_SOURCE_HAS_SYNONYMS_DESCRIPTION =>
                ResourceManager.GetString("IDS_SOURCE_HAS_SYNONYMS_DESCRIPTION", resourceCulture);

        public static string IDS_SOURCE_TARGET =>
                ResourceManager.GetString("IDS_SOURCE_TARGET", resourceCulture);

        public static string IDS_SOURCE_TARGET_LAYOUT_DESCRIPTION =>
                ResourceManager.GetString("IDS_SOURCE_TARGET_LAYOUT_DESCRIPTION", resourceCulture);

        public static string IDS_SPELLCHECKER_PHRASEFINDER =>
                ResourceManager.GetString("IDS_SPELLCHECKER_PHRASEFINDER", resourceCulture);

        public static string IDS_SPELLCHECKER_PHRASEFINDER_DESCRIPTION =>
                ResourceManager.GetString("IDS_SPELLCHECKER_PHRASEFINDER_DESCRIPTION", resourceCulture);

        public static string IDS_TAB_DELIMITED =>
                ResourceManager.GetString("IDS_TAB_DELIMITED", resourceCulture);

        public static string IDS_TAB_DELIMITED_DESCRIPTION =>
                ResourceManager.GetString("IDS_TAB_DELIMITED_DESCRIPTION", resourceCulture);

        public static string IDS_TARGET_MISSING_FILTER =>
                ResourceManager.GetString("IDS_TARGET_MISSING_FILTER", resourceCulture);

        public static string IDS_TARGET_MISSING_FILTER_DESCRIPTION =>
                ResourceManager.GetString("IDS_TARGET_MISSING_FILTER_DESCRIPTION", resourceCulture);

        public static string IDS_TBX_LISA_2002_V10 =>
                ResourceManager.GetString("IDS_TBX_LISA_2002_V10", resourceCulture);

        public static string IDS_TBX_LISA_2002_V10_DESCRIPTION =>
                ResourceManager.GetString("IDS_TBX_LISA_2002_V10_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_APPROVED =>
                ResourceManager.GetString("IDS_TLM_APPROVED", resourceCulture);

        public static string IDS_TLM_APPROVED_DEFINITION =>
                ResourceManager.GetString("IDS_TLM_APPROVED_DEFINITION", resourceCulture);

        public static string IDS_TLM_APPROVED_DEFINITION_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_APPROVED_DEFINITION_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_APPROVED_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_APPROVED_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_APPROVED_SOURCE_AND_TARGET =>
                ResourceManager.GetString("IDS_TLM_APPROVED_SOURCE_AND_TARGET", resourceCulture);

        public static string IDS_TLM_APPROVED_SOURCE_AND_TARGET_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_APPROVED_SOURCE_AND_TARGET_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_GLOSSARY_EXPORT =>
                ResourceManager.GetString("IDS_TLM_GLOSSARY_EXPORT", resourceCulture);

        public static string IDS_TLM_GLOSSARY_EXPORT_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_GLOSSARY_EXPORT_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_REJECTED =>
                ResourceManager.GetString("IDS_TLM_REJECTED", resourceCulture);

        public static string IDS_TLM_REJECTED_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_REJECTED_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_TERMS_IN_PROGRESS_ANY_INDEX =>
                ResourceManager.GetString("IDS_TLM_TERMS_IN_PROGRESS_ANY_INDEX", resourceCulture);

        public static string IDS_TLM_TERMS_IN_PROGRESS_ANY_INDEX_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_TERMS_IN_PROGRESS_ANY_INDEX_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_TODO_DRAFT_SOURCE_TERMS =>
                ResourceManager.GetString("IDS_TLM_TODO_DRAFT_SOURCE_TERMS", resourceCulture);

        public static string IDS_TLM_TODO_DRAFT_SOURCE_TERMS_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_TODO_DRAFT_SOURCE_TERMS_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_TODO_IN_REVIEW_SOURCE_TERMS =>
                ResourceManager.GetString("IDS_TLM_TODO_IN_REVIEW_SOURCE_TERMS", resourceCulture);

        public static string IDS_TLM_TODO_IN_REVIEW_SOURCE_TERMS_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_TODO_IN_REVIEW_SOURCE_TERMS_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_TODO_SOURCE_DEF_REQUIRED =>
                ResourceManager.GetString("IDS_TLM_TODO_SOURCE_DEF_REQUIRED", resourceCulture);

        public static string IDS_TLM_TODO_SOURCE_DEF_REQUIRED_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_TODO_SOURCE_DEF_REQUIRED_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_TODO_TARGET_DEF_REQUIRED =>
                ResourceManager.GetString("IDS_TLM_TODO_TARGET_DEF_REQUIRED", resourceCulture);

        public static string IDS_TLM_TODO_TARGET_DEF_REQUIRED_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_TODO_TARGET_DEF_REQUIRED_DESCRIPTION", resourceCulture);

        public static string IDS_TLM_TODO_TARGET_REQUIRED =>
                ResourceManager.GetString("IDS_TLM_TODO_TARGET_REQUIRED", resourceCulture);

        public static string IDS_TLM_TODO_TARGET_REQUIRED_DESCRIPTION =>
                ResourceManager.GetString("IDS_TLM_TODO_TARGET_REQUIRED_DESCRIPTION", resourceCulture);

        public static string IDS_USER =>
                ResourceManager.GetString("IDS_USER", resourceCulture);

        public static string IDS_WORD_EXPORT =>
                ResourceManager.GetString("IDS_WORD_EXPORT", resourceCulture);

        public static string IDS_WORD_EXPORT_DESCRIPTION =>
                ResourceManager.GetString("IDS_WORD_EXPORT_DESCRIPTION", resourceCulture);
    }
}
