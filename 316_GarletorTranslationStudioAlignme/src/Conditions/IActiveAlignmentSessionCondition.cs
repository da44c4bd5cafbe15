using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while an alignment session is active.
	/// </summary>
	internal interface IActiveAlignmentSessionCondition : ICondition
	{
	}
}
