/*
 * Lists the installed translation provider UIs that are not built-in, so the user can pick one. On
 * load it asks TranslationProviderManager for every provider UI and builds instances of the
 * built-in kinds. Each provider whose runtime type differs from all of them is wrapped in
 * ProviderItem for display. The first entry is preselected if any exist. Pressing OK with nothing
 * selected shows an error and keeps the dialog open. The choice is read through
 * SelectedTranslationProviderWinformsUI.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Plugins.AnyTM.WinFormsUI;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    public partial class ProviderSelectionDialog : Form
    {
        private readonly ILogger<ProviderSelectionDialog> _log;
        /// <summary>
        /// Kept so that OtherProviderWinFormsUI can be built with the same logger factory.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;
        private readonly IMessageService _messageService;

        public ProviderSelectionDialog(ILoggerFactory loggerFactory, IMessageService messageService)
        {
            _log = loggerFactory.CreateLogger<ProviderSelectionDialog>();
            InitializeComponent();
            _loggerFactory = loggerFactory;
            _messageService = messageService;
        }

        public ITranslationProviderWinFormsUI SelectedTranslationProviderWinformsUI
        {
            get
            {
                // Gives null when nothing is selected.
                var selectedItem = _providersListBox.SelectedItem as ProviderItem;
                if (selectedItem == null)
                    return null;

                return selectedItem.Provider;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                var translationProviderWinFormsUIs = TranslationProviderManager.GetTranslationProviderWinFormsUIs();
                if (translationProviderWinFormsUIs != null)
                {
					//some dummy URIs for the built-in providers so that we can display names and sort properly
					ITranslationProviderWinFormsUI filebasedTMProvider = TranslationProviderManager.GetTranslationProviderWinFormsUI(new Uri("sdltm.file://test.sdltm"));
					ITranslationProviderWinFormsUI serverbasedTMProvider = TranslationProviderManager.GetTranslationProviderWinFormsUI(new Uri("sdltm.http://myserver/test"));
					ITranslationProviderWinFormsUI cloudbasedTMProvider = TranslationProviderManager.GetTranslationProviderWinFormsUI(new Uri("languagecloud://localhost"));
					// These instances serve only for type comparison; a URI lookup that finds
					// nothing leaves a null entry, which the filter skips.
					ITranslationProviderWinFormsUI[] builtInProviders = new[]
					{
						filebasedTMProvider,
						serverbasedTMProvider,
						cloudbasedTMProvider,
						new OtherProviderWinFormsUI(_loggerFactory, _messageService),
						new AnyFileBasedTMWinFormsUI(),
						new AnyServerBasedTMWinFormsUI(),
						new CloudBasedResourcesWinFormsUI()
					};
                    foreach (var translationProvider in translationProviderWinFormsUIs)
                    {
						// Matching is by exact runtime type, so a subclass of a built-in UI type
						// would still be listed; null providers are skipped.
						if (translationProvider != null && !builtInProviders.Any(u => u != null && u.GetType().Equals(translationProvider.GetType())))
						{
							_providersListBox.Items.Add(new ProviderItem() { Provider = translationProvider });
						}
                    }
                }
            }
            catch (Exception exception)
            {
	            // Any failure while listing providers is logged as a warning named by a
	            // stack-trace frame's method. The dialog still opens with the items added so far.
	            _log.LogWarning(exception, new StackTrace().GetFrame(0).GetMethod().Name);
            }

            if (_providersListBox.Items.Count > 0)
                _providersListBox.SelectedIndex = 0;
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult is OK, so the form would close. Resetting it to None
            // keeps the dialog open after the error.
            if (_providersListBox.SelectedIndex == -1)
            {
                GlobalServices.MessageService.ShowError(StringResources.PleaseSelectATranslationProvider,
                                                       StringResources.Error);
                DialogResult = DialogResult.None;
            }
        }

        private class ProviderItem
        {
            public ITranslationProviderWinFormsUI Provider
            {
                get;
                set;
            }

            /// <summary>
            /// Text shown in the list box: ampersands are removed and a trailing "..." is cut, so
            /// "&amp;Foo..." shows as "Foo".
            /// </summary>
            public override string ToString()
            {
                var typeName = Provider.TypeName.Replace("&", "");
                if (typeName.EndsWith("..."))
                    typeName = typeName.Substring(0, typeName.Length - 3);
                return typeName;
            }
        }
    }
}
