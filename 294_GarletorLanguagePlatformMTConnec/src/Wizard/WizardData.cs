/*
 * Holds the wizard's shared state: the mode and splash flags, the REST client whose settings back
 * BeGlobalSettings, and a UserData copy of the name and email from those settings. Setting
 * BeGlobalSettings creates the client on first use or replaces its settings, then refreshes
 * UserData. The getter returns null until a client exists.
 */
using System;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard
{
    public class UserData
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// Copies the three values, so later edits to UserData do not change the settings object.
        /// </summary>
        public void SetData(LanguagePlatform.BeGlobalCommunity.Settings settings)
        {
            FirstName = settings.UserFirstName;
            LastName = settings.UserLastName;
            Email = settings.UserEmailAddress;
        }

        public void ClearData()
        {
            Email = LastName = FirstName = null;
        }
    }

    public class WizardData : ILiteWizardData
    {
        public event EventHandler OnChangeToCreateMode;

        public WizardData()
        {
            CreateMode = true;
            // UserData must exist before BeGlobalSettings is assigned, because the setter writes
            // into it. The reverse order would throw NullReferenceException.
            UserData = new UserData();
            BeGlobalSettings = new LanguagePlatform.BeGlobalCommunity.Settings();
            InitiallyShowSplash = false;
        }

        public void ChangeToCreateMode()
        {
            // Only notifies subscribers and does not set CreateMode, so callers set that
            // themselves first.
            if (OnChangeToCreateMode != null)
            {
                OnChangeToCreateMode.Invoke(this, new EventArgs());
            }
        }
        public LanguagePlatform.BeGlobalCommunity.Settings BeGlobalSettings 
        { 
                get
                {
                    if (null == RestApi)
                        return null;
                    else
                        return RestApi.Settings;                    
                } 
                set 
                {
                    // The first assignment builds the client from the value, and later ones swap
                    // the settings on the existing client.
                    if (null == RestApi)
                    {
                        RestApi = new LanguagePlatform.BeGlobalCommunity.RestApi(value);
                    }
                    else
                    {
                        RestApi.Settings = value;
                    }
                    UserData.SetData(RestApi.Settings);
                } 
            }
        public bool CreateMode { get; set;  }
        public bool InitiallyShowSplash { get; set; }
        public bool DoNotShowSplashAgain { get; set; }

        internal Garletor.LanguagePlatform.BeGlobalCommunity.RestApi RestApi { get; set; }
        internal UserData UserData { get; private set; }        
    }
}
