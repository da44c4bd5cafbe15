/*
 * Creates the collaborators of an editor service, some of them bound to the service passed in.
 * These are the auto-save worker with its timer interval, the term access provider, the recent
 * documents manager, document descriptors, the file type definition checker, the revision conflict
 * solver, translatable documents, the side-by-side editing view, and the editing user of a
 * document.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.AutoSave;
using Garletor.TranslationStudio.Editor.Terminology;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.Util;

namespace Garletor.TranslationStudio.Editor
{
	public interface IEditorServiceDependenciesFactory
	{

		IAutoSaveWorker MakeAutoSaveWorker(IEditorService editorService, int autoSaveTimerInterval);

		ITermAccessProvider MakeTermAccessProvider(IEditorService editorService);

		IRecentDocumentsManager MakeRecentDocumentsManager();

		/// <summary>
		/// Three descriptor overloads: one file, one file at a workflow stage, or several files at
		/// one stage.
		/// </summary>
		ITranslatableDocumentDescriptor MakeTranslatableDocumentDescriptor(IDefaultFilterManagerProvider filterManagerProvider, ITranslatableFile translatableFile);

		ITranslatableDocumentDescriptor MakeTranslatableDocumentDescriptor(IDefaultFilterManagerProvider filterManagerProvider, ITranslatableFile translatableFile, WorkflowStage stage);

		ITranslatableDocumentDescriptor MakeTranslatableDocumentDescriptor(IDefaultFilterManagerProvider filterManagerProvider, ITranslatableFile[] translatableFiles, WorkflowStage stage);

		IFileTypeDefinitionChecker MakeFileTypeDefinitionChecker();

		IRevisionConflictSolver MakeRevisionConflictSolver();

		ITranslatableDocument MakeDocument(IEditorPreferences editorPreferences, IDocumentDescriptor descriptor);

		ISideBySideDocumentEditingView MakeSideBySideDocumentEditingView();

		string GetDocumentEditingUser(ITranslatableDocument document);
	}
}
