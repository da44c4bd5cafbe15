/*
 * Loads and caches, per project, a term access connected to the project's enabled termbases, and
 * hands out termbase info from it. GetTermbaseStatus answers from the cache when it can.
 * Otherwise, if asked to load, it registers a reset event for the project and runs LoadTermAccess
 * on a background thread, which caches the result and reports through a callback. Two concurrent
 * dictionaries keyed by project GUID hold the shared state: loaded term accesses, and events for
 * loads in progress. Signalling an event cancels its load at the load's next check.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Garletor.Desktop.Platform.Services;
using Garletor.MultiTerm.Client.TermAccess;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Enterprise2.Platform.Client.IdentityModel;
using System;
using System.Linq;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
    internal class TermAccessLoader : IDisposable
    {
        private bool _closing = false;
        private bool IsClosing
        {
            get { return _closing; }
            set { _closing = false; }
        }

        #region Fields

        private ILog log = GlobalServices.LoggingService.GetLogger(typeof(TermAccessLoader).FullName);
        /// <summary>
        /// One entry per project with a load running; its presence blocks a second concurrent load,
        /// and a signalled event means that load was cancelled.
        /// </summary>
        private ConcurrentDictionary<Guid, ManualResetEvent> _loadingTermAcesses = new ConcurrentDictionary<Guid, ManualResetEvent>();
        /// <summary>
        /// Loaded term accesses; each owns its connector, which is disposed when the entry is
        /// removed or replaced.
        /// </summary>
        private ConcurrentDictionary<Guid, TermAccess> _projectTermAccesses = new ConcurrentDictionary<Guid, TermAccess>();

        #endregion
        #region Ctors


        public TermAccessLoader()
        {
        }


        #endregion
        #region Methods

        public ITermbaseInfo GetTermbaseStatus(Garletor.Terminology.TerminologyProvider.Core.ITermbaseInfo termbaseInfo, ITranslatableDocument doc, Action<ITranslatableDocument, ITermbaseInfo> termLoadedCallback, bool load = false)
        {
            // Local termbases are looked up by their Id, others by their Name.
            return GetTermbaseStatus(termbaseInfo.IsLocal ? termbaseInfo.Id : termbaseInfo.Name, doc, termLoadedCallback, load);
        }

        /// <summary>
        /// Returns termbase info only when it is already cached for the document's project;
        /// otherwise returns null, and the info arrives later through termLoadedCallback if this
        /// call started a load.
        /// </summary>
        public ITermbaseInfo GetTermbaseStatus(string termbaseId, ITranslatableDocument doc, Action<ITranslatableDocument, ITermbaseInfo> termLoadedCallback, bool load = false)
        {
            Guid projectGuid = doc.Descriptor.Project.Guid;
            log.InfoFormat("get termbase info for {0}-{1}, load {2}", projectGuid.ToString(), termbaseId, load);
            TermAccess currTermAccess = null;
            if (_projectTermAccesses.TryGetValue(projectGuid, out currTermAccess))
            {
                // The cached access is shared by all documents of the project, so its locales are
                // reset to this document's language pair before each lookup.
                currTermAccess.SetSourceLocale(doc.Descriptor.SourceLanguage.CultureInfo.Name);
                currTermAccess.SetTargetLocale(doc.Descriptor.TargetLanguage.CultureInfo.Name);
     
                ITermbaseInfo tInfo = currTermAccess.Connector.GetTermbase(termbaseId);
                if (tInfo != null)
                {
                    SetTermbaseFilter(doc, tInfo);

                    return tInfo;
                }
                else
                {
                    log.InfoFormat("termbase {0} not in cached term access", termbaseId);
                    // A cached access lacking the termbase is disposed and reloaded from the
                    // project's current configuration, whatever the caller passed for load.
                    Remove(projectGuid, true);

                    load = true;
                }
            }

            if (load)
            {
                ManualResetEvent newManualResetEvent = new ManualResetEvent(false);
                // GetOrAdd picks the owner of the load: only the caller whose own event was stored
                // proceeds. Others close their unused event and return null without their callback
                // being called, since the running load reports only through the callback it
                // started with.
                ManualResetEvent manualResetEvent = _loadingTermAcesses.GetOrAdd(projectGuid, newManualResetEvent);
                if (!object.ReferenceEquals(newManualResetEvent, manualResetEvent))
                {
                    newManualResetEvent.Close();

                    log.InfoFormat("term access is loading for termbase {0}-{1} ", termbaseId, projectGuid.ToString()); 

                    return null;
                }

                log.InfoFormat("term access is ASYNC LOADING termbase {0}-{1} ", termbaseId, projectGuid.ToString()); 
                Action<ITranslatableDocument, ManualResetEvent, string, Action<ITranslatableDocument, ITermbaseInfo>> gtsAction = LoadTermAccess;
                // Runs LoadTermAccess on a thread-pool thread; no completion callback or state is
                // passed, so results come only through termLoadedCallback.
                gtsAction.BeginInvoke(doc, newManualResetEvent, termbaseId, termLoadedCallback, null, null);
            }

            return null;
        }

        public void CancelAll()
        {
            // Signals every pending event but leaves the entries in place; each load removes its
            // own entry when it finishes.
            lock (this)
            {
                IsClosing = true;
                foreach (var r in _loadingTermAcesses)
                {
                    r.Value.Set();
                }
            }
        }

        public bool CancelLoading(Guid projectId)
        {
            ManualResetEvent resetEvent = null;
            // Removing the entry first lets a new load for the same project start at once, while
            // the signalled event makes the old one stop at its next check and skip its callback.
            if (!_loadingTermAcesses.TryRemove(projectId, out resetEvent))
            {
                return false;
            }
            log.InfoFormat("term access is CANCEL ASYNC LOADING for project {0} ", projectId.ToString()); 

            resetEvent.Set();

            return true;
        }

        public void Dispose()
        {
            CancelAll();
            // Exceptions from each connector's disposal are swallowed so the remaining connectors
            // are still disposed.
            lock (this)
            {
                IsClosing = true;
                foreach (var r in _projectTermAccesses)
                {
                    try
                    {
                        r.Value.Connector.Dispose();
                    }
                    catch
                    {
                    }
                }
                _loadingTermAcesses.Clear();
            }
        }

        /// <summary>
        /// Returns true only when a term access was cached for the project; with close set its
        /// connector is disposed, and exceptions from disposal are swallowed after the entry is
        /// gone.
        /// </summary>
        public bool Remove(Guid projectId, bool close)
        {
            bool removed = false;
            try
            {
                TermAccess termAccess;
                if (_projectTermAccesses.TryRemove(projectId, out termAccess))
                {
                    removed = true;

                    if (close)
                    {
                        termAccess.Connector.Dispose();
                    }
                }
            }
            catch
            {
            }
            return removed;
        }

        /// <summary>
        /// Runs on a background thread and checks resetEvent before starting, after each configured
        /// termbase and once more at the end; a cancelled load discards its work and skips the
        /// callback.
        /// </summary>
        private void LoadTermAccess(ITranslatableDocument doc, ManualResetEvent resetEvent, string termbaseId, Action<ITranslatableDocument, ITermbaseInfo> termLoadedCallback)
        {
            var project = doc.Descriptor.Project;
            if (resetEvent.WaitOne(0))
            {
                log.InfoFormat("term access loading CANCELED for termbase {0}-{1} ", termbaseId, project.Guid.ToString()); 
                // Removing the exact key and event pair only succeeds while the entry still
                // belongs to this load, so a newer load's event is left alone.
                if (((ICollection<KeyValuePair<Guid, ManualResetEvent>>)_loadingTermAcesses).Remove(new KeyValuePair<Guid, ManualResetEvent>(project.Guid, resetEvent)))
                {
                    resetEvent.Close();
                }

                return;
            }

            log.InfoFormat("term access BEGIN load for termbase {0}-{1} ", termbaseId, project.Guid.ToString()); 

            TermAccess termAccess = null;
            ITermbaseInfo termbaseInfo = null;
            bool cached = false;
            try
            {
                termAccess = new TermAccess(new TermbaseConnectorEx());
                if (project.TermbaseConfiguration.TermbaseServer != null)
                {
                    // Credential or server errors are only logged; the load goes on without server
                    // info.
                    try
                    {
                        var userCreds = IdentityInfoCache.Default.GetUserCredentials(project.TermbaseConfiguration.TermbaseServer.ServerConnectionUri.ToString());

                        termAccess.Connector.ServerInfo = new ServerInfo
                        {
                            BusinessServerConnection = project.TermbaseConfiguration.TermbaseServer.ServerConnectionUri,
                            User = userCreds.UserName,
                            Password = userCreds.Password,
                            Type = userCreds.UserType
                        };
                    }
                    catch (Exception ex)
                    {
                        log.InfoFormat("TermAccessLoader.LoadTermAccess for project {0} failed to set server info on term access. Exception {1}", project.Name, ex);
                    }
                }

                for (int i = 0; i < project.TermbaseConfiguration.Termbases.Count; i++)
                {
                    var tbConfig = project.TermbaseConfiguration.Termbases[i];
                    if (tbConfig.Enabled)
                    {
                        TermbaseSettings projectTermbaseSettings = TermbaseSettings.FromXml(tbConfig.SettingsXml);
                        log.InfoFormat("term access loading CONFIGURATION for termbase info {0} ", tbConfig.Name);

                        termAccess.LoadTermbase(projectTermbaseSettings);

                        log.InfoFormat("term access loading CONFIGURATION LOADED for termbase info {0} ", tbConfig.Name);
                    }

                    // Checked after every configuration, enabled or not; returning here still runs
                    // the finally block, which disposes the unfinished access and removes any
                    // access cached for the project.
                    if (resetEvent.WaitOne(0))
                    {
                        log.InfoFormat("term access loading CANCELED for termbase {0}-{1} ", termbaseId, project.Guid.ToString()); 

                        return;
                    }
                }

                termAccess.SetSourceLocale(doc.Descriptor.SourceLanguage.CultureInfo.Name);
                termAccess.SetTargetLocale(doc.Descriptor.TargetLanguage.CultureInfo.Name);


                // If another load cached an access for the project meanwhile, that older one is
                // disconnected and disposed, and this one replaces it.
                _projectTermAccesses.AddOrUpdate(project.Guid, termAccess, (guid, ta) =>
                {
                    try
                    {
                        ta.Connector.Disconnect();
                        ta.Connector.Dispose();
                    }
                    catch
                    {
                    }
                    return termAccess;
                });
                // From here the dictionary owns termAccess, so the finally block must not dispose
                // it.
                cached = true;

                // May be null when the loaded termbases do not include termbaseId; the callback
                // then receives null.
                termbaseInfo = termAccess.Connector.GetTermbase(termbaseId);
                log.InfoFormat("term access loading GOT TERMBASE INFO for termbase {0}-{1} ", termbaseId, project.Guid.ToString()); 

                if (termbaseInfo != null)
                {
                    SetTermbaseFilter(doc, termbaseInfo);
                }
            }
            catch (Exception ex)
            {
                log.InfoFormat("TermAccessLoader.LoadTermAccess for project {0} exception {1}", project.Name, ex);
                // Drops and disposes whatever is cached for the project, including this access if
                // already stored; an unstored one is disposed in the finally block.
                Remove(project.Guid, true);
            }
            finally
            {
                if (!cached && termAccess != null)
                {
                    try
                    {
                        termAccess.Connector.Dispose();
                    }
                    catch
                    {
                    }
                }
                // Read before the event is removed and closed, since waiting on a closed event
                // throws.
                bool cancelled = resetEvent.WaitOne(0);
                ManualResetEvent removedEvent = resetEvent;
                if (((ICollection<KeyValuePair<Guid, ManualResetEvent>>)_loadingTermAcesses).Remove(new KeyValuePair<Guid, ManualResetEvent>(project.Guid, removedEvent)))
                {
                    try
                    {
                        removedEvent.Close();
                    }
                    catch
                    {
                    }
                }
                if (cancelled)
                {
                    log.InfoFormat("term access loading CANCELED, close connector for termbase info {0} ", termbaseId);
                    // A cancel arriving after caching still discards the loaded access.
                    Remove(project.Guid, true);
                }
                else
                {
                    log.InfoFormat("term access loading BEGIN EXEC CALLBACK for termbase {0} ", termbaseId);
                    // Also runs after a caught exception, when termbaseInfo may be null.
                    termLoadedCallback(doc, termbaseInfo);
                    log.InfoFormat("term access loading END EXEC CALLBACK for termbase {0} ", termbaseId); 
                }
            }
        }


        /// <summary>
        /// Sets the filter to the definition whose ID matches the filter of the enabled
        /// configuration with the same name, else to null, clearing any earlier filter.
        /// SingleOrDefault throws if two enabled configurations share the name or two definitions
        /// share the ID.
        /// </summary>
        private void SetTermbaseFilter(ITranslatableDocument doc, ITermbaseInfo termbaseInfo)
        {
            var projectTermbaseConfigs = doc.Descriptor.Project.TermbaseConfiguration.Termbases.Where(t => t.Enabled).ToList();
            var termbaseConfig = projectTermbaseConfigs.SingleOrDefault(tc => tc.Name == termbaseInfo.Name);
            MultiTerm.TMO.Interop.FilterDefinition filterDef = null;
            if (termbaseConfig != null && termbaseConfig.Filter != null)
            {
                filterDef = termbaseInfo.Termbase.FilterDefinitions.OfType<MultiTerm.TMO.Interop.FilterDefinition>().SingleOrDefault(f => f.ID == termbaseConfig.Filter.Id);
            }
            termbaseInfo.Filter = filterDef;
        }

        #endregion
    }
}
