using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the current segment can be split at the cursor.
	/// </summary>
	internal interface ISplitCurrentSegmentCondition : ICondition
	{
	}
}
