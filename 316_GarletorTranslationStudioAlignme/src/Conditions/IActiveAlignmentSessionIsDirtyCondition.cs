using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the active session has changes not saved.
	/// </summary>
	internal interface IActiveAlignmentSessionIsDirtyCondition : ICondition
	{
	}
}
