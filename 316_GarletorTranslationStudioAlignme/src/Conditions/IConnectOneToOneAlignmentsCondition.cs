using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the selection holds segments not aligned on both sides.
	/// </summary>
	internal interface IConnectOneToOneAlignmentsCondition : ICondition
	{
	}
}
