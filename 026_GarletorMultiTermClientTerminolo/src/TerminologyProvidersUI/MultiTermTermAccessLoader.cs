/*
 * Opens a termbase through TermAccess for a terminology provider and a language pair, and exposes
 * it as TermbaseInfo with the provider's active filter applied. Initialize builds termbase
 * settings from the provider URI and attaches cached server credentials for server termbases. It
 * then loads the termbase, sets the locales and looks the termbase up by id before applying the
 * filter. Initialize must run before TermbaseInfo is used. Dispose disconnects and disposes both
 * the TermAccess connector and the termbase's own connector.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using log4net;
using Newtonsoft.Json;
using Garletor.MultiTerm.Client.TermAccess;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.Terminology.TerminologyProvider.Core;
using IFilterDefinition = Garletor.MultiTerm.TMO.Interop.IFilterDefinition;
using FilterDefinition = Garletor.MultiTerm.TMO.Interop.FilterDefinition;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
	public partial class MultiTermTermAccessLoader : IDisposable
	{
		readonly ILog _log = LogManager.GetLogger(typeof(MultiTermTermAccessLoader).FullName);

		private TermAccess.TermAccess _termAccess;

		public void Initialize(ITerminologyProvider terminologyProvider, string sourceLocale, string targetLocale)
		{
			// Created before the null check, so after Initialize Dispose has a connector to
			// release even for a null provider.
			_termAccess = new TermAccess.TermAccess(new TermbaseConnector());

			if (terminologyProvider == null)
			{
				return;
			}

			var termbaseIsLocal = terminologyProvider is FileBasedMultiTermTerminologyProvider;
			var termbaseUri = terminologyProvider.Uri.OriginalString;
			if (termbaseIsLocal)
			{
				// File-based providers are addressed by the local file path of their unqualified
				// URI; server providers keep the original URI string.
				termbaseUri = TermbaseSettings.GetProviderUnqualifiedUri(terminologyProvider.Uri).LocalPath;
			}

			var termbaseSettings = new TermbaseSettings { Local = termbaseIsLocal, IsCustom = false, Path = termbaseUri };
			SetTermbaseServerInfo(termbaseSettings);
			
			LoadTermbase(termbaseSettings);
			SetTermbaseInfo(terminologyProvider, termbaseSettings, sourceLocale, targetLocale);
		}

		private void SetTermbaseInfo(ITerminologyProvider terminologyProvider, TermbaseSettings termbaseSettings, string sourceLocale, string targetLocale)
		{
			_termAccess.SetSourceLocale(sourceLocale);
			_termAccess.SetTargetLocale(targetLocale);
			// Locales are set before the lookup. If no termbase matches the settings id,
			// TermbaseInfo is null and no filter is set.
			TermbaseInfo = _termAccess.GetTermbase(termbaseSettings.GetId());

			if (TermbaseInfo != null)
			{
				SetTermbaseFilter(terminologyProvider);
			}
		}

		private void SetTermbaseServerInfo(TermbaseSettings termbaseSettings)
		{
			if (!termbaseSettings.Local && !termbaseSettings.IsCustom)
			{
				try
				{
					// Credentials come from the default identity cache, keyed by the server's
					// unqualified URI. Any error while reading or mapping them is caught below.
					var userCredentials = Enterprise2.MultiTerm.Client.IdentityModel.IdentityInfoCache.Default.GetUserCredentials(termbaseSettings.GetProviderUnqualifiedUri().ToString());
					string samlTokenObj = SafeSamlToken(userCredentials?.SamlToken);
					
					TerminologyUserCredentials creds;
                    // ACCEDO credentials use a separate constructor. Other types are mapped by
                    // enum name, and a name missing from TerminologyUserManagerTokenType makes
                    // Enum.Parse throw into the same catch.
                    if (userCredentials.UserType != Enterprise2.MultiTerm.Client.IdentityModel.UserManagerTokenType.ACCEDO)
	                    creds = new TerminologyUserCredentials(userCredentials.UserName, userCredentials.Password, (TerminologyUserManagerTokenType)Enum.Parse(typeof(TerminologyUserManagerTokenType), userCredentials.UserType.ToString()))
		                    { AuthToken = userCredentials.AuthToken, SamlToken = samlTokenObj , ExpirationDate = userCredentials.ExpirationDate};
                    else
	                    creds = new TerminologyUserCredentials(userCredentials.UserName, samlTokenObj, userCredentials.AuthToken, userCredentials.ExpirationDate, TerminologyUserManagerTokenType.ACCEDO);
					_termAccess.Connector.ServerInfo = new ServerInfo { BusinessServerConnection = termbaseSettings.GetProviderUnqualifiedUri(), User = creds };
				}
				catch (Exception ex)
				{
					var message = string.Format(CultureInfo.InvariantCulture, PluginResources.Info_Failed_To_Set_Termbase, termbaseSettings.GetId());
					// The failure is logged at info level only, and loading goes on without server
					// info on the connector.
					_log.Info(message, ex);
				}
			}
		}

		private static string SafeSamlToken(Enterprise2.MultiTerm.Client.IdentityModel.WCFToken samlToken)
		{
			if (samlToken == null)
			{
				return null;
			}

			// Serialized as JSON, the form that ServerTerminologyConnector deserializes back into
			// a WCFToken.
			return JsonConvert.SerializeObject(samlToken);
		}

		private void LoadTermbase(TermbaseSettings termbaseSettings)
		{
			var termbaseSettingsList = new List<TermbaseSettings> {termbaseSettings};

			TermbaseLoader.LoadTermbases(_termAccess.Connector, termbaseSettingsList, false, true);
		}

		private void SetTermbaseFilter(ITerminologyProvider terminologyProvider)
		{
			IFilterDefinition filter = null;
			if (terminologyProvider.ActiveFilter != null)
			{
				// Matches the active filter by ID among definitions of type FilterDefinition; two
				// matches make SingleOrDefault throw. With no active filter or no match, the
				// filter is set to null.
				filter = TermbaseInfo.Termbase.FilterDefinitions.OfType<FilterDefinition>().SingleOrDefault(f => f.ID == terminologyProvider.ActiveFilter.ID);
			}

			TermbaseInfo.Filter = filter;
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_termAccess != null)
				{
					_termAccess.Connector.Disconnect();
					_termAccess.Connector.Dispose();
				}

				if (TermbaseInfo != null)
				{
					TermbaseInfo.Connector.Disconnect();
					TermbaseInfo.Connector.Dispose();
				}
			}
		}
	}
}
