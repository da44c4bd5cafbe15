using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Client.TermAccess.Lookup;
using System.Linq;
using Garletor.MultiTerm.Core.Common.Exceptions;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;

using Garletor.MultiTerm.Core.Settings;

using Garletor.MultiTerm.Core.Common;


namespace Garletor.MultiTerm.Client.TermAccess
{
    /// <summary>
    /// Wraps one termbase connector and records failures raised while it is built; all members but
    /// Connector and the parameterless getters read _Connector directly, so they throw if no
    /// connector was set or created.
    /// </summary>
    public class TermAccess
    {

        #region Private Fields

        // The termbase connector.
        private Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseConnector _Connector;

        // GARLETORMultiTerm api exceptions thrown during class construction due to
        // miss configured termbases etc.
        private readonly List<Garletor.MultiTerm.Core.Common.Exceptions.TermbaseException> _ConstructorExceptions = new List<TermbaseException>();

        // ITermbaseConnector.LogIn exception text;
        private const string _ServerLoginExceptionText = "server login";

        #endregion

        #region Public Properties

        // GARLETORMultiTerm api exceptions thrown during class construction due to
        // miss configured termbases etc.
        public List<TermbaseException> ConstructorExceptions
        {
            get
            {
                return _ConstructorExceptions;
            }
        }

        // The termbase connector.
        public Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseConnector Connector
        {
            get
            {
                // Created lazily so the parameterless constructor still yields a usable connector
                // here, but only through this property; the other members use the field and see
                // null until then.
                if (_Connector == null)
                {
                    _Connector = new TermbaseConnector();
                }
                return _Connector;
            }
        }

        #endregion
		public TermAccess(){}
		public TermAccess(ITermbaseConnector connector)
		{
			_Connector = connector;
		}

        #region Public Constructors
        /// <summary>
        /// Construct a TermAccess object using a list of serialised termbase settings.
        /// </summary>
        /// <param name="settingsXml">A list of serialised termbase settings strings.</param>
        public TermAccess(IEnumerable<string> settingsXml)
            : this(settingsXml, null)
        {

        }

        /// <summary>
        /// Construct a TermAccess object using a list of serialised termbase settings and
        /// a URI from which to construct a connection to the GARLETORMultiTerm server.
        /// </summary>
        /// <param name="settingsXml">A list of serialised termbase settings strings.</param>
        /// <param name="serverConnection">A server connection URI.</param>
        public TermAccess(IEnumerable<string> settingsXml, Uri serverConnection)
            : this(GetSettingsList(settingsXml), serverConnection)
        {

        }

        /// <summary>
        /// Construct a TermAccess object using a list of MTBulk termbase settings.
        /// </summary>
        /// <param name="settings">A list of MTBulk termbase settings objects.</param>
        public TermAccess(IEnumerable<TermbaseSettings> settings)
            : this(settings, null)
        {

        }

