using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the selection holds a confirmed alignment.
	/// </summary>
	internal interface IActiveAlignmentConfirmedCondition : ICondition
	{
	}
}
