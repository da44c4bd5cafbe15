/*
 * A ribbon button on the right-side toolbar shows the Language Cloud sign-in state and network
 * connectivity, and runs the login worker when clicked. OnInit gets the toolbar and subscribes to
 * the service's LoginStatusChanged event and to the aggregator's connectivity event. It then saves
 * the button's starting colors and draws the button once. Both handlers run RefreshUi through
 * InvokeIfRequired. RefreshUi sets the text, tooltip, icon and colors, forces the toolbar to
 * redraw and publishes UserChangedEvent. The saved colors are what SetColorsToDefault restores, so
 * they must be saved before RefreshUi first changes them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Icon;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.LanguageCloud.Events;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    public class LanguageCloudLoginAction : AbstractAction
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IStudioWindow _studioWindow;
        private readonly ICloudLoginWorker _cloudLoginWorker;
        private readonly INetworkConnectivity _networkConnectivity;
        private readonly ILogger<LanguageCloudLoginAction> _log;
        private readonly ILanguageCloudService _cloudLoginService;
        /// <summary>
        /// Set in OnInit and redrawn at the end of every RefreshUi, so RefreshUi must not run
        /// before OnInit has assigned it.
        /// </summary>
        private ICommandBar _rightSideTabItemsToolbar;
        /// <summary>
        /// Colors the button had when OnInit ran. SetColorsToDefault restores them when a logged-in
        /// state is shown.
        /// </summary>
        private System.Drawing.Color _defaultFontColor;
        private System.Drawing.Color _defaultBackgroundColor;
        private System.Drawing.Color _defaultHoverBackgroundColor;

        public LanguageCloudLoginAction(
            ILanguageCloudService cloudLoginService,
            IEventAggregator eventAggregator,
            IStudioWindow studioWindow,
            ICloudLoginWorker cloudLoginWorker,
            INetworkConnectivity networkConnectivity,
            ILogger<LanguageCloudLoginAction> log)
        {
            _cloudLoginService = cloudLoginService;
            _eventAggregator = eventAggregator;
            _studioWindow = studioWindow;
            _cloudLoginWorker = cloudLoginWorker;
            _networkConnectivity = networkConnectivity;
            _log = log;
        }

        protected override void OnInit()
        {
            base.OnInit();

            _rightSideTabItemsToolbar = _studioWindow.CommandBars.RibbonRightSideTabItemsToolbar;
            _cloudLoginService.LoginStatusChanged += HandleCloudLoginStatusChanged;
            _eventAggregator.GetEvent<StudioConnectivityStatusChanged>().Subscribe(OnStudioConnectivityStatusChanged);

            // These are read before the RefreshUi call below, because RefreshUi overwrites the
            // same properties. Reading them later would save the login or offline palette as the
            // default.
            _defaultFontColor = FontColor;
            _defaultBackgroundColor = BackgroundColor;
            _defaultHoverBackgroundColor = HoverBackgroundColor;

            // Draws the button once with the current connectivity. After this, redraws come only
            // from the two event handlers.
            RefreshUi(_networkConnectivity.Status);
        }

        private void OnStudioConnectivityStatusChanged(StudioConnectivityStatusChanged newConnectivityStatus)
        {
            // The event carries the new status, so it is passed straight through. InvokeIfRequired
            // runs the redraw on the studio window's thread.
            _studioWindow.InvokeIfRequired(() => RefreshUi(newConnectivityStatus.NewConnectivityStatus));
        }

        private void HandleCloudLoginStatusChanged(object sender, EventArgs e)
        {
            // A login change carries no connectivity value, so the current status is read from the
            // connectivity service.
            _studioWindow.InvokeIfRequired(() => RefreshUi(_networkConnectivity.Status));

            _log.LogInformation("Executed CloudStatusChanged for LoginAction.");
        }

        /// <summary>
        /// Logged in: shows the account name, default colors and an account icon, or the offline
        /// palette when the status is not Online. Logged out: shows the login name, the purple
        /// login palette and a generic user icon. Both branches end with a forced toolbar update
        /// and a UserChangedEvent.
        /// </summary>
        private void RefreshUi(ConnectivityStatus connectivityStatus)
        {
            if (_cloudLoginService.IsLoggedIn())
            {
                // When the service reports logged in but Accounts is null, EnsureLoggedIn is
                // called with a blank LoginInformation before the account fields below are read.
                if (_cloudLoginService.Accounts == null)
                {
                    _cloudLoginService.EnsureLoggedIn(new LoginInformation());
                }
                // Resetting first stops an earlier offline or login palette from staying once the
                // state is logged in and online.
                SetColorsToDefault();
                var account = _cloudLoginService.SelectedAccount;
                Text = _cloudLoginService.AccountName;
                // Text is assigned first, so the icon is drawn from the account name just set, at
                // size 16. With no selected account the icon is null.
                Icon = account == null ? null : AccountIcon.GetImage(Text, 16).BitmapToIcon();
                // Any status other than Online applies the offline palette. That palette also
                // replaces the account icon set just above.
                if (connectivityStatus != ConnectivityStatus.Online)
                {
                    SetOfflineColors();
                }
                ToolTipText = StringResources.LanguageCloudSubscriptionAction_Description;
            }
            else
            {
                SetColorsToLC();
                ToolTipText = StringResources.LanguageCloudLoginAction_Description;
                // The 16-pixel base size is scaled for the current DPI.
                Icon = new Icon(Garletor.TranslationStudio.Common.ImageResources.user_white, DpiAwareUtil.GetIconSizeForCurrentDpi(16));
                Text = StringResources.LanguageCloudLoginAction_Name;
            }

            // Forcing the update makes the toolbar show the new text, icon and colors.
            _rightSideTabItemsToolbar.UpdateCommandBar(force: true);
            // Published on every refresh, including refreshes caused only by a connectivity
            // change.
            _eventAggregator.Publish(new UserChangedEvent());
        }

        private void SetOfflineColors()
        {
            FontColor = Color.White;
            // Background and hover get the same color here, so hovering in the offline state does
            // not change the button's background.
            BackgroundColor = System.Drawing.ColorTranslator.FromHtml("#E60054");
            HoverBackgroundColor = System.Drawing.ColorTranslator.FromHtml("#E60054");
            Icon = new Icon(Garletor.BestMatchServiceStudioIntegration.Common.ImageResources.LanguageCloudAccount, DpiAwareUtil.GetIconSizeForCurrentDpi(16));
        }
        
        private void SetColorsToDefault()
        {
            FontColor = _defaultFontColor;
            BackgroundColor = _defaultBackgroundColor;
            HoverBackgroundColor = _defaultHoverBackgroundColor;
        }

        private void SetColorsToLC()
        {
            FontColor = Color.White;
            BackgroundColor = System.Drawing.ColorTranslator.FromHtml("#8353FD");
            // In the login palette, unlike the offline palette, the hover color differs from the
            // background.
            HoverBackgroundColor = System.Drawing.ColorTranslator.FromHtml("#3E016F");
        }

        public override void Execute()
        {
            // A click runs the login worker in every state. The action itself does not branch on
            // whether the user is logged in.
            _cloudLoginWorker.Execute();
        }
    }
}
