using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo
{
	/// <summary>
	/// Status, quality and connection each offer an 'Any' option alongside specific ones.
	/// </summary>
	internal interface IAlignmentGoToViewModel
	{
		/// <summary>
		/// Step backward and forward through matches, as in NavigationDirection.
		/// </summary>
		DelegateCommand PreviousCommand { get; }
		DelegateCommand NextCommand { get; }

		#region Status

		/// <summary>
		/// 'Any' status option is checked.
		/// </summary>
		bool IsAnyStatusChecked { get; set; }

		/// <summary>
		/// 'Confirmed' status option is checked.
		/// </summary>
		bool IsConfirmedStatusChecked { get; set; }

		/// <summary>
		/// 'Unconfirmed' status option is checked.
		/// </summary>
		bool IsUnconfirmedStatusChecked { get; set; }

		#endregion

		#region Quality

		/// <summary>
		/// 'Any' quality option is checked.
		/// </summary>
		bool IsAnyQualityChecked { get; set; }

		/// <summary>
		/// 'Good' quality option is checked.
		/// </summary>
		bool IsGoodQualityChecked { get; set; }

		/// <summary>
		/// 'Average' quality option is checked.
		/// </summary>
		bool IsAverageQualityChecked { get; set; }

		/// <summary>
		/// 'Bad' quality option is checked.
		/// </summary>
		bool IsBadQualityChecked { get; set; }

		#endregion

		#region Connection

		/// <summary>
		/// 'Any' connection option is checked.
		/// </summary>
		bool IsAnyConnectionChecked { get; set; }

		/// <summary>
		/// 'Single' connection option is checked.
		/// </summary>
		bool IsSingleConnectionChecked { get; set; }

		/// <summary>
		/// 'Multiple' connection option is checked.
		/// </summary>
		bool IsMultipleConnectionChecked { get; set; }

		/// <summary>
		/// 'Disconnected' connection option is checked.
		/// </summary>
		bool IsDisconnectedConnectionChecked { get; set; }

		#endregion
	}
}
