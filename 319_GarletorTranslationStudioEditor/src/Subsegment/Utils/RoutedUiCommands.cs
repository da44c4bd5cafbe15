using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.Subsegment.Utils
{
	/// <summary>
	/// The commands of the subsegment matches list. Applying the selected fragment match is named as the editor's
	/// action (ApplyFragmentMatchAction) and takes the shortcuts the user gives that action.
	/// </summary>
	public static class RoutedUiCommands
	{
		public static RoutedUICommand ApplyFragmentMatchResultCommand { get; } =
			new RoutedUICommand(Editor.StringResources.ApplyFragmentMatchAction_Name, "ApplyFragmentMatchAction", typeof(RoutedUiCommands));

		/// <summary>
		/// The command's gestures become the ones given; those it had go.
		/// </summary>
		public static void SetApplyFragmentMatchInputGestureCollection(InputGestureCollection inputGestureCollection)
		{
			ApplyFragmentMatchResultCommand.InputGestures.Clear();
			if (inputGestureCollection == null)
			{
				return;
			}
			foreach (InputGesture gesture in inputGestureCollection)
			{
				ApplyFragmentMatchResultCommand.InputGestures.Add(gesture);
			}
		}
	}
}
