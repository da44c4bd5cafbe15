using System;
using System.Linq;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Server.Interop;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Core.Common.DataContainers
{
    /// <summary>
    /// One connection to termbases through the terminology engine: the engine's application and the repository the user
    /// is connected to (as the local user, or as the server's user once <see cref="ServerInfo"/> is set), and the
    /// termbases taken into the connection. The engine is started (Init) when first needed.
    /// </summary>
    public class TermbaseConnector : ITermbaseConnector
    {
        private readonly TermbaseInfoList _termbases = new TermbaseInfoList();
        private Application _application;

        public TermbaseConnector()
        {
            Id = Guid.NewGuid().ToString();
        }

        public string Id { get; }

        public string LocalUser { get; set; }

        public ServerInfo ServerInfo { get; set; }

        public bool Local => ServerInfo == null;

        public bool Remote => ServerInfo != null;

        /// <summary>
        /// 0: a termbase whose connection was lost is tested again on every request.
        /// </summary>
        public int RemoteConnectionTestFrequency => 0;

        public TermbaseInfoList Termbases => _termbases;

        public ITermbaseInfo[] TermbasesAsArray => _termbases.ToArray();

        public object[] RawTermbaseArray => GetRawTermbasesAsArray();

        /// <summary>
        /// Starts the engine and connects its repository: as the local user, or as the server's user when the
        /// connector is remote.
        /// </summary>
        public void Init()
        {
            if (_application == null)
            {
                _application = new Application();
            }
            if (string.IsNullOrEmpty(LocalUser))
            {
                LocalUser = ConnectionSettings.GetConnectionSettings().LocalUserName;
            }
            string user = Remote ? ServerInfo.GetUser() : LocalUser;
            string password = Remote ? ServerInfo.User?.Password ?? string.Empty : string.Empty;
            _application.LocalRepository.Connect(user, password);
        }

        public bool AddTermbase(ITermbaseInfo termbase)
        {
            if (termbase == null || _termbases.Any(t => t.Equals(termbase)))
            {
                return false;
            }
            termbase.Connector = this;
            _termbases.Add(termbase);
            return true;
        }

        public void AddTermbases(TermbaseInfoList termbases)
        {
            foreach (ITermbaseInfo termbase in termbases)
            {
                AddTermbase(termbase);
            }
        }

        public void AddTermbases(ITermbaseInfo[] termbases)
        {
            foreach (ITermbaseInfo termbase in termbases)
            {
                AddTermbase(termbase);
            }
        }

        public bool RemoveTermbase(ITermbaseInfo termbase)
        {
            return _termbases.Remove(termbase);
        }

        public void RemoveTermbases(TermbaseInfoList termbases)
        {
            foreach (ITermbaseInfo termbase in termbases)
            {
                RemoveTermbase(termbase);
            }
        }

        public void RemoveTermbases(ITermbaseInfo[] termbases)
        {
            foreach (ITermbaseInfo termbase in termbases)
            {
                RemoveTermbase(termbase);
            }
        }

        /// <summary>
        /// The server's termbases that the engine's repository holds; none for a local connection.
        /// </summary>
        public TermbaseInfoList GetServerTermbases()
        {
            var list = new TermbaseInfoList();
            if (Local)
            {
                return list;
            }
            foreach (ITermbase termbase in Repository.Termbases)
            {
                if (!termbase._IsLocal)
                {
                    list.Add(new TermbaseInfo(this) { Termbase = termbase });
                }
            }
            return list;
        }

        public ITermbaseInfo[] GetServerTermbasesAsArray()
        {
            return GetServerTermbases().ToArray();
        }

        /// <summary>
        /// The engine's termbases of the connection, in the order of <see cref="Termbases"/>.
        /// </summary>
        public ObjectList GetRawTermbases()
        {
            var list = new ObjectList();
            list.AddRange(_termbases.Select(t => t.Termbase_Raw));
            return list;
        }

        public object[] GetRawTermbasesAsArray()
        {
            return GetRawTermbases().ToArray();
        }

        /// <summary>
        /// The engine's application, started when first needed.
        /// </summary>
        public object GetRawApi()
        {
            if (_application == null)
            {
                Init();
            }
            return _application;
        }

        /// <summary>
        /// A termbase of the connection by its id (file path or server address) or its name.
        /// </summary>
        public ITermbaseInfo GetTermbase(string termbase)
        {
            return _termbases.FirstOrDefault(t => t.Id == termbase) ?? _termbases.FirstOrDefault(t => t.Name == termbase);
        }

        public void SetSourceLocale(string locale)
        {
            foreach (ITermbaseInfo termbase in _termbases)
            {
                ITermbaseIndex index = FindIndex(termbase, locale);
                if (index != null)
                {
                    termbase.Source = index;
                }
            }
        }

        public void SetTargetLocale(string locale)
        {
            foreach (ITermbaseInfo termbase in _termbases)
            {
                ITermbaseIndex index = FindIndex(termbase, locale);
                if (index != null)
                {
                    termbase.Target = index;
                }
            }
        }

        /// <summary>
        /// The termbase's index of the locale, else one of the same language.
        /// </summary>
        private static ITermbaseIndex FindIndex(ITermbaseInfo termbase, string locale)
        {
            if (string.IsNullOrEmpty(locale))
            {
                return null;
            }
            string language = locale.Split('-')[0];
            return termbase.Indexes.FirstOrDefault(i => string.Equals(i.Locale, locale, StringComparison.OrdinalIgnoreCase))
                ?? termbase.Indexes.FirstOrDefault(i => i.Locale != null && string.Equals(i.Locale.Split('-')[0], language, StringComparison.OrdinalIgnoreCase));
        }

        public bool IsConnected(ServerInfo serverInfo)
        {
            return Remote && ServerInfo.Equals(serverInfo);
        }

        public void Disconnect()
        {
            _termbases.Clear();
            if (_application != null)
            {
                _application.LocalRepository.Disconnect();
                _application = null;
            }
        }

        /// <summary>
        /// Asks the engine whether the termbase's file is of the current version, can be upgraded or is newer.
        /// </summary>
        public bool CheckTermbaseFileVersion(ITermbaseInfo termbaseInfo, out bool updateable, out bool newerVersion)
        {
            MtServer server = new MtServerClass();
            return server.IsTermbaseFileUpToDateEx(Id, termbaseInfo.Path, out updateable, out newerVersion);
        }

        private TermbaseRepository Repository => ((Application)GetRawApi()).LocalRepository;

        /// <summary>
        /// Opens a termbase (a file, or a termbase on the server) in the connection's repository.
        /// </summary>
        internal ITermbase OpenTermbase(string path)
        {
            Repository.Termbases.Add(path, string.Empty, string.Empty);
            return Repository.Termbases[path];
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
