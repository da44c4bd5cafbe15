using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the active session has alignments to confirm.
	/// </summary>
	internal interface IAlignmentsToConfirmCondition : ICondition
	{
	}
}
