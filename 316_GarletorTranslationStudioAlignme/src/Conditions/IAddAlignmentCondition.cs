using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the selected segments, none of them aligned yet, can make one alignment.
	/// </summary>
	internal interface IAddAlignmentCondition : ICondition
	{
	}
}
