using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the selection holds an alignment not confirmed.
	/// </summary>
	internal interface IActiveAlignmentRejectedCondition : ICondition
	{
	}
}
