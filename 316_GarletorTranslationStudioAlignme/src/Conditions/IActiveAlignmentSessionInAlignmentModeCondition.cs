using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the active session shows an alignment of two documents.
	/// </summary>
	internal interface IActiveAlignmentSessionInAlignmentModeCondition : ICondition
	{
	}
}
