using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the selection holds alignments.
	/// </summary>
	internal interface IRemoveAlignmentsCondition : ICondition
	{
	}
}
