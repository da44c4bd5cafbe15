namespace Garletor.TranslationStudio.Common
{
    #pragma warning disable 1591

    public partial class StringResources {
        
        public static string FilesView_WordCount {
            get {
                return ResourceManager.GetString("FilesView_WordCount", resourceCulture);
            }
        }
        
        public static string FilesWizardPageView_FilesManagementTable {
            get {
                return ResourceManager.GetString("FilesWizardPageView_FilesManagementTable", resourceCulture);
            }
        }
        
        public static string FilesWizardPageView_ServerMessages {
            get {
                return ResourceManager.GetString("FilesWizardPageView_ServerMessages", resourceCulture);
            }
        }
        
        public static string FilesWizardView_MergeFilesTable {
            get {
                return ResourceManager.GetString("FilesWizardView_MergeFilesTable", resourceCulture);
            }
        }
        
        public static string FileTaskAction_NoFilesSelected {
            get {
                return ResourceManager.GetString("FileTaskAction_NoFilesSelected", resourceCulture);
            }
        }
        
        public static string FileTaskAction_NoSupportedFiles {
            get {
                return ResourceManager.GetString("FileTaskAction_NoSupportedFiles", resourceCulture);
            }
        }
        
        public static string FileTaskAction_SomeUnsupportedFiles {
            get {
                return ResourceManager.GetString("FileTaskAction_SomeUnsupportedFiles", resourceCulture);
            }
        }
        
        public static string FileTaskAction_UnsupportedFiles {
            get {
                return ResourceManager.GetString("FileTaskAction_UnsupportedFiles", resourceCulture);
            }
        }
        
        public static string FileType_Bif {
            get {
                return ResourceManager.GetString("FileType.Bif", resourceCulture);
            }
        }
        
        public static string FileType_Csv {
            get {
                return ResourceManager.GetString("FileType.Csv", resourceCulture);
            }
        }
        
        public static string FileType_Excel2007Workbook {
            get {
                return ResourceManager.GetString("FileType.Excel2007Workbook", resourceCulture);
            }
        }
        
        public static string FileType_ExcelWorkbook {
            get {
                return ResourceManager.GetString("FileType.ExcelWorkbook", resourceCulture);
            }
        }
        
        public static string FileType_Executable {
            get {
                return ResourceManager.GetString("FileType.Executable", resourceCulture);
            }
        }
        
        public static string FileType_FrameMakerExport {
            get {
                return ResourceManager.GetString("FileType.FrameMakerExport", resourceCulture);
            }
        }
        
        public static string FileType_FrameMakerNative {
            get {
                return ResourceManager.GetString("FileType.FrameMakerNative", resourceCulture);
            }
        }
        
        public static string FileType_GraphicBmp {
            get {
                return ResourceManager.GetString("FileType.GraphicBmp", resourceCulture);
            }
        }
        
        public static string FileType_GraphicCdr {
            get {
                return ResourceManager.GetString("FileType.GraphicCdr", resourceCulture);
            }
        }
        
        public static string FileType_GraphicCgm {
            get {
                return ResourceManager.GetString("FileType.GraphicCgm", resourceCulture);
            }
        }
        
        public static string FileType_GraphicEps {
            get {
                return ResourceManager.GetString("FileType.GraphicEps", resourceCulture);
            }
        }
        
        public static string FileType_GraphicGif {
            get {
                return ResourceManager.GetString("FileType.GraphicGif", resourceCulture);
            }
        }
        
        public static string FileType_GraphicJpg {
            get {
                return ResourceManager.GetString("FileType.GraphicJpg", resourceCulture);
            }
        }
        
        public static string FileType_GraphicPct {
            get {
                return ResourceManager.GetString("FileType.GraphicPct", resourceCulture);
            }
        }
        
        public static string FileType_GraphicPng {
            get {
                return ResourceManager.GetString("FileType.GraphicPng", resourceCulture);
            }
        }
        
        public static string FileType_GraphicPsd {
            get {
                return ResourceManager.GetString("FileType.GraphicPsd", resourceCulture);
            }
        }
        
        public static string FileType_GraphicShg {
            get {
                return ResourceManager.GetString("FileType.GraphicShg", resourceCulture);
            }
        }
        
        public static string FileType_GraphicTif {
            get {
                return ResourceManager.GetString("FileType.GraphicTif", resourceCulture);
            }
        }
        
        public static string FileType_GraphicWmf {
            get {
                return ResourceManager.GetString("FileType.GraphicWmf", resourceCulture);
            }
        }
        
        public static string FileType_Html {
            get {
                return ResourceManager.GetString("FileType.Html", resourceCulture);
            }
        }
        
        public static string FileType_InDesignNative {
            get {
                return ResourceManager.GetString("FileType.InDesignNative", resourceCulture);
            }
        }
        
        public static string FileType_InDesignNonUnicodeExport {
            get {
                return ResourceManager.GetString("FileType.InDesignNonUnicodeExport", resourceCulture);
            }
        }
        
        public static string FileType_InDesignStoryCollected {
            get {
                return ResourceManager.GetString("FileType.InDesignStoryCollected", resourceCulture);
            }
        }
        
        public static string FileType_InDesignUnicodeExport {
            get {
                return ResourceManager.GetString("FileType.InDesignUnicodeExport", resourceCulture);
            }
        }
        
        public static string FileType_InterleafDocExport {
            get {
                return ResourceManager.GetString("FileType.InterleafDocExport", resourceCulture);
            }
        }
        
        public static string FileType_InterleafNative {
            get {
                return ResourceManager.GetString("FileType.InterleafNative", resourceCulture);
            }
        }
        
        public static string FileType_InterleafStyExport {
            get {
                return ResourceManager.GetString("FileType.InterleafStyExport", resourceCulture);
            }
        }
        
        public static string FileType_MultimediaAvi {
            get {
                return ResourceManager.GetString("FileType.MultimediaAvi", resourceCulture);
            }
        }
        
        public static string FileType_MultimediaMid {
            get {
                return ResourceManager.GetString("FileType.MultimediaMid", resourceCulture);
            }
        }
        
        public static string FileType_MultimediaMp3 {
            get {
                return ResourceManager.GetString("FileType.MultimediaMp3", resourceCulture);
            }
        }
        
        public static string FileType_MultimediaMpg {
            get {
                return ResourceManager.GetString("FileType.MultimediaMpg", resourceCulture);
            }
        }
        
        public static string FileType_MultimediaWav {
            get {
                return ResourceManager.GetString("FileType.MultimediaWav", resourceCulture);
            }
        }
        
        public static string FileType_MultiTerm5Termbase {
            get {
                return ResourceManager.GetString("FileType.MultiTerm5Termbase", resourceCulture);
            }
        }
        
        public static string FileType_MultiTermiXTermbase {
            get {
                return ResourceManager.GetString("FileType.MultiTermiXTermbase", resourceCulture);
            }
        }
        
        public static string FileType_OpenOffice {
            get {
                return ResourceManager.GetString("FileType.OpenOffice", resourceCulture);
            }
        }
        
        public static string FileType_PageMakerExport {
            get {
                return ResourceManager.GetString("FileType.PageMakerExport", resourceCulture);
            }
        }
        
        public static string FileType_PageMakerNative {
            get {
                return ResourceManager.GetString("FileType.PageMakerNative", resourceCulture);
            }
        }
        
        public static string FileType_PageMakerStoryCollected {
            get {
                return ResourceManager.GetString("FileType.PageMakerStoryCollected", resourceCulture);
            }
        }
        
        public static string FileType_Pdf {
            get {
                return ResourceManager.GetString("FileType.Pdf", resourceCulture);
            }
        }
        
        public static string FileType_PowerPoint2007Presentation {
            get {
                return ResourceManager.GetString("FileType.PowerPoint2007Presentation", resourceCulture);
            }
        }
        
        public static string FileType_PowerPointPresentation {
            get {
                return ResourceManager.GetString("FileType.PowerPointPresentation", resourceCulture);
            }
        }
        
        public static string FileType_QuarkXPressExport {
            get {
                return ResourceManager.GetString("FileType.QuarkXPressExport", resourceCulture);
            }
        }
        
        public static string FileType_QuarkXPressNative {
            get {
                return ResourceManager.GetString("FileType.QuarkXPressNative", resourceCulture);
            }
        }
        
        public static string FileType_QuarkXPressStoryCollected {
            get {
                return ResourceManager.GetString("FileType.QuarkXPressStoryCollected", resourceCulture);
            }
        }
        
        public static string FileType_Resource {
            get {
                return ResourceManager.GetString("FileType.Resource", resourceCulture);
            }
        }
        
        public static string FileType_Rtf {
            get {
                return ResourceManager.GetString("FileType.Rtf", resourceCulture);
            }
        }
        
        public static string FileType_Sgml {
            get {
                return ResourceManager.GetString("FileType.Sgml", resourceCulture);
            }
        }
        
        public static string FileType_STaggerFAncillaryRtf {
            get {
                return ResourceManager.GetString("FileType.STaggerFAncillaryRtf", resourceCulture);
            }
        }
        
        public static string FileType_STaggerFAncillaryText {
            get {
                return ResourceManager.GetString("FileType.STaggerFAncillaryText", resourceCulture);
            }
        }
        
        public static string FileType_STaggerFOrg {
            get {
                return ResourceManager.GetString("FileType.STaggerFOrg", resourceCulture);
            }
        }
        
        public static string FileType_STaggerFRtf {
            get {
                return ResourceManager.GetString("FileType.STaggerFRtf", resourceCulture);
            }
        }
        
        public static string FileType_STaggerFText {
            get {
                return ResourceManager.GetString("FileType.STaggerFText", resourceCulture);
            }
        }
        
        public static string FileType_STaggerIAncillaryRtf {
            get {
                return ResourceManager.GetString("FileType.STaggerIAncillaryRtf", resourceCulture);
            }
        }
        
        public static string FileType_STaggerIAncillaryText {
            get {
                return ResourceManager.GetString("FileType.STaggerIAncillaryText", resourceCulture);
            }
        }
        
        public static string FileType_STaggerICatRtf {
            get {
                return ResourceManager.GetString("FileType.STaggerICatRtf", resourceCulture);
            }
        }
        
        public static string FileType_STaggerICatText {
            get {
                return ResourceManager.GetString("FileType.STaggerICatText", resourceCulture);
            }
        }
        
        public static string FileType_STaggerIOrg {
            get {
                return ResourceManager.GetString("FileType.STaggerIOrg", resourceCulture);
            }
        }
        
        public static string FileType_STaggerIRtf {
            get {
                return ResourceManager.GetString("FileType.STaggerIRtf", resourceCulture);
            }
        }
        
        public static string FileType_STaggerIText {
            get {
                return ResourceManager.GetString("FileType.STaggerIText", resourceCulture);
            }
        }
        
        public static string FileType_STaggerVerifyRtf {
            get {
                return ResourceManager.GetString("FileType.STaggerVerifyRtf", resourceCulture);
            }
        }
        
        public static string FileType_STaggerVerifyText {
            get {
                return ResourceManager.GetString("FileType.STaggerVerifyText", resourceCulture);
            }
        }
        
        public static string FileType_StarOffice {
            get {
                return ResourceManager.GetString("FileType.StarOffice", resourceCulture);
            }
        }
        
        public static string FileType_TagSettings {
            get {
                return ResourceManager.GetString("FileType.TagSettings", resourceCulture);
            }
        }
        
        public static string FileType_Text {
            get {
                return ResourceManager.GetString("FileType.Text", resourceCulture);
            }
        }
        
        public static string FileType_DrarovexTagComments {
            get {
                return ResourceManager.GetString("FileType.DrarovexTagComments", resourceCulture);
            }
        }
        
        public static string FileType_DrarovexTagRaw {
            get {
                return ResourceManager.GetString("FileType.DrarovexTagRaw", resourceCulture);
            }
        }
        
        public static string FileType_TranslationMemory {
            get {
                return ResourceManager.GetString("FileType.TranslationMemory", resourceCulture);
            }
        }
        
        public static string FileType_Unknown {
            get {
                return ResourceManager.GetString("FileType.Unknown", resourceCulture);
            }
        }
        
        public static string FileType_VenturaExport {
            get {
                return ResourceManager.GetString("FileType.VenturaExport", resourceCulture);
            }
        }
        
        public static string FileType_VenturaNative {
            get {
                return ResourceManager.GetString("FileType.VenturaNative", resourceCulture);
            }
        }
        
        public static string FileType_Word2007Document {
            get {
                return ResourceManager.GetString("FileType.Word2007Document", resourceCulture);
            }
        }
        
        public static string FileType_WordDocument {
            get {
                return ResourceManager.GetString("FileType.WordDocument", resourceCulture);
            }
        }
        
        public static string FileType_WorkbenchRtf {
            get {
                return ResourceManager.GetString("FileType.WorkbenchRtf", resourceCulture);
            }
        }
        
        public static string FileType_Xml {
            get {
                return ResourceManager.GetString("FileType.Xml", resourceCulture);
            }
        }
        
        public static string FileType_Xsl {
            get {
                return ResourceManager.GetString("FileType.Xsl", resourceCulture);
            }
        }
        
        public static string FileType_Zip {
            get {
                return ResourceManager.GetString("FileType.Zip", resourceCulture);
            }
        }
        
        public static string FilterExpressionControl_InvalidFilterExpression {
            get {
                return ResourceManager.GetString("FilterExpressionControl_InvalidFilterExpression", resourceCulture);
            }
        }
        
        public static string FilterExpressionControl_MissingClosingParentheses {
            get {
                return ResourceManager.GetString("FilterExpressionControl_MissingClosingParentheses", resourceCulture);
            }
        }
        
        public static string FilterExpressionControl_ParenthesesWillBeRemoved {
            get {
                return ResourceManager.GetString("FilterExpressionControl_ParenthesesWillBeRemoved", resourceCulture);
            }
        }
        
        public static string FilterExpressionControl_PreviewText_AND {
            get {
                return ResourceManager.GetString("FilterExpressionControl_PreviewText_AND", resourceCulture);
            }
        }
        
        public static string FilterExpressionControl_PreviewText_NOT {
            get {
                return ResourceManager.GetString("FilterExpressionControl_PreviewText_NOT", resourceCulture);
            }
        }
        
        public static string FilterExpressionControl_PreviewText_OR {
            get {
                return ResourceManager.GetString("FilterExpressionControl_PreviewText_OR", resourceCulture);
            }
        }
        
        public static string FilterExpressionControl_TooManyClosingParentheses {
            get {
                return ResourceManager.GetString("FilterExpressionControl_TooManyClosingParentheses", resourceCulture);
            }
        }
        
        public static string FilterExpressionDialog_Add {
            get {
                return ResourceManager.GetString("FilterExpressionDialog_Add", resourceCulture);
            }
        }
        
        public static string FilterExpressionDialog_DuplicateName {
            get {
                return ResourceManager.GetString("FilterExpressionDialog_DuplicateName", resourceCulture);
            }
        }
        
        public static string FilterExpressionDialog_Edit {
            get {
                return ResourceManager.GetString("FilterExpressionDialog_Edit", resourceCulture);
            }
        }
        
        public static string FilterExpressionDialog_NameCannotContainBlanks {
            get {
                return ResourceManager.GetString("FilterExpressionDialog_NameCannotContainBlanks", resourceCulture);
            }
        }
        
        public static string FilterExpressionDialog_SpecifyCondition {
            get {
                return ResourceManager.GetString("FilterExpressionDialog_SpecifyCondition", resourceCulture);
            }
        }
        
        public static string FilterExpressionDialog_SpecifyName {
            get {
                return ResourceManager.GetString("FilterExpressionDialog_SpecifyName", resourceCulture);
            }
        }
        
        public static string FilterListControl_NameHeaderCaption {
            get {
                return ResourceManager.GetString("FilterListControl_NameHeaderCaption", resourceCulture);
            }
        }
        
        public static string FilterListControl_SourceLanguageHeaderCaption {
            get {
                return ResourceManager.GetString("FilterListControl_SourceLanguageHeaderCaption", resourceCulture);
            }
        }
        
        public static string FilterListControl_TargetLanguageHeaderCaption {
            get {
                return ResourceManager.GetString("FilterListControl_TargetLanguageHeaderCaption", resourceCulture);
            }
        }
        
        public static string FiltersControl_ConditionHeaderCaption {
            get {
                return ResourceManager.GetString("FiltersControl_ConditionHeaderCaption", resourceCulture);
            }
        }
        
        public static string FiltersControl_NameHeaderCaption {
            get {
                return ResourceManager.GetString("FiltersControl_NameHeaderCaption", resourceCulture);
            }
        }
        
        public static string FiltersControl_PenaltyHeaderCaption {
            get {
                return ResourceManager.GetString("FiltersControl_PenaltyHeaderCaption", resourceCulture);
            }
        }
        
        public static string FindAction_Description {
            get {
                return ResourceManager.GetString("FindAction_Description", resourceCulture);
            }
        }
        
        public static string FindAction_Name {
            get {
                return ResourceManager.GetString("FindAction_Name", resourceCulture);
            }
        }
        
        public static string FindAndReplaceProvider_Findcomplete {
            get {
                return ResourceManager.GetString("FindAndReplaceProvider_Findcomplete", resourceCulture);
            }
        }
        
        public static string FindAndReplaceProvider_FindComplete_NoMatchesFound {
            get {
                return ResourceManager.GetString("FindAndReplaceProvider_FindComplete_NoMatchesFound", resourceCulture);
            }
        }
        
        public static string FindAndReplaceProvider_FindComplete_NoMoreMatchesFound {
            get {
                return ResourceManager.GetString("FindAndReplaceProvider_FindComplete_NoMoreMatchesFound", resourceCulture);
            }
        }
        
        public static string FindAndReplaceProvider_Nomatchesfound {
            get {
                return ResourceManager.GetString("FindAndReplaceProvider_Nomatchesfound", resourceCulture);
            }
        }
        
        public static string FindAndReplaceProvider_Nomorematchesfound {
            get {
                return ResourceManager.GetString("FindAndReplaceProvider_Nomorematchesfound", resourceCulture);
            }
        }
        
        public static string FindAndReplaceProvider_RegularExpressionError {
            get {
                return ResourceManager.GetString("FindAndReplaceProvider_RegularExpressionError", resourceCulture);
            }
        }
        
        public static string FindAndReplaceProvider_ReplaceRegularExpressionError {
            get {
                return ResourceManager.GetString("FindAndReplaceProvider_ReplaceRegularExpressionError", resourceCulture);
            }
        }
        
        public static string FindBackgroundJob_Caption {
            get {
                return ResourceManager.GetString("FindBackgroundJob_Caption", resourceCulture);
            }
        }
        
        public static string FindNextAction_Description {
            get {
                return ResourceManager.GetString("FindNextAction_Description", resourceCulture);
            }
        }
        
        public static string FindNextAction_Name {
            get {
                return ResourceManager.GetString("FindNextAction_Name", resourceCulture);
            }
        }
        
        public static string FindPreviousAction_Description {
            get {
                return ResourceManager.GetString("FindPreviousAction_Description", resourceCulture);
            }
        }
        
        public static string FindPreviousAction_Name {
            get {
                return ResourceManager.GetString("FindPreviousAction_Name", resourceCulture);
            }
        }
        
        public static string FragmentAlignment_ProgressAnalysingMessage {
            get {
                return ResourceManager.GetString("FragmentAlignment_ProgressAnalysingMessage", resourceCulture);
            }
        }
        
        public static string FragmentAlignment_ProgressComputingMessage {
            get {
                return ResourceManager.GetString("FragmentAlignment_ProgressComputingMessage", resourceCulture);
            }
        }
        
        public static string FragmentAlignment_ProgressEncodingMessage {
            get {
                return ResourceManager.GetString("FragmentAlignment_ProgressEncodingMessage", resourceCulture);
            }
        }
        
        public static string FragmentAlignment_ProgressMergingMessage {
            get {
                return ResourceManager.GetString("FragmentAlignment_ProgressMergingMessage", resourceCulture);
            }
        }
        
        public static string FragmentAlignment_ProgressProgressMessage {
            get {
                return ResourceManager.GetString("FragmentAlignment_ProgressProgressMessage", resourceCulture);
            }
        }
        
        public static string FragmentAlignment_ProgressSavingMessage {
            get {
                return ResourceManager.GetString("FragmentAlignment_ProgressSavingMessage", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryAction_Description {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryAction_Description", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryAction_Name {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryAction_Name", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryJobWizardPage_OutOfMemory {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryJobWizardPage_OutOfMemory", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryFileExtensionInvalid {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryFileExtensionInvalid", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryFilePath_Replace {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryFilePath_Replace", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryLocationPage_Description {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryLocationPage_Description", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryLocationPage_Name {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryLocationPage_Name", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_Job_Name {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_Job_Name", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_JobPage_Description {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_JobPage_Description", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_JobPage_Name {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_JobPage_Name", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_OptionsPage_Description {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_OptionsPage_Description", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_OptionsPage_Name {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_OptionsPage_Name", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_SameSourceTargetLanguage {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_SameSourceTargetLanguage", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_SharedDictionaryError {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_SharedDictionaryError", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_Title {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_Title", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_TranslationMemoryLocationPage_Description {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_TranslationMemoryLocationPage_Description", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_TranslationMemoryLocationPage_Name {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_TranslationMemoryLocationPage_Name", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_TranslationUnitsPage_Description {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_TranslationUnitsPage_Description", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizard_TranslationUnitsPage_Name {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizard_TranslationUnitsPage_Name", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_AutoSuggestDictionaryFilePath_NotFound {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_AutoSuggestDictionaryFilePath_NotFound", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_AutoSuggestDictionaryFilePath_NotSpecified {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_AutoSuggestDictionaryFilePath_NotSpecified", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotRead {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotRead", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotReadSourceCulture {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotReadSourceCulture", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotReadTargetCultures {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotReadTargetCultures", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_TranslationMemory_Exported_TooSmall {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_TranslationMemory_Exported_TooSmall", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_TranslationMemory_NonConfiguredFreelanceLanguages {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_TranslationMemory_NonConfiguredFreelanceLanguages", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_TranslationMemory_TooSmall {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_TranslationMemory_TooSmall", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotFound {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotFound", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotRead {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotRead", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotSpecified {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotSpecified", resourceCulture);
            }
        }
        
        public static string GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotSupported {
            get {
                return ResourceManager.GetString("GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotSupported", resourceCulture);
            }
        }
        
        public static string HelpWebResourcesStudioBlogAction_Description {
            get {
                return ResourceManager.GetString("HelpWebResourcesStudioBlogAction_Description", resourceCulture);
            }
        }
        
        public static string HelpWebResourcesStudioBlogAction_Link {
            get {
                return ResourceManager.GetString("HelpWebResourcesStudioBlogAction_Link", resourceCulture);
            }
        }
        
        public static string HelpWebResourcesStudioBlogAction_Name {
            get {
                return ResourceManager.GetString("HelpWebResourcesStudioBlogAction_Name", resourceCulture);
            }
        }
        
        public static string HelpWebResourcesStudioProductSupportAndMaintenanceAgreementAction_Link {
            get {
                return ResourceManager.GetString("HelpWebResourcesStudioProductSupportAndMaintenanceAgreementAction_Link", resourceCulture);
            }
        }
        
        public static string HelpWebResourcesDrarovexEventsAction_Description {
            get {
                return ResourceManager.GetString("HelpWebResourcesDrarovexEventsAction_Description", resourceCulture);
            }
        }
        
        public static string HelpWebResourcesDrarovexEventsAction_Link {
            get {
                return ResourceManager.GetString("HelpWebResourcesDrarovexEventsAction_Link", resourceCulture);
            }
        }
        
        public static string HelpWebResourcesDrarovexEventsAction_Name {
            get {
                return ResourceManager.GetString("HelpWebResourcesDrarovexEventsAction_Name", resourceCulture);
            }
        }
        
        public static string InputLanguagePairImportJobRequest_Name {
            get {
                return ResourceManager.GetString("InputLanguagePairImportJobRequest_Name", resourceCulture);
            }
        }
        
        public static string InputLanguagePairImportJobRequest_Status {
            get {
                return ResourceManager.GetString("InputLanguagePairImportJobRequest_Status", resourceCulture);
            }
        }
        
        public static string InteractiveFind_InvalidFromError {
            get {
                return ResourceManager.GetString("InteractiveFind_InvalidFromError", resourceCulture);
            }
        }
        
        public static string IntFieldValueEditor_InvalidValue {
            get {
                return ResourceManager.GetString("IntFieldValueEditor_InvalidValue", resourceCulture);
            }
        }
        
        public static string InvalidFileBasedTmPath_PathTooLong {
            get {
                return ResourceManager.GetString("InvalidFileBasedTmPath_PathTooLong", resourceCulture);
            }
        }
        
        public static string InvalidPath_InvalidCharacters {
            get {
                return ResourceManager.GetString("InvalidPath_InvalidCharacters", resourceCulture);
            }
        }
        
        public static string KeyboardShortCutGeneralSettings_Description {
            get {
                return ResourceManager.GetString("KeyboardShortCutGeneralSettings_Description", resourceCulture);
            }
        }
        
        public static string KeyboardShortCutGeneralSettings_Name {
            get {
                return ResourceManager.GetString("KeyboardShortCutGeneralSettings_Name", resourceCulture);
            }
        }
        
        public static string LanguageChoiceControl_AutoDetected {
            get {
                return ResourceManager.GetString("LanguageChoiceControl_AutoDetected", resourceCulture);
            }
        }
        
        public static string LanguageChoiceControl_Optional {
            get {
                return ResourceManager.GetString("LanguageChoiceControl_Optional", resourceCulture);
            }
        }
        
        public static string LanguageChoiceDialog_NoTargetLanguage {
            get {
                return ResourceManager.GetString("LanguageChoiceDialog_NoTargetLanguage", resourceCulture);
            }
        }
        
        public static string LanguageCloudLogoutAction_Name {
            get {
                return ResourceManager.GetString("LanguageCloudLogoutAction_Name", resourceCulture);
            }
        }
        
        public static string LanguageCloudManageAccountAction_Name {
            get {
                return ResourceManager.GetString("LanguageCloudManageAccountAction_Name", resourceCulture);
            }
        }
        
        public static string LanguageCloudSubscription_NoPackage {
            get {
                return ResourceManager.GetString("LanguageCloudSubscription_NoPackage", resourceCulture);
            }
        }
        
        public static string LanguageCloudSubscription_NoStudioEntitlement {
            get {
                return ResourceManager.GetString("LanguageCloudSubscription_NoStudioEntitlement", resourceCulture);
            }
        }
        
        public static string LanguageCloudSubscription_Package {
            get {
                return ResourceManager.GetString("LanguageCloudSubscription_Package", resourceCulture);
            }
        }
        
        public static string LanguageCloudSubscriptionAction_Name {
            get {
                return ResourceManager.GetString("LanguageCloudSubscriptionAction_Name", resourceCulture);
            }
        }
    }
}
