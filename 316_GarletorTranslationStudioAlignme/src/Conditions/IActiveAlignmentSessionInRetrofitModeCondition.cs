using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the active session shows a retrofit.
	/// </summary>
	internal interface IActiveAlignmentSessionInRetrofitModeCondition : ICondition
	{
	}
}
