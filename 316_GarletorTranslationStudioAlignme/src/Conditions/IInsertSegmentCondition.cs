using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while a segment can be inserted beside the current one.
	/// </summary>
	internal interface IInsertSegmentCondition : ICondition
	{
	}
}
