/*
 * Edits or deletes the current translation unit of a read-only grid and writes the change straight
 * to that unit's translation provider. Two action handlers wrap the edit and delete methods and
 * re-check whether they apply each time the current unit changes. Those checks go through Allows,
 * which asks a lazily created verifier about the current unit's language direction. After a
 * commit, ShowAgain redraws the grid from the unit list and keeps the current position, clamped to
 * the new length.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Controls;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// A translation memory grid that shows units read-only and edits or deletes the current one on the spot: the
	/// unit is edited in a dialog and saved to its provider at once, or deleted from it, where the provider and the
	/// user's permissions allow it.
	/// </summary>
	public abstract class AbstractSpotEditableTranslationMemoryControl<T> : AbstractTranslationMemoryControl<T>, ISpotEditableTranslationMemoryControl<T>
		where T : class, ITranslationUnitItem
	{
		private TranslationUnitOperationVerifier _verifier;

		protected AbstractSpotEditableTranslationMemoryControl()
		{
			// The grid itself is never typed into; edits happen only in the dialog that
			// ShowCurrentTranslationUnitEditPopup opens.
			IsReadOnly = true;
			// The check's message is discarded here, because the handler only needs a yes or no to
			// set its enabled state.
			EditCurrentTranslationUnitActionHandler = new SpotActionHandler(this, ShowCurrentTranslationUnitEditPopup, () => CanEditCurrentTranslationUnit(out string message));
			DeleteCurrentTranslationUnitActionHandler = new SpotActionHandler(this, DeleteCurrentTranslationUnit, () => CanDeleteCurrentTranslationUnit(out string message));
		}

		public IRetargetableActionHandler EditCurrentTranslationUnitActionHandler { get; }

		public IRetargetableActionHandler DeleteCurrentTranslationUnitActionHandler { get; }

		public IActionService ActionService { get; set; }

		/// <summary>
		/// This is false when there is no current unit, since the null direction makes the
		/// comparison with true fail.
		/// </summary>
		public bool CurrentTranslationProviderSupportsUpdate => CurrentLanguageDirection?.TranslationProvider.SupportsUpdate == true;

		/// <summary>
		/// Deletion counts as supported when the direction implements either interface;
		/// DeleteCurrentTranslationUnit picks its path by the same two types.
		/// </summary>
		public bool CurrentTranslationProviderSupportsDelete => CurrentLanguageDirection is ITranslationProviderLanguageDirectionWithDelete || CurrentLanguageDirection is ITranslationMemoryLanguageDirection;

		public bool CanEditCurrentTranslationUnit(out string errorMessage)
		{
			return Allows(direction => Verifier.AllowsEdit(direction), out errorMessage);
		}

		public bool CanDeleteCurrentTranslationUnit(out string errorMessage)
		{
			return Allows(direction => Verifier.AllowsDelete(direction), out errorMessage);
		}

		/// <summary>
		/// Edits the current unit in a dialog; what is confirmed is saved to the unit's provider and shown.
		/// </summary>
		public void ShowCurrentTranslationUnitEditPopup()
		{
			T tu = CurrentTranslationUnit;
			if (!CanEditCurrentTranslationUnit(out string errorMessage))
			{
				GlobalServices.MessageService.ShowInformation(errorMessage);
				return;
			}
			TranslationUnit memoryTu = tu.MemoryTranslationUnit;
			var factory = new FileTypeSupport.Framework.Bilingual.DocumentItemFactory();
			var pairProperties = factory.CreateSegmentPairProperties();
			// The segment pair is numbered 1, matching the numbering the grid gives every unit's
			// pair.
			pairProperties.Id = new FileTypeSupport.Framework.NativeApi.SegmentId(1);
			using (var dialog = new Form { Text = Text, ClientSize = new Size(600, 260), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			using (var editor = new TranslationUnitControlResizable { Dock = DockStyle.Fill })
			{
				editor.Initialize(false);
				editor.SourceSegment = CreateMarkupSegment(tu, memoryTu.SourceSegment, pairProperties, factory, true);
				editor.TargetSegment = CreateMarkupSegment(tu, memoryTu.TargetSegment, pairProperties, factory, false);
				var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
				var cancel = new Button { Text = StringResources.AbstractSpotEditableTranslationMemoryControl_Cancel, DialogResult = DialogResult.Cancel };
				var ok = new Button { Text = StringResources.AbstractSpotEditableTranslationMemoryControl_Save, DialogResult = DialogResult.OK };
				buttons.Controls.Add(cancel);
				buttons.Controls.Add(ok);
				dialog.Controls.Add(editor);
				dialog.Controls.Add(buttons);
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				// Cancelling or closing the dialog leaves both the provider and the unit as they
				// were.
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				// The copy is saved first, and the item's unit is replaced only after CommitEdit
				// returns, so a failing commit leaves the shown unit unchanged.
				TranslationUnit edited = memoryTu.Duplicate();
				// The edited segments keep the cultures of the original source and target
				// segments.
				edited.SourceSegment = TUConverter.BuildLinguaSegment(memoryTu.SourceSegment.Culture, editor.SourceSegment, false);
				edited.TargetSegment = TUConverter.BuildLinguaSegment(memoryTu.TargetSegment.Culture, editor.TargetSegment, false);
				new TranslationMemoryChangeCommitter(CurrentLanguageDirection).CommitEdit(edited);
				tu.MemoryTranslationUnit = edited;
			}
			ShowAgain(TranslationUnits.ToList());
		}

		/// <summary>
		/// Deletes the current unit from its provider; it leaves the grid.
		/// </summary>
		public void DeleteCurrentTranslationUnit()
		{
			T tu = CurrentTranslationUnit;
			if (!CanDeleteCurrentTranslationUnit(out string errorMessage))
			{
				GlobalServices.MessageService.ShowInformation(errorMessage);
				return;
			}
			ITranslationProviderLanguageDirection direction = CurrentLanguageDirection;
			// Translation memory directions delete through the committer; any other direction
			// deletes through its own DeleteTranslationUnit.
			if (direction is ITranslationMemoryLanguageDirection)
			{
				new TranslationMemoryChangeCommitter(direction).CommitDelete(tu.MemoryTranslationUnit);
			}
			else
			{
				((ITranslationProviderLanguageDirectionWithDelete)direction).DeleteTranslationUnit(tu.MemoryTranslationUnit);
			}
			// The deleted item is filtered out of the list before the grid is redrawn, so it no
			// longer appears.
			ShowAgain(TranslationUnits.Where(item => item != tu).ToList());
		}

		private ITranslationProviderLanguageDirection CurrentLanguageDirection => CurrentTranslationUnit == null ? null : GetTranslationProviderLanguageDirection(CurrentTranslationUnit);

		/// <summary>
		/// The verifier is built on first use and reused for every later check.
		/// </summary>
		private TranslationUnitOperationVerifier Verifier => _verifier ?? (_verifier = new TranslationUnitOperationVerifier(
			new TranslationMemoryPermissionChecker(StudioPluginManager.Resolve<ITranslationProviderService>())));

		private bool Allows(Func<ITranslationProviderLanguageDirection, TranslationUnitOperationVerifier.Status> check, out string errorMessage)
		{
			// Without a current unit, neither operation is allowed and the message is empty.
			if (CurrentTranslationUnit == null)
			{
				errorMessage = string.Empty;
				return false;
			}
			TranslationUnitOperationVerifier.Status status = check(CurrentLanguageDirection);
			errorMessage = status.ErrorMessage;
			return status.IsAllowed;
		}

		private void ShowAgain(System.Collections.Generic.IList<T> tus)
		{
			// The index must be read before ShowTranslationUnits runs, because that call resets
			// the current unit to the first one. For example, deleting the last of five units
			// gives Min(4, 3) = 3, the new last unit. An empty list gives -1, which leaves no unit
			// current.
			int current = Math.Min(CurrentTranslationUnitIndex, tus.Count - 1);
			ShowTranslationUnits(tus, EditorPreferences);
			CurrentTranslationUnitIndex = current;
		}

		/// <summary>
		/// Edit or delete the current unit; enabled while the control allows it for the current unit.
		/// </summary>
		private class SpotActionHandler : AbstractRetargetableActionHandler
		{
			private readonly System.Action _execute;
			private readonly Func<bool> _canExecute;

			public SpotActionHandler(AbstractSpotEditableTranslationMemoryControl<T> control, System.Action execute, Func<bool> canExecute)
			{
				_execute = execute;
				_canExecute = canExecute;
				// The enabled state is recomputed from the control's check every time the current
				// unit changes.
				control.CurrentTranslationUnitChanged += (sender, e) => Enabled = _canExecute();
				// The handler starts disabled and stays so until the first change of the current
				// unit.
				Enabled = false;
			}

			public override void Execute()
			{
				_execute();
			}
		}
	}
}
