using System;
using System.Collections.Generic;
using System.Windows;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.Utilities.TWindow.Controls.ViewModels
{
    /// <summary>
    /// The server-based translation memory selector's data: the servers signed in to with their
    /// credentials, and the memory and language direction chosen.
    /// </summary>
    public class ServerBasedTranslationMemoriesSelectorViewModel
    {
        public Window WindowOwner { get; set; }

        public Dictionary<Uri, UserCredentials> Servers { get; } = new Dictionary<Uri, UserCredentials>();

        public ServerBasedTranslationMemory SelectedServerBasedTranslationMemory { get; set; }

        public ServerBasedTranslationMemoryLanguageDirection SelectedLanguageDirection { get; set; }
    }
}