        /// <summary>
        /// Construct a TermAccess object using a list of MTBulk termbase settings and
        /// a URI from which to construct a connection to the GARLETORMultiTerm server.
        /// </summary>
        /// <param name="settings">A list of MTBulk termbase settings objects.</param>
        /// <param name="serverConnection">A server connection URI.</param>
        public TermAccess(IEnumerable<TermbaseSettings> settings, Uri serverConnection)
        {
            // Always replaces any connector with a new one, so a connector passed elsewhere is
            // never used by these constructors.
            CreateConnectorFromSettings(settings, serverConnection);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Private method to convert a list of strings to TermbaseSettings objects.
        /// </summary>
        /// <param name="settingsXml">A list of serialised termbase settings strings.</param>
        /// <returns>A list of TermbaseSettings objects.</returns>
        private static IEnumerable<TermbaseSettings> GetSettingsList(IEnumerable<string> settingsXml)
        {

            IList<TermbaseSettings> settingsList = new List<TermbaseSettings>();
            // Settings strings that FromXml turns into null are dropped without a record, so they
            // never appear in ConstructorExceptions.
            foreach (string settingsXmlString in settingsXml)
            {
                TermbaseSettings settings = Garletor.MultiTerm.Core.Settings.TermbaseSettings.FromXml(settingsXmlString);
                if (settings != null)
                {
                    settingsList.Add(settings);
                }
            }

            return settingsList;
        }

        /// <summary>
        /// Indicates if a failure to login to a server termbase occured during
        /// TermAccess construction.
        /// </summary>
        public bool HasFailedLogin
        {
            get
            {
                foreach (TermbaseException exception in this.ConstructorExceptions)
                {
                    // A login failure is recognised only by this fixed marker stored as the
                    // termbase name, so a real termbase named "server login" would also count as a
                    // failed login.
                    if (exception.Termbase.Equals(_ServerLoginExceptionText))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        // The serialised termbase settings.
        public IEnumerable<string> TermbaseSettingsXml
        {
            get
            {
                IList<string> settingsXml = new List<string>();
                // Built fresh on every read from the connector's current termbases, so the result
                // reflects additions and removals made after construction.
                foreach (ITermbaseInfo termbase in _Connector.Termbases)
                {
                    settingsXml.Add(termbase.Settings.ToXml());
                }

                return settingsXml;
            }
        }

        // The MTBulk termbase settings.
        public IEnumerable<TermbaseSettings> TermbaseSettings
        {
            get
            {
                IList<TermbaseSettings> settings = new List<TermbaseSettings>();
                foreach (ITermbaseInfo termbase in _Connector.Termbases)
                {
                    settings.Add(termbase.Settings);
                }

                return settings;
            }
        }


        #endregion
        public virtual Garletor.MultiTerm.Client.TermAccess.Lookup.TermLookup GetLookup()
        {
            // The lookup shares this connector, so locale and termbase changes made here affect it
            // too.
            return new Garletor.MultiTerm.Client.TermAccess.Lookup.TermLookup {   Connector = _Connector};
        }

        public virtual TermRecognition.TermRecognitionEngine GetTermRecognitionEngine()
        {
            // The engine reads the connector's termbases when created; termbases added later need
            // a new engine or a reset Connector to be picked up by its search.
            return new TermRecognition.TermRecognitionEngine(_Connector);
        }

        public string LocalUser
        {
            get
            {
                return _Connector.LocalUser;
            }
            set
            {
                _Connector.LocalUser = value;
            }
        }

        public ServerInfo ServerInfo
        {
            get
            {
                return _Connector.ServerInfo;
            }
            set
            {
                _Connector.ServerInfo = value;
            }
        }

        public Garletor.MultiTerm.Core.Common.TermbaseInfoList Termbases
        {
            get
            {
                return _Connector.Termbases;
            }
        }

        public ITermbaseInfo[] TermbasesAsArray
        {
            get
            {
                return Termbases.ToArray();
            }
        }

        public Garletor.MultiTerm.Core.Common.TermbaseInfoList ServerTermbases
        {
            get
            {
                // Fetched from the server on every read rather than cached.
                return _Connector.GetServerTermbases();
            }
        }

        public ITermbaseInfo[] ServerTermbasesAsArray
        {
            get
            {
                return ServerTermbases.ToArray();
            }
        }

        public void SetTargetLocale(string locale)
        {
            _Connector.SetTargetLocale(locale);
        }

        public void SetSourceLocale(string locale)
        {
            _Connector.SetSourceLocale(locale);
        }

        public bool AddTermbase(ITermbaseInfo termbase)
        {
            return _Connector.AddTermbase(termbase);
        }

        public void AddTermbases(Garletor.MultiTerm.Core.Common.TermbaseInfoList termbases)
        {
            _Connector.AddTermbases(termbases);
        }
        public void AddTermbases(ITermbaseInfo[] termbases)
        {
            _Connector.AddTermbases(termbases);
        }

        public ITermbaseInfo GetTermbase(string termbase)
        {
            return _Connector.GetTermbase(termbase);
        }

        public bool RemoveTermbase(ITermbaseInfo termbase)
        {
            return _Connector.RemoveTermbase(termbase);
        }

        public void RemoveTermbases(Garletor.MultiTerm.Core.Common.TermbaseInfoList termbases)
        {
            _Connector.RemoveTermbases(termbases);
        }
        public void RemoveTermbases(ITermbaseInfo[] termbases)
        {
            _Connector.RemoveTermbases(termbases);
        }






        private void CreateConnectorFromSettings(IEnumerable<TermbaseSettings> settings, Uri serverConnection)
        {
            // Cleared first so the list only ever holds failures from this build.
            _ConstructorExceptions.Clear();
			// A fresh connector is made before login because ServerLogin.LogIn takes the field by
			// reference and may replace it.
			_Connector = new TermbaseConnector();

            bool loginSuccessful = true;

            // 1. Server login.
            if (serverConnection != null)
            {
                // A failed login does not stop construction; local termbases still load, and the
                // flag below tells the loader whether server termbases can be reached.
                if (!LogIn(serverConnection))
                {
                    loginSuccessful = false;
                }
            }

            // 2. Load the termbases defined in the settings.
            _ConstructorExceptions.AddRange(Garletor.MultiTerm.Core.Common.Utilities.TermbaseLoader.LoadTermbases(_Connector, settings, false, loginSuccessful));         
        }

        private bool LogIn(Uri serverConnection)
        {
            bool returnValue;
            try
            {
                // Passed by reference, so after this call _Connector may be a different object
                // from the one created above.
                returnValue = ServerLogin.LogIn(ref _Connector, serverConnection);
                if (!returnValue)
                {
                    // A false result with no exception is still recorded, with a null inner
                    // exception, so HasFailedLogin sees both kinds of failure.
                    _ConstructorExceptions.Add(new TermbaseException(TermAccess._ServerLoginExceptionText, null));
                }
            }
            catch (Exception exception)
            {
                // Every exception from login is caught and recorded instead of failing the
                // constructor.
                _ConstructorExceptions.Add(new TermbaseException(TermAccess._ServerLoginExceptionText, exception));
                returnValue = false;
            }
            return returnValue;
        }

    }
}
