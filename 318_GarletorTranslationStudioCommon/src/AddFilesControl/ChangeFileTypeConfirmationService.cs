/*
 * Lets a ComboBox that picks a file's usage ask its ProjectFile to change type, and undoes the
 * pick when that change fails. Setting ConfirmationValueBinding to true on a ComboBox clears its
 * Tag and hooks SelectionChanged. On a user-driven change the handler passes the selected string
 * to the ProjectFile attached through ProjectFileProperty. If ProjectFile.ChangeFileType succeeds,
 * the new selection is pushed to the SelectedItem binding's source. If it fails, the SelectedItem
 * binding is refreshed from its source. The ComboBox's Tag is a boolean guard: while it is true,
 * SelectionChanged is ignored, so the change raised by the rollback is not sent back to
 * ChangeFileType.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
	/// <summary>
	/// ChangeFileTypeConfirmationService class
	/// </summary>
	internal class ChangeFileTypeConfirmationService
	{
		#region public dependency properties

		/// <summary>
		/// Defaults to false. Only a change to true wires up the ComboBox; setting it back to false
		/// leaves the handler attached.
		/// </summary>
		public static readonly DependencyProperty ConfirmationValueBindingProperty =
			DependencyProperty.RegisterAttached("ConfirmationValueBinding", typeof (bool),
				typeof (ChangeFileTypeConfirmationService),
				new PropertyMetadata(false, OnConfirmationValueBindingChanged));

		public static readonly DependencyProperty ProjectFileProperty =
			DependencyProperty.Register("ProjectFile", typeof (ProjectFile), typeof (ChangeFileTypeConfirmationService));

		#endregion

		#region public attached properties

		public static bool GetConfirmationValueBinding(DependencyObject depObj)
		{
			return (bool) depObj.GetValue(ConfirmationValueBindingProperty);
		}

		public static void SetConfirmationValueBinding(DependencyObject depObj, bool value)
		{
			depObj.SetValue(ConfirmationValueBindingProperty, value);
		}

		public static ProjectFile GetProjectFile(DependencyObject depObj)
		{
			return (ProjectFile) depObj.GetValue(ProjectFileProperty);
		}

		public static void SetProjectFile(DependencyObject depObj, ProjectFile value)
		{
			depObj.SetValue(ProjectFileProperty, value);
		}

		#endregion

		#region private attached static methods

		private static void OnConfirmationValueBindingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			ComboBox comboBox = d as ComboBox;
			if (comboBox != null && (Boolean) e.NewValue)
			{
				// Tag must hold a bool before the handler runs, because the handler casts it;
				// false means no rollback is in progress.
				comboBox.Tag = false;
				// Removing before adding keeps exactly one subscription when the property goes
				// true, false and then true again on the same ComboBox.
				comboBox.SelectionChanged -= ComboBox_SelectionChanged;
				comboBox.SelectionChanged += ComboBox_SelectionChanged;
			}
		}

		#endregion

		#region private static methods

		private static void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			// Tag is true only inside CancelSelection, so the selection change caused by resetting
			// the target returns here.
			if (comboBox == null || (Boolean) comboBox.Tag)
				return;

			// cancel only if it is selected by user, ignore the rest 
			if (comboBox.IsMouseCaptured || comboBox.IsKeyboardFocused)
			{
				// May be null when SelectedItem is not bound; both branches below allow for that.
				var selector = comboBox.GetBindingExpression(Selector.SelectedItemProperty);
				string newTypeName = comboBox.SelectedValue as string;
				// Read through ProjectFileProperty, so a ProjectFile must have been set on this
				// same ComboBox.
				ProjectFile projectFile = comboBox.GetValue(ProjectFileProperty) as ProjectFile;
				if (!projectFile.ChangeFileType(newTypeName))
				{
					CancelSelection(comboBox, bndExp: selector);
				}
				else
				{
					//the type has changed - update the source
					selector?.UpdateSource();
				}
			}
		}

		/// <summary>
		/// Raises the guard flag around UpdateTarget so that restoring the old item from the source
		/// does not re-enter ChangeFileType, then lowers it for the next user change.
		/// </summary>
		private static void CancelSelection(ComboBox comboBox, BindingExpression bndExp)
		{
			comboBox.Tag = true;
			bndExp?.UpdateTarget();
			comboBox.Tag = false;
		}

		#endregion
	}
}
