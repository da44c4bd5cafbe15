/*
 * Represents the remote machine translation service as a provider. It holds the settings, a
 * `RestApi`, cached user details and the `LanguageDirection` objects it has handed out. Supported
 * language pairs sit in a static field shared by every instance, which `GetStatusInfo` fills on
 * first success. The pair accessors call `RefreshStatusInfo` while that cache is empty and throw
 * `BeGlobalUnavailableException` if it is still empty afterwards. `GetLanguageDirection` checks
 * support, then returns a compatible existing direction or creates and records a new one.
 */
using Garletor.LanguagePlatform.BeGlobalCommunity;
using Garletor.LanguagePlatform.BeGlobalCommunity.Api;
using Garletor.LanguagePlatform.BeGlobalCommunity.Data;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity
{
    public class TranslationProvider : AbstractMachineTranslationProvider
    {
        internal const string ProviderUriScheme = "beglobalcommunity";
        internal const string ProviderUri = ProviderUriScheme + "://";

        internal static readonly string _Name = "GARLETOR BeGlobal Community";
        internal static readonly string _Version = "1.0";
        /// <summary>
        /// Static and public, so one fetched pair list serves all provider instances; neither
        /// `UpdateSettings` nor the `Settings` setter clears it.
        /// </summary>
        public static BeGlobalLanguagePairs _SupportedLanguagePairs = null;

        private List<LanguageDirection> _LanguageDirections;
        /// <summary>
        /// Null until `GetStatusInfo` fetches the user's details, and reset to null by
        /// `UpdateSettings`.
        /// </summary>
        private user_type _User;
        private Settings _settings;
        private RestApi _restApi;

        public TranslationProvider(Settings settings)
        {
            Initialize(settings);

            _restApi = new RestApi(settings);
        }

        /// <summary>
        /// Throws on null settings, then replaces the settings, the `RestApi` and the list of
        /// handed-out directions.
        /// </summary>
        private void Initialize(Settings settings)
        {
            if(settings == null){
                throw new ArgumentNullException("settings");
            }

            _settings = settings;
            _restApi = new RestApi(_settings);
            _LanguageDirections = new List<LanguageDirection>();
        }

        /// <summary>
        /// Direction objects handed out earlier keep the settings they were created with, because
        /// each holds its own reference and is dropped from the list here.
        /// </summary>
        public void UpdateSettings(Settings settings)
        {
            Initialize(settings);
            _User = null;
        }

        /// <summary>
        /// Language pairs are fetched before user details, so a failed pair fetch skips the user
        /// query. Service error code "1009" still counts as available, but with the not-validated
        /// message. Any other failure reports unavailable with the exception's message.
        /// </summary>
        protected override ProviderStatusInfo GetStatusInfo()
        {
            ProviderStatusInfo result = new ProviderStatusInfo(true, StringResources.ConnectionTest_OK);
            try
            {
                // Get language pairs if they are not known yet.
                if (_SupportedLanguagePairs == null)
                {
                    _SupportedLanguagePairs = _restApi.GetLanguagePairInfos();
                }

                if (_User == null)
                {
                    _User = _restApi.GetUserDetails();
                }
                result = new ProviderStatusInfo(true, StringResources.ConnectionTest_OK);
            }
            catch (BeGlobalException bex)
            {
                if (bex.BeGlobalErrorCode.Equals("1009"))
                {
                    result = new ProviderStatusInfo(true, StringResources.BeGlobal_UserNotValidated);
                }
                else
                {
                    result = new ProviderStatusInfo(false, bex.Message);
                }
            }
            catch (Exception ex)
            {
                result = new ProviderStatusInfo(false, ex.Message);
            }
            return result;
        }
        
        public override Uri Uri
        {
            get
            {
                return new Uri(ProviderUri);
            }
        }

        public override string Name
        {
            get
            {
                return _Name;
            }
        }

        /// <summary>
        /// If no cached direction's pair is compatible with the request, a new direction is created
        /// and cached. Unsupported pairs throw `NotSupportedException` before the cache is
        /// searched.
        /// </summary>
        public override ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
        {
            if(_SupportedLanguagePairs == null)
            {
                RefreshStatusInfo ();
            }

            if (SupportsLanguageDirection(languageDirection) == false)
            {
                throw new System.NotSupportedException(StringResources.EMSG_InvalidLanguageDirection);
            }

            LanguageDirection newLanguageDirection;

            foreach (LanguageDirection ld in _LanguageDirections)
            {
                if (ld.LanguageDirection.IsCompatible(languageDirection))
                {
                    return ld;
                }
            }

            newLanguageDirection = new LanguageDirection(this, _settings, languageDirection);
            _LanguageDirections.Add(newLanguageDirection);

            return newLanguageDirection;
        }
        
        /// <summary>
        /// Returns a new list of the pairs that already have a direction, not the internal list.
        /// </summary>
        public IList<LanguagePair> CurrentLanguageDirections
        {
            get 
            { 
                if (_LanguageDirections == null) 
                { 
                    return null; 
                } 

                return _LanguageDirections.Select(x => x.LanguageDirection).ToList();
            }
        }

        /// <summary>
        /// Support is decided by the shared pair list; if it cannot be loaded, this throws instead
        /// of returning false.
        /// </summary>
        public override bool SupportsLanguageDirection(LanguagePair languageDirection)
        {
            if(_SupportedLanguagePairs == null)
            {
                RefreshStatusInfo();
            }

            if(_SupportedLanguagePairs == null)
            {
                throw new BeGlobalUnavailableException(StringResources.ConnectionTest_NoConnection);
            }

            return _SupportedLanguagePairs.SupportsLanguageDirection(languageDirection);
        }

        public BeGlobalLanguagePairs SupportedBeglobalLanguageDirections
        {
            get
            {
                if(_SupportedLanguagePairs == null)
                {
                    RefreshStatusInfo();
                }

                if(_SupportedLanguagePairs == null)
                {
                    throw new BeGlobalUnavailableException(StringResources.ConnectionTest_NoConnection);
                }

                return _SupportedLanguagePairs;
            }
        }

        public override IList<LanguagePair> SupportedLanguageDirections
        {
            get
            {
                if(_SupportedLanguagePairs == null)
                {
                    RefreshStatusInfo();
                }

                if(_SupportedLanguagePairs == null)
                {
                    throw new BeGlobalUnavailableException(StringResources.ConnectionTest_NoConnection);
                }

                return _SupportedLanguagePairs.GetCoreLanguagePairs();
            }
        }
        
        /// <summary>
        /// The setter replaces only `_settings`; unlike `UpdateSettings`, it leaves `_restApi`, the
        /// cached user and existing directions untouched.
        /// </summary>
        public Settings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
            }
        }

        public override bool SupportsSearchForTranslationUnits
        {
            get { return true; }
        }

        public override bool SupportsDocumentSearches
        {
            get
            {
                return true;
            }
        }
    }
}
