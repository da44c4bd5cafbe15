/*
 * Runs verification on the editor's active document from a command bound to F8. The command is
 * enabled only while the active document condition holds. Execute keeps the document in a field
 * until its VerificationCompleted event fires or Verify throws, and this blocks a second
 * verification from starting.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.Verification.Actions
{
	[Shortcut(Keys.F8)]
	internal class VerifyActiveDocumentAction : AbstractAction
	{
		private ITranslatableDocument _verifyingDocument;

		private readonly IActiveDocumentCondition _condition;

		public VerifyActiveDocumentAction(IActiveDocumentCondition condition)
		{
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			// Handle condition value change events
			_condition.ValueChanged += _condition_ValueChanged;

			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			// A repeat press while a verification is still pending is ignored.
			if (_verifyingDocument != null) return;

			try
			{
				_verifyingDocument = _condition.ActiveDocument;
				// Subscribing before Verify ensures that a completion raised during the call is
				// not missed.
				_verifyingDocument.VerificationCompleted += translatableDocument_VerificationCompleted;
				_verifyingDocument.Verify();
			}
			catch (Exception)
			{
				// Release verifying document if we carry on with the workflow
				ReleaseVerifyingDocument();
				// The state is already cleared, so rethrowing keeps the failure visible without
				// leaving the action locked.
				throw;
			}
		}

		private void translatableDocument_VerificationCompleted(object sender, EventArgs e)
		{
			ReleaseVerifyingDocument();
		}

		/// <summary>
		/// Releases the verifying document unsubscribing from the VerificationCompleted event.
		/// </summary>
		private void ReleaseVerifyingDocument()
		{
			if (_verifyingDocument != null)
			{
				_verifyingDocument.VerificationCompleted -= translatableDocument_VerificationCompleted;
				// Clearing the field allows Execute to run again.
				_verifyingDocument = null;
			}
		}
	}
}
