#pragma warning disable 1591

namespace Garletor.TranslationStudio.AlignmentEditor {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.AlignmentEditor.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddAlignmentAction_Description {
            get {
                return ResourceManager.GetString("AddAlignmentAction_Description", resourceCulture);
            }
        }
        
        internal static string AddAlignmentAction_Name {
            get {
                return ResourceManager.GetString("AddAlignmentAction_Name", resourceCulture);
            }
        }
        
        internal static string AddAlignmentCommand_Name {
            get {
                return ResourceManager.GetString("AddAlignmentCommand_Name", resourceCulture);
            }
        }
        
        internal static string AdvancedTranslationMemoryImportAction_Description {
            get {
                return ResourceManager.GetString("AdvancedTranslationMemoryImportAction_Description", resourceCulture);
            }
        }
        
        internal static string AdvancedTranslationMemoryImportAction_Name {
            get {
                return ResourceManager.GetString("AdvancedTranslationMemoryImportAction_Name", resourceCulture);
            }
        }
        
        internal static string AlignDocuments_MergeParagraphsStatus {
            get {
                return ResourceManager.GetString("AlignDocuments_MergeParagraphsStatus", resourceCulture);
            }
        }
        
        internal static string AlignDocuments_ParsingLeftFileStatus {
            get {
                return ResourceManager.GetString("AlignDocuments_ParsingLeftFileStatus", resourceCulture);
            }
        }
        
