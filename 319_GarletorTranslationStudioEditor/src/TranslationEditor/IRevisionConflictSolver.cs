/*
 * Resolves a revision conflict in a translatable document, showing messages through the given
 * message service.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor;

public interface IRevisionConflictSolver
{
		void SolveRevisionConflict(ITranslatableDocument document, IMessageService messageService);
}
