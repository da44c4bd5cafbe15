using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.Fields.Views;
using TranslationMemoryApi = Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard
{
    /// <summary>
    /// Wizard page used to specify fields of the new server-based translation memory
    /// </summary>
    [ExcludeFromCodeCoverage] // don't need UI test coverage
    internal class FieldsWizardPage : AbstractInternalWizardPage<ServerBasedTranslationMemoryWizardData>
    {
        private WinFormWizardPageHostControl _control;
        private FieldsView _fieldsView;
        /// <summary>
        /// Set when the template changes, so the next forward visit reloads the fields from the new
        /// template.
        /// </summary>
        private bool _templateChanged;
        /// <summary>
        /// Set when the server changes, for the same reload on the next forward visit.
        /// </summary>
        private bool _serverChanged;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FieldsWizardPage()
        {
            // Fields are optional, so the wizard may finish without showing this page.
            Required = false;
            _templateChanged = false;
            _serverChanged = false;
        }

        /// <summary>
        /// Initializer
        /// </summary>
        /// <param name="site">Wizard page site</param>
        protected override void OnInit(IWizardPageSite<ServerBasedTranslationMemoryWizardData> site)
        {
            base.OnInit(site);

            _fieldsView = new FieldsView();
            // The view is WPF, so it is wrapped in an ElementHost to sit in the Windows Forms
            // wizard.
            _control = new WinFormWizardPageHostControl(new ElementHost
            {
                Child = _fieldsView
            });

            Site.Data.PropertyChanged += sbtmWizardData_PropertyChanged;
        }

        private void sbtmWizardData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {            
            if (e.PropertyName == "Server")
            {
                _serverChanged = true;
            }
            if (e.PropertyName == "TemplateTranslationMemory")
            {
                _templateChanged = true;
            }
        }
        #region IWizardPage Members
        /// <summary>
        /// Called by the wizard API to retrieve the associated user control object
        /// </summary>
        /// <returns>User control to display in the wizard</returns>
        public override IWizardControl GetControl()
        {
            return _control;
        }

        /// <summary>
        /// Called by the wizard API just before the page is shown (or made visible) in the wizard
        /// </summary>
        /// <param name="first">True if this is the first time the user is seeing this page</param>
        /// <param name="back">True if the user has pressed the 'back' button to go back to view this page again</param>
        public override void OnShow(bool first, bool back)
        {
            // On Back the user's unsaved edits are kept as they are.
            if (back)
            {
                return;
            }

            _fieldsView.TranslationProviderServer = Site.Data.TranslationProviderServer;

            // Reloading replaces the user's edits, so it happens only on first show or after the
            // template or server changed.
            if (first || _templateChanged || _serverChanged)
            {
                // A null template leaves the view working with the plain field list.
                _fieldsView.FieldsTemplate = Site.Data.FieldsTemplate;
                _fieldsView.Fields = Site.Data.Fields;
                _templateChanged = false;
                _serverChanged = false;
            }
        }

        /// <summary>
        /// Called by the wizard API when the user clicks the 'next' button.
        /// </summary>
        public override bool OnNext()
        {
            if (!_fieldsView.ValidateInput())
            {
                return false;
            }

            _fieldsView.ApplyChanges();

            Site.Data.FieldsTemplate = _fieldsView.FieldsTemplate;
            // Without a template the fields are copied over by hand, since there is no template to
            // carry them.
            if (_fieldsView.FieldsTemplate == null)
            {
                SetDataFields();
            }
            return true;
        }
        #endregion

        private void SetDataFields()
        {
            if (_fieldsView.Fields != null && _fieldsView.Fields.Any())
            {
                var fields = _fieldsView.Fields.ToList();
                // The list is copied first, so clearing Site.Data.Fields cannot empty the source
                // if both are the same list. An empty or null view list leaves the data unchanged.
                Site.Data.Fields.Clear();
                foreach (var field in fields)
                {
                    Site.Data.Fields.Add(field);
                }
            }
        }

        public override void Dispose()
        {
            _control?.Dispose();
        }
    }
}
