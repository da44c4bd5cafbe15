/*
 * Describes a server project file row for a data grid, with phase users, due dates and current
 * phase as display strings, plus status and icon tooltip.
 */
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
	public interface IServerProjectFileDataGridItemModel : IProjectFileDataGridItemModel
	{
		string TranslationPhaseUsers { get; }

		string ReviewPhaseUsers { get; }

		string TranslationPhaseDueDate { get; }

		string ReviewPhaseDueDate { get; }

		string CurrentPhase { get; }

		GSFileStatus GSFileStatus { get; }

		string IconTooltip { get; }
	}

	public enum GSFileStatus
	{ 
		/// <summary>
		/// Members use implicit numbering, so default(GSFileStatus) is NewlyAdded, not None.
		/// </summary>
		NewlyAdded,
		CheckedOut,
		CheckedOutAndModified,
		Locked,
		Canceled,
		None
	}
}
