using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.Core.Globalization;
using MTT = Drarovex.Interop.MTTMO2;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Configuration.Termbase class implementation. This class provides functions to manage termbase connections(list of termbaes) for projects
    /// or tasks.
    /// </summary>
    class Termbase : ITermbase
    {
        #region Private members

        private Garletor.ProjectApi.Implementation.Xml.Termbase _xmlTermbase;

        private TermbaseServer _repository;

        private Application _application;

        private ITermbaseIndex[] _lazyIndexes;

        #endregion

        #region Public interface

        /// <summary>
        /// A stored termbase without a guid gets a new one here, so every instance has a guid to
        /// identify it.
        /// </summary>
        internal Termbase(Application application, Xml.Termbase xmlTermbase)
        {
            _xmlTermbase = xmlTermbase;
            if (!xmlTermbase.HasGuid())
            {
                xmlTermbase.AssignNewGuid();
            }
            _application = application;
            // Indexes are not loaded here; they are fetched from the repository on the first
            // access to Indexes.
            _repository = (TermbaseServer)application.Factory.CreateTermbaseServer(application, xmlTermbase.TermbaseServer, false);
        }

        /// <summary>
        /// Create a new termbase 
        /// </summary>
        public Termbase(Application application, MTT.ITermbase termbase, TermbaseServer containingRepository)
        {
            _xmlTermbase = new Xml.Termbase();
            _xmlTermbase.AssignNewGuid();
            _xmlTermbase.Name = termbase.Name;
            _xmlTermbase.TermbaseServer = containingRepository.XmlTermbaseServer;
            _application = application;
            _repository = containingRepository;
            // The COM termbase is already open, so indexes are read at once instead of
            // reconnecting later.
            this.InitializeIndexes(termbase);
        }

        internal Termbase(Application app, string termbaseName, TermbaseServer containingRepository)
        {
            _xmlTermbase = new Xml.Termbase();
            _xmlTermbase.AssignNewGuid();
            _xmlTermbase.Name = termbaseName;
            _xmlTermbase.TermbaseServer = containingRepository.XmlTermbaseServer;
            _application = app;
            _repository = containingRepository;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Get the repository containing the termbase
        /// </summary>
        public ITermbaseServer Server
        {
            get 
            {
                //Ensure that the reference to the remote repository object is ok.  Since we store remote references for potentionally 
                //long periods of time, it is possible that these servers have changed their config, causing different keys to be returned.  
                //So to be safe, reassign the _repository to a new RemoteTermbaseServer
                if (_repository != null && !_repository.IsApplicationTermbaseServer && _repository.IsRemote)
                {
                    foreach (ITermbaseServer server in _application.TermbaseServers)
                    {
                        TermbaseServer termbaseServer = (TermbaseServer) server;
                        if (termbaseServer.Guid == _repository.Guid)
                        {
                            _repository.Update(termbaseServer.XmlTermbaseServer);
                            break;
                        }
                    }
                }
                return _repository; 
            }
        }

        /// <summary>
        /// Get the name of the termbase.  This is unique per repository
        /// </summary>
        public string Name
        {
            get { return _xmlTermbase.Name; }
        }

        public ITermbaseIndex[] Indexes
        {
            get
            {
                // The indexes are loaded once and cached; a failure leaves the cache null so the
                // next access tries again.
                if (_lazyIndexes == null)
                {
                    MTT.TermbaseRepository tmbaseRepo = null;
                    try
                    {
                        tmbaseRepo = (MTT.TermbaseRepository) _repository.OpenRepository();

                        //Now get the specific termbase in this repository.  
                        MTT.Termbase termbase = ((MTT.Termbases)(tmbaseRepo.Termbases))[_xmlTermbase.Name];

                        InitializeIndexes(termbase);
                    }
                    catch (System.Runtime.InteropServices.COMException e)
                    {
                        // COM errors are wrapped so callers need to handle only
                        // ProjectApiException; the original stays as the inner exception.
                        throw new ProjectApiException(e.Message, e);
                    }
                    finally
                    {
                        // The repository is disconnected in every case, including failure, once
                        // the indexes have been copied out.
                        if (tmbaseRepo != null && tmbaseRepo.IsConnected)
                        {
                            tmbaseRepo.Disconnect();
                        }
                    }
                }

                return _lazyIndexes;
            }
        }

        private void InitializeIndexes(MTT.ITermbase termbase)
        {
            List<ITermbaseIndex> indexes = new List<ITermbaseIndex>();

            foreach (MTT.Index index in termbase.Definition.Indexes)
            {
                indexes.Add(new TermbaseIndex(index, this));
            }

            _lazyIndexes = indexes.ToArray();
        }

        /// <summary>
        /// Determine if the termbase has an index for a language
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public bool HasIndexForLanguage(Language language)
        {
            // Reading Indexes here may connect to the repository and throw ProjectApiException.
            foreach (ITermbaseIndex index in Indexes)
            {
                if (index.RoughlyEquals(language))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region internal members

        internal Garletor.ProjectApi.Implementation.Xml.Termbase XmlTermbase
        {
            get { return _xmlTermbase; }
        }

        #endregion
    }
}
