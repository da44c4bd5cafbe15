using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the active session has alignments that join segments on both sides.
	/// </summary>
	internal interface IAlignmentsToRemoveCondition : ICondition
	{
	}
}
