using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.TagVerifier.Ui;

namespace Garletor.Verification.TagVerifier.UI
{
    /// <summary>
    /// The tag verifier's settings page: shows its view with the view model over the settings bundle given as
    /// DataSource, and stores the page's values in the bundle on Save.
    /// </summary>
    [GlobalVerifierSettingsPage(Id = SettingsConstants.TagVerifierSettingsId, Name = "TagVerifier_Name", Description = "TagVerifier_Description")]
    public class TagVerifierSettingsPage : AbstractSettingsPage
    {
        private readonly IVerificationSettingsPageStrategy _verificationStrategy;
        private TagVerifierView _view;
        private TagVerifierViewModel _viewModel;

        public TagVerifierSettingsPage(IVerificationSettingsPageStrategy verificationStrategy)
        {
            _verificationStrategy = verificationStrategy;
        }

        /// <summary>
        /// The project whose settings are shown (null for the defaults).
        /// </summary>
        public IProject Project { get; set; }

        public override object GetControl()
        {
            if (_view == null)
            {
                _viewModel = new TagVerifierViewModel((ISettingsBundle)DataSource, _verificationStrategy, Project);
                _viewModel.UpdateControl();
                _view = new TagVerifierView { DataContext = _viewModel };
            }
            return _view;
        }

        public override void OnActivate()
        {
            _viewModel?.UpdateControl();
        }

        public override void Save()
        {
            _viewModel?.UpdateSettings();
        }

        public override void ResetToDefaults()
        {
            _viewModel?.ResetToDefaults();
        }

        public override void Dispose()
        {
            _view = null;
            _viewModel = null;
        }
    }
}