        internal static string AlignDocuments_ParsingRightFileStatus {
            get {
                return ResourceManager.GetString("AlignDocuments_ParsingRightFileStatus", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsAction_Description {
            get {
                return ResourceManager.GetString("AlignDocumentsAction_Description", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsAction_Name {
            get {
                return ResourceManager.GetString("AlignDocumentsAction_Name", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsJob_Name {
            get {
                return ResourceManager.GetString("AlignDocumentsJob_Name", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsWizardControl_SourceFile {
            get {
                return ResourceManager.GetString("AlignDocumentsWizardControl_SourceFile", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsWizardControl_TargetFile {
            get {
                return ResourceManager.GetString("AlignDocumentsWizardControl_TargetFile", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsWizardControl_Browse {
            get {
                return ResourceManager.GetString("AlignDocumentsWizardControl_Browse", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsWizardControl_NoSourceFileSelected {
            get {
                return ResourceManager.GetString("AlignDocumentsWizardControl_NoSourceFileSelected", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsWizardControl_NoTargetFileSelected {
            get {
                return ResourceManager.GetString("AlignDocumentsWizardControl_NoTargetFileSelected", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsWizardControl_NoTMSelected {
            get {
                return ResourceManager.GetString("AlignDocumentsWizardControl_NoTMSelected", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsWizardControl_SourceFileInvalid {
            get {
                return ResourceManager.GetString("AlignDocumentsWizardControl_SourceFileInvalid", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsWizardControl_TargetFileInvalid {
            get {
                return ResourceManager.GetString("AlignDocumentsWizardControl_TargetFileInvalid", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsWizardPage_Description {
            get {
                return ResourceManager.GetString("AlignDocumentsWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string AlignDocumentsWizardPage_Name {
            get {
                return ResourceManager.GetString("AlignDocumentsWizardPage_Name", resourceCulture);
            }
        }
        
        internal static string Alignment_Confirmed {
            get {
                return ResourceManager.GetString("Alignment_Confirmed", resourceCulture);
            }
        }
        
        internal static string Alignment_Unconfirmed {
            get {
                return ResourceManager.GetString("Alignment_Unconfirmed", resourceCulture);
            }
        }
        
        internal static string AlignmentActionsGroup_Name {
            get {
                return ResourceManager.GetString("AlignmentActionsGroup_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentCommandLine_FeatureNotAvailable {
            get {
                return ResourceManager.GetString("AlignmentCommandLine_FeatureNotAvailable", resourceCulture);
            }
        }
        
        internal static string AlignmentConfirmGroup_Name {
            get {
                return ResourceManager.GetString("AlignmentConfirmGroup_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentDocument_SaveAs {
            get {
                return ResourceManager.GetString("AlignmentDocument_SaveAs", resourceCulture);
            }
        }
        
        internal static string AlignmentDocument_SaveBeforeClose {
            get {
                return ResourceManager.GetString("AlignmentDocument_SaveBeforeClose", resourceCulture);
            }
        }
        
        internal static string AlignmentDocumentClipboardGroup_Name {
            get {
                return ResourceManager.GetString("AlignmentDocumentClipboardGroup_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentDocumentsWizard_LanguageDirectionPage_Description {
            get {
                return ResourceManager.GetString("AlignmentDocumentsWizard_LanguageDirectionPage_Description", resourceCulture);
            }
        }
        
        internal static string AlignmentDocumentsWizard_LanguageDirectionPage_Name {
            get {
                return ResourceManager.GetString("AlignmentDocumentsWizard_LanguageDirectionPage_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentDocumentsWizard_NoTMLanguageDirectionSelected {
            get {
                return ResourceManager.GetString("AlignmentDocumentsWizard_NoTMLanguageDirectionSelected", resourceCulture);
            }
        }
        
        internal static string AlignmentDocumentsWizard_Title {
            get {
                return ResourceManager.GetString("AlignmentDocumentsWizard_Title", resourceCulture);
            }
        }
        
        internal static string AlignmentEditModeGroup_Name {
            get {
                return ResourceManager.GetString("AlignmentEditModeGroup_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentEditorGoToViewPart_Description {
            get {
                return ResourceManager.GetString("AlignmentEditorGoToViewPart_Description", resourceCulture);
            }
        }
        
        internal static string AlignmentEditorGoToViewPart_Name {
            get {
                return ResourceManager.GetString("AlignmentEditorGoToViewPart_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentFileActionsGroup_Name {
            get {
                return ResourceManager.GetString("AlignmentFileActionsGroup_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentGeneralOptionsWizardPage_Description {
            get {
                return ResourceManager.GetString("AlignmentGeneralOptionsWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string AlignmentGeneralOptionsWizardPage_Name {
            get {
                return ResourceManager.GetString("AlignmentGeneralOptionsWizardPage_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentImportJobCompletedNoTUs {
            get {
                return ResourceManager.GetString("AlignmentImportJobCompletedNoTUs", resourceCulture);
            }
        }
        
        internal static string AlignmentImportJobCompletedPartial {
            get {
                return ResourceManager.GetString("AlignmentImportJobCompletedPartial", resourceCulture);
            }
        }
        
        internal static string AlignmentImportJobCompletedSuccesfull {
            get {
                return ResourceManager.GetString("AlignmentImportJobCompletedSuccesfull", resourceCulture);
            }
        }
        
        internal static string AlignmentImportOptionsWizardPage_Description {
            get {
                return ResourceManager.GetString("AlignmentImportOptionsWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string AlignmentImportOptionsWizardPage_Name {
            get {
                return ResourceManager.GetString("AlignmentImportOptionsWizardPage_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentJobFailedToImportFile {
            get {
                return ResourceManager.GetString("AlignmentJobFailedToImportFile", resourceCulture);
            }
        }
        
        internal static string AlignmentJobFailedToOpenFile {
            get {
                return ResourceManager.GetString("AlignmentJobFailedToOpenFile", resourceCulture);
            }
        }
        
        internal static string AlignmentJobFailedToRealignFile {
            get {
                return ResourceManager.GetString("AlignmentJobFailedToRealignFile", resourceCulture);
            }
        }
        
        internal static string AlignmentJobFailedToSaveFile {
            get {
                return ResourceManager.GetString("AlignmentJobFailedToSaveFile", resourceCulture);
            }
        }
        
        internal static string AlignmentModel_NotRecognizedSegmentIdOrigin {
            get {
                return ResourceManager.GetString("AlignmentModel_NotRecognizedSegmentIdOrigin", resourceCulture);
            }
        }
        
        internal static string AlignmentNavigationGroup_Name {
            get {
                return ResourceManager.GetString("AlignmentNavigationGroup_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentNavigationNext {
            get {
                return ResourceManager.GetString("AlignmentNavigationNext", resourceCulture);
            }
        }
        
        internal static string AlignmentNavigationPrevious {
            get {
                return ResourceManager.GetString("AlignmentNavigationPrevious", resourceCulture);
            }
        }
        
        internal static string AlignmentPhaseAligning {
            get {
                return ResourceManager.GetString("AlignmentPhaseAligning", resourceCulture);
            }
        }
        
        internal static string AlignmentPhaseFinish {
            get {
                return ResourceManager.GetString("AlignmentPhaseFinish", resourceCulture);
            }
        }
        
        internal static string AlignmentPhaseMergingFiles {
            get {
                return ResourceManager.GetString("AlignmentPhaseMergingFiles", resourceCulture);
            }
        }
        
        internal static string AlignmentPhaseReadLeftFile {
            get {
                return ResourceManager.GetString("AlignmentPhaseReadLeftFile", resourceCulture);
            }
        }
        
        internal static string AlignmentPhaseReadRightFile {
            get {
                return ResourceManager.GetString("AlignmentPhaseReadRightFile", resourceCulture);
            }
        }
        
        internal static string AlignmentPhaseStart {
            get {
                return ResourceManager.GetString("AlignmentPhaseStart", resourceCulture);
            }
        }
        
        internal static string AlignmentQuality_Average {
            get {
                return ResourceManager.GetString("AlignmentQuality_Average", resourceCulture);
            }
        }
        
        internal static string AlignmentQuality_Bad {
            get {
                return ResourceManager.GetString("AlignmentQuality_Bad", resourceCulture);
            }
        }
        
        internal static string AlignmentQuality_Good {
            get {
                return ResourceManager.GetString("AlignmentQuality_Good", resourceCulture);
            }
        }
        
        internal static string AlignmentReportFiles_DefaultExtension {
            get {
                return ResourceManager.GetString("AlignmentReportFiles_DefaultExtension", resourceCulture);
            }
        }
        
        internal static string AlignmentReportFiles_Filter {
            get {
                return ResourceManager.GetString("AlignmentReportFiles_Filter", resourceCulture);
            }
        }
        
        internal static string AlignmentTempFile_Extension {
            get {
                return ResourceManager.GetString("AlignmentTempFile_Extension", resourceCulture);
            }
        }
        
        internal static string AlignmentTooltip_DisconnectedSegment {
            get {
                return ResourceManager.GetString("AlignmentTooltip_DisconnectedSegment", resourceCulture);
            }
        }
        
        internal static string AlignmentTooltip_TooltipFormat {
            get {
                return ResourceManager.GetString("AlignmentTooltip_TooltipFormat", resourceCulture);
            }
        }
        
        internal static string Category_AlignmentEditor {
            get {
                return ResourceManager.GetString("Category_AlignmentEditor", resourceCulture);
            }
        }
        
        internal static string CloseActiveAlignmentSessionAction_Description {
            get {
                return ResourceManager.GetString("CloseActiveAlignmentSessionAction_Description", resourceCulture);
            }
        }
        
        internal static string CloseActiveAlignmentSessionAction_Name {
            get {
                return ResourceManager.GetString("CloseActiveAlignmentSessionAction_Name", resourceCulture);
            }
        }
        
        internal static string CloseAllAlignmentSessionsAction_Description {
            get {
                return ResourceManager.GetString("CloseAllAlignmentSessionsAction_Description", resourceCulture);
            }
        }
        
        internal static string CloseAllAlignmentSessionsAction_Name {
            get {
                return ResourceManager.GetString("CloseAllAlignmentSessionsAction_Name", resourceCulture);
            }
        }
        
        internal static string ConfirmAlignmentAction_Description {
            get {
                return ResourceManager.GetString("ConfirmAlignmentAction_Description", resourceCulture);
            }
        }
        
        internal static string ConfirmAlignmentAction_Name {
            get {
                return ResourceManager.GetString("ConfirmAlignmentAction_Name", resourceCulture);
            }
        }
        
        internal static string ConfirmAlignmentCommand_Name {
            get {
                return ResourceManager.GetString("ConfirmAlignmentCommand_Name", resourceCulture);
            }
        }
        
        internal static string ConfirmAllAlignments_Description {
            get {
                return ResourceManager.GetString("ConfirmAllAlignments_Description", resourceCulture);
            }
        }
        
        internal static string ConfirmAllAlignments_Name {
            get {
                return ResourceManager.GetString("ConfirmAllAlignments_Name", resourceCulture);
            }
        }
        
        internal static string ConfirmAllAlignmentsCommand_Name {
            get {
                return ResourceManager.GetString("ConfirmAllAlignmentsCommand_Name", resourceCulture);
            }
        }
        
        internal static string ConnectOneToOneAlignmentsAction_Description {
            get {
                return ResourceManager.GetString("ConnectOneToOneAlignmentsAction_Description", resourceCulture);
            }
        }
        
        internal static string ConnectOneToOneAlignmentsAction_Name {
            get {
                return ResourceManager.GetString("ConnectOneToOneAlignmentsAction_Name", resourceCulture);
            }
        }
        
        internal static string GenerateAlignedSdlxliffPhaseAligning {
            get {
                return ResourceManager.GetString("GenerateAlignedSdlxliffPhaseAligning", resourceCulture);
            }
        }
        
        internal static string GenerateAlignedSdlxliffPhaseFinish {
            get {
                return ResourceManager.GetString("GenerateAlignedSdlxliffPhaseFinish", resourceCulture);
            }
        }
        
        internal static string GenerateAlignedSdlxliffPhaseProcessingContent {
            get {
                return ResourceManager.GetString("GenerateAlignedSdlxliffPhaseProcessingContent", resourceCulture);
            }
        }
        
        internal static string GenerateAlignedSdlxliffPhaseStart {
            get {
                return ResourceManager.GetString("GenerateAlignedSdlxliffPhaseStart", resourceCulture);
            }
        }
        
        internal static string GoToAlignmentAction_Description {
            get {
                return ResourceManager.GetString("GoToAlignmentAction_Description", resourceCulture);
            }
        }
        
        internal static string GoToAlignmentAction_Name {
            get {
                return ResourceManager.GetString("GoToAlignmentAction_Name", resourceCulture);
            }
        }
        
        internal static string ImportAlignmentsInTranslationMemoryJobRequest_Name {
            get {
                return ResourceManager.GetString("ImportAlignmentsInTranslationMemoryJobRequest_Name", resourceCulture);
            }
        }
        
        internal static string ImportAlignmentsMenu_Name {
            get {
                return ResourceManager.GetString("ImportAlignmentsMenu_Name", resourceCulture);
            }
        }
        
        internal static string ImportGarletorAlignPhaseExtractFiles {
            get {
                return ResourceManager.GetString("ImportGarletorAlignPhaseExtractFiles", resourceCulture);
            }
        }
        
        internal static string ImportGarletorAlignPhaseFinish {
            get {
                return ResourceManager.GetString("ImportGarletorAlignPhaseFinish", resourceCulture);
            }
        }
        
        internal static string ImportGarletorAlignPhaseProcessData {
            get {
                return ResourceManager.GetString("ImportGarletorAlignPhaseProcessData", resourceCulture);
            }
        }
        
        internal static string ImportGarletorAlignPhaseReadAlignments {
            get {
                return ResourceManager.GetString("ImportGarletorAlignPhaseReadAlignments", resourceCulture);
            }
        }
        
        internal static string ImportGarletorAlignPhaseReadContents {
            get {
                return ResourceManager.GetString("ImportGarletorAlignPhaseReadContents", resourceCulture);
            }
        }
        
        internal static string ImportGarletorAlignPhaseReadSettings {
            get {
                return ResourceManager.GetString("ImportGarletorAlignPhaseReadSettings", resourceCulture);
            }
        }
        
        internal static string ImportGarletorAlignPhaseStart {
            get {
                return ResourceManager.GetString("ImportGarletorAlignPhaseStart", resourceCulture);
            }
        }
        
        internal static string ImportGarletorRetrofitPhaseExtractFiles {
            get {
                return ResourceManager.GetString("ImportGarletorRetrofitPhaseExtractFiles", resourceCulture);
            }
        }
        
        internal static string ImportGarletorRetrofitPhaseFinish {
            get {
                return ResourceManager.GetString("ImportGarletorRetrofitPhaseFinish", resourceCulture);
            }
        }
        
        internal static string ImportGarletorRetrofitPhaseProcessData {
            get {
                return ResourceManager.GetString("ImportGarletorRetrofitPhaseProcessData", resourceCulture);
            }
        }
        
        internal static string ImportGarletorRetrofitPhaseReadAlignments {
            get {
                return ResourceManager.GetString("ImportGarletorRetrofitPhaseReadAlignments", resourceCulture);
            }
        }
        
        internal static string ImportGarletorRetrofitPhaseReadContents {
            get {
                return ResourceManager.GetString("ImportGarletorRetrofitPhaseReadContents", resourceCulture);
            }
        }
        
        internal static string ImportGarletorRetrofitPhaseReadMapping {
            get {
                return ResourceManager.GetString("ImportGarletorRetrofitPhaseReadMapping", resourceCulture);
            }
        }
        
        internal static string ImportGarletorRetrofitPhaseReadSettings {
            get {
                return ResourceManager.GetString("ImportGarletorRetrofitPhaseReadSettings", resourceCulture);
            }
        }
        
        internal static string ImportGarletorRetrofitPhaseReadTarget {
            get {
                return ResourceManager.GetString("ImportGarletorRetrofitPhaseReadTarget", resourceCulture);
            }
        }
        
        internal static string ImportGarletorRetrofitPhaseStart {
            get {
                return ResourceManager.GetString("ImportGarletorRetrofitPhaseStart", resourceCulture);
            }
        }
        
        internal static string InsertSegmentAfterAction_Description {
            get {
                return ResourceManager.GetString("InsertSegmentAfterAction_Description", resourceCulture);
            }
        }
        
        internal static string InsertSegmentAfterAction_Name {
            get {
                return ResourceManager.GetString("InsertSegmentAfterAction_Name", resourceCulture);
            }
        }
        
        internal static string InsertSegmentBeforeAction_Description {
            get {
                return ResourceManager.GetString("InsertSegmentBeforeAction_Description", resourceCulture);
            }
        }
        
        internal static string InsertSegmentBeforeAction_Name {
            get {
                return ResourceManager.GetString("InsertSegmentBeforeAction_Name", resourceCulture);
            }
        }
        
        internal static string InsertSegmentCommand_Name {
            get {
                return ResourceManager.GetString("InsertSegmentCommand_Name", resourceCulture);
            }
        }
        
        internal static string IsIntegerValidation {
            get {
                return ResourceManager.GetString("IsIntegerValidation", resourceCulture);
            }
        }
        
        internal static string NoAlignmentGoToResult {
            get {
                return ResourceManager.GetString("NoAlignmentGoToResult", resourceCulture);
            }
        }
        
        internal static string OpenAlignmentAction_Description {
            get {
                return ResourceManager.GetString("OpenAlignmentAction_Description", resourceCulture);
            }
        }
        
        internal static string OpenAlignmentAction_Name {
            get {
                return ResourceManager.GetString("OpenAlignmentAction_Name", resourceCulture);
            }
        }
        
        internal static string OpenAlignmentCommandLineTask_Description {
            get {
                return ResourceManager.GetString("OpenAlignmentCommandLineTask_Description", resourceCulture);
            }
        }
        
        internal static string OpenAlignmentCommandLineTask_Files {
            get {
                return ResourceManager.GetString("OpenAlignmentCommandLineTask_Files", resourceCulture);
            }
        }
        
        internal static string OpenAlignmentCommandLineTask_Name {
            get {
                return ResourceManager.GetString("OpenAlignmentCommandLineTask_Name", resourceCulture);
            }
        }
        
        internal static string OpenAlignmentMenu_Name {
            get {
                return ResourceManager.GetString("OpenAlignmentMenu_Name", resourceCulture);
            }
        }
        
        internal static string OpenRetrofitAction_Description {
            get {
                return ResourceManager.GetString("OpenRetrofitAction_Description", resourceCulture);
            }
        }
        
        internal static string OpenRetrofitAction_Name {
            get {
                return ResourceManager.GetString("OpenRetrofitAction_Name", resourceCulture);
            }
        }
        
        internal static string OpenRetrofitCommandLineTask_Description {
            get {
                return ResourceManager.GetString("OpenRetrofitCommandLineTask_Description", resourceCulture);
            }
        }
        
        internal static string OpenRetrofitCommandLineTask_FeatureNotAvailable {
            get {
                return ResourceManager.GetString("OpenRetrofitCommandLineTask_FeatureNotAvailable", resourceCulture);
            }
        }
        
        internal static string OpenRetrofitCommandLineTask_Files {
            get {
                return ResourceManager.GetString("OpenRetrofitCommandLineTask_Files", resourceCulture);
            }
        }
        
        internal static string OpenRetrofitCommandLineTask_Name {
            get {
                return ResourceManager.GetString("OpenRetrofitCommandLineTask_Name", resourceCulture);
            }
        }
        
        internal static string ProcessGarletorAlignPhaseFinish {
            get {
                return ResourceManager.GetString("ProcessGarletorAlignPhaseFinish", resourceCulture);
            }
        }
        
        internal static string ProcessGarletorAlignPhaseStart {
            get {
                return ResourceManager.GetString("ProcessGarletorAlignPhaseStart", resourceCulture);
            }
        }
        
        internal static string ProcessGarletorAlignProcessingPackage {
            get {
                return ResourceManager.GetString("ProcessGarletorAlignProcessingPackage", resourceCulture);
            }
        }
        
        internal static string QualityRangeValidation {
            get {
                return ResourceManager.GetString("QualityRangeValidation", resourceCulture);
            }
        }
        
        internal static string RealignDocumentsAction_Description {
            get {
                return ResourceManager.GetString("RealignDocumentsAction_Description", resourceCulture);
            }
        }
        
        internal static string RealignDocumentsAction_Name {
            get {
                return ResourceManager.GetString("RealignDocumentsAction_Name", resourceCulture);
            }
        }
        
        internal static string RealignDocumentsJob_Name {
            get {
                return ResourceManager.GetString("RealignDocumentsJob_Name", resourceCulture);
            }
        }
        
        internal static string RealignGarletorAlignPhaseFinish {
            get {
                return ResourceManager.GetString("RealignGarletorAlignPhaseFinish", resourceCulture);
            }
        }
        
        internal static string RealignGarletorAlignPhaseRealign {
            get {
                return ResourceManager.GetString("RealignGarletorAlignPhaseRealign", resourceCulture);
            }
        }
        
        internal static string RealignGarletorAlignPhaseStart {
            get {
                return ResourceManager.GetString("RealignGarletorAlignPhaseStart", resourceCulture);
            }
        }
        
        internal static string RejectAlignmentAction_Description {
            get {
                return ResourceManager.GetString("RejectAlignmentAction_Description", resourceCulture);
            }
        }
        
        internal static string RejectAlignmentAction_Name {
            get {
                return ResourceManager.GetString("RejectAlignmentAction_Name", resourceCulture);
            }
        }
        
        internal static string RejectAlignmentCommand_Name {
            get {
                return ResourceManager.GetString("RejectAlignmentCommand_Name", resourceCulture);
            }
        }
        
        internal static string RejectAllAlignmentsCommand_Name {
            get {
                return ResourceManager.GetString("RejectAllAlignmentsCommand_Name", resourceCulture);
            }
        }
        
        internal static string RemoveAlignmentAction_Description {
            get {
                return ResourceManager.GetString("RemoveAlignmentAction_Description", resourceCulture);
            }
        }
        
        internal static string RemoveAlignmentAction_Name {
            get {
                return ResourceManager.GetString("RemoveAlignmentAction_Name", resourceCulture);
            }
        }
        
        internal static string RemoveAlignmentCommand_Name {
            get {
                return ResourceManager.GetString("RemoveAlignmentCommand_Name", resourceCulture);
            }
        }
        
        internal static string RemoveAllAlignmentsAction_Description {
            get {
                return ResourceManager.GetString("RemoveAllAlignmentsAction_Description", resourceCulture);
            }
        }
        
        internal static string RemoveAllAlignmentsAction_Name {
            get {
                return ResourceManager.GetString("RemoveAllAlignmentsAction_Name", resourceCulture);
            }
        }
        
        internal static string RemoveAllAlignmentsCommand_Name {
            get {
                return ResourceManager.GetString("RemoveAllAlignmentsCommand_Name", resourceCulture);
            }
        }
        
        internal static string Retrofit_Connect_Invalid {
            get {
                return ResourceManager.GetString("Retrofit_Connect_Invalid", resourceCulture);
            }
        }
        
        internal static string Retrofit_Connect_Invalid_Title {
            get {
                return ResourceManager.GetString("Retrofit_Connect_Invalid_Title", resourceCulture);
            }
        }
        
        internal static string RetrofitReportFiles_DefaultExtension {
            get {
                return ResourceManager.GetString("RetrofitReportFiles_DefaultExtension", resourceCulture);
            }
        }
        
        internal static string RetrofitReportFiles_Filter {
            get {
                return ResourceManager.GetString("RetrofitReportFiles_Filter", resourceCulture);
            }
        }
        
        internal static string RetrofitUpdateProjectFileAction_ProjectFileNotFound {
            get {
                return ResourceManager.GetString("RetrofitUpdateProjectFileAction_ProjectFileNotFound", resourceCulture);
            }
        }
        
        internal static string RetrofitUpdateProjectFileAlignmentSessionAction_Description {
            get {
                return ResourceManager.GetString("RetrofitUpdateProjectFileAlignmentSessionAction_Description", resourceCulture);
            }
        }
        
        internal static string RetrofitUpdateProjectFileAlignmentSessionAction_Name {
            get {
                return ResourceManager.GetString("RetrofitUpdateProjectFileAlignmentSessionAction_Name", resourceCulture);
            }
        }
        
        internal static string RetrofitUpdateProjectFileJobRequest_Name {
            get {
                return ResourceManager.GetString("RetrofitUpdateProjectFileJobRequest_Name", resourceCulture);
            }
        }
        
        internal static string RetrofitUpdateProjectFileJobRequest_PromptOpenXliffFileAfterUpdate {
            get {
                return ResourceManager.GetString("RetrofitUpdateProjectFileJobRequest_PromptOpenXliffFileAfterUpdate", resourceCulture);
            }
        }
        
        internal static string SaveAlignedDocumentsAction_Description {
            get {
                return ResourceManager.GetString("SaveAlignedDocumentsAction_Description", resourceCulture);
            }
        }
        
        internal static string SaveAlignedDocumentsAction_Name {
            get {
                return ResourceManager.GetString("SaveAlignedDocumentsAction_Name", resourceCulture);
            }
        }
        
        internal static string SaveAlignmentAction_Description {
            get {
                return ResourceManager.GetString("SaveAlignmentAction_Description", resourceCulture);
            }
        }
        
        internal static string SaveAlignmentAction_Name {
            get {
                return ResourceManager.GetString("SaveAlignmentAction_Name", resourceCulture);
            }
        }
        
        internal static string SaveAlignmentAsAction_Description {
            get {
                return ResourceManager.GetString("SaveAlignmentAsAction_Description", resourceCulture);
            }
        }
        
        internal static string SaveAlignmentAsAction_Name {
            get {
                return ResourceManager.GetString("SaveAlignmentAsAction_Name", resourceCulture);
            }
        }
        
        internal static string SaveAlignmentsMenu_Name {
            get {
                return ResourceManager.GetString("SaveAlignmentsMenu_Name", resourceCulture);
            }
        }
        
        internal static string SaveAlignmentsMenu_ToolTip {
            get {
                return ResourceManager.GetString("SaveAlignmentsMenu_ToolTip", resourceCulture);
            }
        }
        
        internal static string SaveGarletorXliffExtensionTitle {
            get {
                return ResourceManager.GetString("SaveGarletorXliffExtensionTitle", resourceCulture);
            }
        }
        
        internal static string GarletorXliffExtension {
            get {
                return ResourceManager.GetString("GarletorXliffExtension", resourceCulture);
            }
        }
        
        internal static string GarletorXliffExtensionFilter {
            get {
                return ResourceManager.GetString("GarletorXliffExtensionFilter", resourceCulture);
            }
        }
        
        internal static string SplitCurrentSegmentAction_Description {
            get {
                return ResourceManager.GetString("SplitCurrentSegmentAction_Description", resourceCulture);
            }
        }
        
        internal static string SplitCurrentSegmentAction_Name {
            get {
                return ResourceManager.GetString("SplitCurrentSegmentAction_Name", resourceCulture);
            }
        }
        
        internal static string SplitCurrentSegmentAction_UndoOperation_Name {
            get {
                return ResourceManager.GetString("SplitCurrentSegmentAction_UndoOperation_Name", resourceCulture);
            }
        }
        
        internal static string SplitCurrentSegmentCommand_Name {
            get {
                return ResourceManager.GetString("SplitCurrentSegmentCommand_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportAction_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryImportAction_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportAction_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryImportAction_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_Title {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_Title", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizardPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizardPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryWizardPage_Name", resourceCulture);
            }
        }
        
        internal static string UpdateAlignmentPhaseCreateNewPackage {
            get {
                return ResourceManager.GetString("UpdateAlignmentPhaseCreateNewPackage", resourceCulture);
            }
        }
        
        internal static string UpdateAlignmentPhaseFinish {
            get {
                return ResourceManager.GetString("UpdateAlignmentPhaseFinish", resourceCulture);
            }
        }
        
        internal static string UpdateAlignmentPhaseSerializeAlignments {
            get {
                return ResourceManager.GetString("UpdateAlignmentPhaseSerializeAlignments", resourceCulture);
            }
        }
        
        internal static string UpdateAlignmentPhaseSerializeSettings {
            get {
                return ResourceManager.GetString("UpdateAlignmentPhaseSerializeSettings", resourceCulture);
            }
        }
        
        internal static string UpdateAlignmentPhaseStart {
            get {
                return ResourceManager.GetString("UpdateAlignmentPhaseStart", resourceCulture);
            }
        }
        
        internal static string UpdateSdlxliffPhaseFinish {
            get {
                return ResourceManager.GetString("UpdateSdlxliffPhaseFinish", resourceCulture);
            }
        }
        
        internal static string UpdateSdlxliffPhaseReadAlignPackage {
            get {
                return ResourceManager.GetString("UpdateSdlxliffPhaseReadAlignPackage", resourceCulture);
            }
        }
        
        internal static string UpdateSdlxliffPhaseReadSdlxliff {
            get {
                return ResourceManager.GetString("UpdateSdlxliffPhaseReadSdlxliff", resourceCulture);
            }
        }
        
        internal static string UpdateSdlxliffPhaseReverseAligning {
            get {
                return ResourceManager.GetString("UpdateSdlxliffPhaseReverseAligning", resourceCulture);
            }
        }
        
        internal static string UpdateSdlxliffPhaseStart {
            get {
                return ResourceManager.GetString("UpdateSdlxliffPhaseStart", resourceCulture);
            }
        }
        
        internal static string ValueRequiredValidation {
            get {
                return ResourceManager.GetString("ValueRequiredValidation", resourceCulture);
            }
        }
            /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string GoToView_Status {
            get {
                return ResourceManager.GetString("GoToView_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quality.
        /// </summary>
        internal static string GoToView_Quality {
            get {
                return ResourceManager.GetString("GoToView_Quality", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection.
        /// </summary>
        internal static string GoToView_Connection {
            get {
                return ResourceManager.GetString("GoToView_Connection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Any.
        /// </summary>
        internal static string GoToView_Any {
            get {
                return ResourceManager.GetString("GoToView_Any", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Single.
        /// </summary>
        internal static string GoToView_Single {
            get {
                return ResourceManager.GetString("GoToView_Single", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Multiple.
        /// </summary>
        internal static string GoToView_Multiple {
            get {
                return ResourceManager.GetString("GoToView_Multiple", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnected.
        /// </summary>
        internal static string GoToView_Disconnected {
            get {
                return ResourceManager.GetString("GoToView_Disconnected", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
