/*
 * Optional wizard page that lets the user edit the fields stored in the wizard's shared data. It
 * hosts a WPF fields view inside a WinForms host control. On forward navigation it loads the
 * data's field collection into the view. Leaving the page with Next validates the input and writes
 * the changes back.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.TranslationMemoryManager.Fields.Views;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard
{
	internal class FieldsWizardPage : AbstractInternalWizardPage<FileBasedTranslationMemoryWizardData>
	{
		#region Private members

		private FieldsView _fieldsView;
		private IWizardControl _control;

		#endregion

		public FieldsWizardPage()
		{
			// Marks the page as optional within the wizard.
			Required = false;
		}

		#region AbstractInternalWizardPage Members

		protected override void OnInit(IWizardPageSite<FileBasedTranslationMemoryWizardData> site)
		{
			base.OnInit(site);
			_fieldsView = new FieldsView();

			// The WPF view must sit in an ElementHost so it can live inside the WinForms-based
			// wizard host control.
			_control = new WinFormWizardPageHostControl(new ElementHost { Child = _fieldsView});
		}

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			// When the user comes back to this page, the view keeps its in-progress edits and is
			// not reloaded.
			if (back)
			{
				return;
			}

			// Reloads only on the first show, or when Site.Data.Fields has been replaced by a
			// different collection instance.
			if (first || !ReferenceEquals(_fieldsView.Fields, Site.Data.Fields))
			{
				_fieldsView.Fields = Site.Data.Fields;
			}
		}

		public override bool OnNext()
		{
			// Invalid input keeps the wizard on this page, and nothing is applied.
			if (!_fieldsView.ValidateInput())
			{
				return false;
			}

			_fieldsView.ApplyChanges();
			return true;
		}

		public override void Dispose()
		{
			_control?.Dispose();
		}

		#endregion
	}
}
