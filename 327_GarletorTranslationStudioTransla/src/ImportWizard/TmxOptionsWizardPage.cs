/*
 * A TMX import options page appears in the import wizard only when a selected file is TMX. OnInit
 * builds its control from the translation provider service and the data's language direction. The
 * first time the page is shown, the import settings are loaded into the control. On Next, the
 * input is validated and then written back into those settings.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
    using Garletor.Desktop.Platform.Services;
    using Garletor.Desktop.Platform.Wizard;
    using Garletor.Desktop.Platform.Wizard.Interfaces;
    using Garletor.TranslationStudio.Api.TranslationMemory;
    using Garletor.TranslationStudio.Api.TranslationMemoryManager;
    using System;

    internal class TmxOptionsWizardPage : AbstractInternalWizardPage<IImportWizardData>
    {
        private TmxOptionsWizardPageControl _control;

        public TmxOptionsWizardPage()
            : base()
        {
        }

        protected override void OnInit(IWizardPageSite<IImportWizardData> site)
        {
            base.OnInit(site);
            var tpService = GlobalServices.Context.GetService<ITranslationProviderService>();
            _control = new TmxOptionsWizardPageControl(tpService)
            {
                TmLanguageDirection = Site.Data.TmLanguageDirection
            };
        }

        public override bool Available
        {
            get
            {
                // The match ignores case and covers compressed files: {"a.TMX.gz", "b.txt"} makes
                // the page available. Before OnInit sets Site, the page is unavailable.
                return Site != null && Array.Exists(Site.Data.ImportFiles, file => file.EndsWith(".tmx", StringComparison.OrdinalIgnoreCase) || file.EndsWith(".tmx.gz", StringComparison.OrdinalIgnoreCase));
            }

            set
            {
                // Availability comes only from the chosen files, so it cannot be set directly.
                throw new NotSupportedException();
            }
        }


        public override IWizardControl GetControl()
        {
            return _control;
        }

        public override void OnShow(bool first, bool back)
        {
            // Settings are loaded only on the first show, so values the user edited survive
            // leaving the page and coming back.
            if (first)
            {
                _control.ImportSettings = Site.Data.ImportSettings;
            }
        }

        public override bool OnNext()
        {
            // Invalid input keeps the wizard on this page and leaves the import settings
            // unchanged.
            if (!_control.ValidateInput())
            {
                return false;
            }

            _control.UpdateImportSettings();
            return true;
        }

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
            }
        }
    }
}
