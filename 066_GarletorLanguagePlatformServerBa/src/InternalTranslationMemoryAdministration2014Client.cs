/*
 * Wraps the translation memory administration service behind
 * ITranslationMemoryAdministrationClient, forwarding each call to an
 * ITranslationMemoryAdministration2014 proxy. All proxy-based methods share one shape. Each gets a
 * proxy from the issued-token base class with GetProxy and forwards its arguments, unwrapping a
 * LanguageDirectionIdentity to its Identity. WCF faults are turned into client exceptions through
 * the ProcessServiceException overloads, and ProcessException sets an abort flag. The proxy and
 * that flag always go to CleanupChannel in a finally block. Translation-unit and search calls
 * first raise the channel's operation timeout to ten minutes, and search calls rewrite one lookup
 * mode before sending. Export downloads skip the proxy and use an HTTP streaming client.
 */
using System;
using System.Globalization;
using System.ServiceModel;
using System.Net.Http;
using System.IO;
using Garletor.TmService.Sdk;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.Core.Api.DataAccess;
using Garletor.Enterprise2.Studio.Platform.Client.Communication;
using Garletor.Enterprise2.Studio.Platform.Client.HttpStreaming;
using Garletor.Enterprise2.Studio.Platform.Client.IdentityModel;
using LanguagePlatformException = Garletor.LanguagePlatform.Core.LanguagePlatformException;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client
{
    /// <summary>
    /// Binds the base client to the ITranslationMemoryAdministration2014 contract, so GetProxy
    /// hands out proxies of that type. Callers program against
    /// ITranslationMemoryAdministrationClient. IsTMServer2014 and ServerVersion near the end report
    /// which server generation this client speaks to.
    /// </summary>
    internal class InternalTranslationMemoryAdministration2014Client : IssuedTokenClientBase<ITranslationMemoryAdministration2014>, ITranslationMemoryAdministrationClient
    {
        /// <summary>
        /// Service path given to the base class by every constructor, so every instance targets
        /// this same path. Only the identity cache, base address, credentials and compression
        /// choice differ between instances.
        /// </summary>
        private const string SERVICE_PATH = "/services/TranslationMemoryAdministrationService2014";
        /// <summary>
        /// Assembly-qualified type name: the type name, then the assembly name after the comma. It
        /// is used only as text handed to DownloadStream. The client code holds no reference to
        /// that type, so the string must be kept in step by hand if the handler type is renamed or
        /// moved.
        /// </summary>
        private const string STREAM_HANDLER_TYPE = "Garletor.LanguagePlatform.ServerBasedTranslationMemory.Services.StreamHandler, Garletor.LanguagePlatform.ServerBasedTranslationMemory.Services";

        /// <summary>
        /// Uses the shared default identity cache. The base address argument depends on the cache
        /// contents. If Count is 0 it is null; if Count is 1 or more it is the cache's DefaultKey.
        /// Example: an empty cache gives null, and a cache holding two identities gives DefaultKey.
        /// </summary>
        public InternalTranslationMemoryAdministration2014Client()
            : base(IdentityInfoCache.Default, SERVICE_PATH, IdentityInfoCache.Default.Count > 0 ? IdentityInfoCache.Default.DefaultKey : null)
        {
        }

        /// <summary>
        /// Default identity cache with an explicit base address. It calls the base overload that
        /// takes no credentials or compression argument.
        /// </summary>
        public InternalTranslationMemoryAdministration2014Client(string baseAddress)
            : base(IdentityInfoCache.Default, SERVICE_PATH, baseAddress)
        {
        }

        /// <summary>
        /// Adds explicit user credentials while still using the shared default identity cache.
        /// </summary>
        public InternalTranslationMemoryAdministration2014Client(string baseAddress, UserCredentials credentials)
            : base(IdentityInfoCache.Default, SERVICE_PATH, baseAddress, credentials)
        {
        }

        /// <summary>
        /// Also passes the compression choice through unchanged, alongside the credentials and
        /// address.
        /// </summary>
        public InternalTranslationMemoryAdministration2014Client(string baseAddress, UserCredentials credentials, bool useCompression)
            : base(IdentityInfoCache.Default, SERVICE_PATH, baseAddress, credentials, useCompression)
        {
        }

        /// <summary>
        /// Caller-supplied cache, with the same empty-cache rule as the parameterless constructor.
        /// Count 0 passes null as the address; otherwise DefaultKey is passed.
        /// </summary>
        public InternalTranslationMemoryAdministration2014Client(IdentityInfoCache identityCache)
            : base(identityCache, SERVICE_PATH, identityCache.Count > 0 ? identityCache.DefaultKey : null)
        {
        }

        /// <summary>
        /// Caller-supplied cache and explicit base address, with no credentials argument.
        /// </summary>
        public InternalTranslationMemoryAdministration2014Client(IdentityInfoCache identityCache, string baseAddress)
            : base(identityCache, SERVICE_PATH, baseAddress)
        {
        }

        /// <summary>
        /// Caller-supplied cache, address and credentials, and no compression argument.
        /// </summary>
        public InternalTranslationMemoryAdministration2014Client(IdentityInfoCache identityCache, string baseAddress, UserCredentials credentials)
            : base(identityCache, SERVICE_PATH, baseAddress, credentials)
        {
        }

        /// <summary>
        /// Fullest form: every setting the base class takes in this family is supplied by the
        /// caller.
        /// </summary>
        public InternalTranslationMemoryAdministration2014Client(IdentityInfoCache identityCache, string baseAddress,
            UserCredentials credentials, bool useCompression)
            : base(identityCache, SERVICE_PATH, baseAddress, credentials, useCompression)
        {
        }

        #region DatabaseServerEntity methods

        /// <summary>
        /// Creates the database server entity and container.
        /// </summary>
        /// <param name="databaseServer">The database server entity.</param>
        /// <param name="resourceGroupPath">The resource group path.</param>
        /// <returns></returns>
        public DatabaseServerEntity CreateDatabaseServer(DatabaseServerEntity databaseServer, string resourceGroupPath)
        {
            // Declared before the try so the finally block can pass it to CleanupChannel. If
            // GetProxy itself throws, it is still null there, and cleanup then receives null.
            ITranslationMemoryAdministration2014 proxy = null;
            // Stays false when the call succeeds. Only a catch block changes it, from
            // ProcessException's result, and the finally block passes it to CleanupChannel.
            bool abort = false;
            try
            {
                // GetProxy is called at the start of every operation in this class, and each
                // operation hands the result to CleanupChannel when it ends. No proxy reference is
                // kept in a field here beyond one call.
                proxy = GetProxy();
                // Both arguments are forwarded without local checks. Null or invalid values are
                // left to the service, whose faults come back through the catch blocks below.
                return proxy.CreateDatabaseServer(databaseServer, resourceGroupPath);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                // Faults carrying a FaultDescription detail become a LanguagePlatformException
                // through the overload defined near the end of this class. This clause must come
                // before the plain FaultException clause: FaultException<T> derives from
                // FaultException, and C# rejects a general catch placed before a more specific
                // one.
                Exception ex = ProcessServiceException(faultEx);
                // ProcessException sees the converted exception, not the raw fault. Its boolean
                // result becomes the abort flag read in the finally block.
                abort = ProcessException(ex);
                // Throws the converted exception, so callers see the client exception type. Its
                // stack trace starts here, not at the proxy call.
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                // Faults whose detail is a ServiceError go to a different ProcessServiceException
                // overload, not declared in this class. The static type of faultEx chooses it.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Any other fault, including one whose detail type matches neither clause above,
                // is converted by the overload that takes a plain FaultException.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Failures that are not faults, including an exception thrown by GetProxy, are not
                // converted. ProcessException still decides the abort flag for them.
                abort = ProcessException(ex);
                // A bare throw keeps the original exception object and its stack trace, unlike the
                // throw ex statements above.
                throw;
            }
            finally
            {
                // Runs after success and after every catch. The as-cast yields null when proxy is
                // null or does not implement ICommunicationObject, and in either case
                // CleanupChannel receives null.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a list of all database servers.
        /// </summary>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Database server entities</returns>
        public DatabaseServerEntity[] GetDatabaseServers(string[] relationships)
        {
            // Lists servers using the same per-call proxy, abort flag and cleanup steps as
            // CreateDatabaseServer.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // relationships reaches the service untouched. The client neither checks its
                // entries nor replaces null with an empty array, so callers get whatever the
                // service does in those cases.
                return proxy.GetDatabaseServers(relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                // The exception built from the ServiceError fault, not the fault itself, reaches
                // both ProcessException and the caller.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup still runs after the return statement has produced the array, because
                // finally executes before control leaves the method.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a database server entity based on its id.
        /// </summary>
        /// <param name="databaseServerId">Id of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Database server entity</returns>
        public DatabaseServerEntity GetDatabaseServerById(Identity databaseServerId, string[] relationships)
        {
            // Both locals belong to this call only, so two calls on the same client instance never
            // share this proxy variable or abort flag.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Lookup by Identity. GetDatabaseServerByUniqueId and GetDatabaseServerByPath
                // reach the same kind of entity by Guid and by resource group path, using the same
                // call pattern.
                return proxy.GetDatabaseServerById(databaseServerId, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Any exception that is not a fault, including one raised while preparing the call
                // inside the try, goes through ProcessException and is rethrown as is.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a database server entity based on its guid.
        /// </summary>
        /// <param name="databaseServerId">Guid of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Database server entity</returns>
        public DatabaseServerEntity GetDatabaseServerByUniqueId(Guid databaseServerId, string[] relationships)
        {
            // Same proxy lifetime and abort handling as the Identity lookup above; only the key
            // type differs.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The Guid is forwarded with no check on the client side. The relationships array
                // travels with it unchanged.
                return proxy.GetDatabaseServerByUniqueId(databaseServerId, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // A fault of any other detail type is passed through the plain-fault overload
                // before being thrown, so its caller-facing type comes from that overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released here whether the entity came back or an exception is on
                // its way out.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a database server entity identified by its resource group path.
        /// </summary>
        /// <param name="path">Resource group path of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Database server entity</returns>
        public DatabaseServerEntity GetDatabaseServerByPath(string path, string[] relationships)
        {
            // Path-based lookup, handled with the same per-call proxy and abort flag.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // path is sent exactly as written; the client does no trimming, case change or
                // separator normalisation.
                return proxy.GetDatabaseServerByPath(path, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                // A FaultDescription fault from the path lookup becomes LanguagePlatformException
                // before ProcessException sees it.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // CleanupChannel gets the abort flag as the catch blocks left it: false on
                // success, ProcessException's answer on failure.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Updates an existing database server.
        /// </summary>
        /// <param name="databaseServer">The database server entity.</param>
        /// <returns></returns>
        public DatabaseServerEntity UpdateDatabaseServer(DatabaseServerEntity databaseServer)
        {
            // Update follows the same proxy, conversion and cleanup sequence as the other database
            // server calls.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The whole entity is sent, and the service's entity is returned. This method
                // copies nothing back into databaseServer, so callers should keep the returned
                // object.
                return proxy.UpdateDatabaseServer(databaseServer);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults of other detail types are converted by the plain-fault overload, and the
                // converted exception is what ProcessException and the caller see.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Released in the finally block so a failed update does not leave this method
                // holding the proxy.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Deletes the specified database server entity from the system.
        /// </summary>
        /// <param name="databaseServer">The database server entity (identified by Id).</param>
        /// <param name="deleteContainers">If <c>true</c>, deletes all container entities using this Server entity and deletes their containers.</param>
        public void DeleteDatabaseServer(Identity databaseServer, bool deleteContainers)
        {
            // Same pattern, but there is no value to return.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // deleteContainers is forwarded unchanged. Success is signalled only by the
                // absence of an exception.
                proxy.DeleteDatabaseServer(databaseServer, deleteContainers);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Because the method returns nothing, an exception escaping here is the caller's
                // only failure signal.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup happens after the delete call whether it returned normally or threw.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        #endregion

        #region ContainerEntity methods

        /// <summary>
        /// Creates the container entity and container.
        /// </summary>
        /// <param name="container">The container entity.</param>
        /// <param name="resourceGroupPath">The resource group path.</param>
        /// <returns>Container entity</returns>
        public ContainerEntity CreateContainer(ContainerEntity container, string resourceGroupPath)
        {
            // Container creation uses the same per-call proxy and abort flag as the database
            // server methods.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The container entity and resource group path go to the service as given. The
                // entity the service returns is passed back, not the argument.
                return proxy.CreateContainer(container, resourceGroupPath);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                // FaultDescription faults raised while creating the container become
                // LanguagePlatformException.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is handed to CleanupChannel after creation, successful or not.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a collection of container entities on a database server.
        /// </summary>
        /// <param name="databaseServerId">Id of database server entity</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Collection of container entities</returns>
        public ContainerEntity[] GetContainersByDatabaseServerId(Identity databaseServerId, string[] relationships)
        {
            // Lists containers for one database server, with the usual proxy and abort handling.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The server's Identity and the relationships array are forwarded unchanged; the
                // reply array is returned as received.
                return proxy.GetContainersByDatabaseServerId(databaseServerId, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types go through the plain-fault overload before ProcessException.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Runs on every path out of the method, including the return of the array.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a collection of all container entities.
        /// </summary>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Collection of container entities</returns>
        public ContainerEntity[] GetContainers(string[] relationships)
        {
            // Unfiltered container listing with the same call pattern.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // relationships is the only argument. No paging or filtering is applied on the
                // client side.
                return proxy.GetContainers(relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Exceptions that are not faults keep their type and stack trace, after
                // ProcessException has set the abort flag.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup is unconditional, so every GetProxy here is matched by one
                // CleanupChannel call, even when the call failed.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns an container entity based on its id.
        /// </summary>
        /// <param name="containerId">Id of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Container entity</returns>
        public ContainerEntity GetContainerById(Identity containerId, string[] relationships)
        {
            // Lookup by Identity, following the same sequence as GetDatabaseServerById.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Identity and relationships are passed through; the service decides what an
                // unknown id produces.
                return proxy.GetContainerById(containerId, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // A fault of unrecognised detail type is still converted, by the plain-fault
                // overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the lookup, on success and failure alike.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }       
        }

        /// <summary>
        /// Returns an container entity based on its unique id.
        /// </summary>
        /// <param name="containerId">Unique id of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Container entity</returns>
        public ContainerEntity GetContainerByUniqueId(Guid containerId, string[] relationships)
        {
            // Lookup by Guid, with the same per-call locals as the other lookups.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The Guid is sent without a local check, together with the relationships array.
                return proxy.GetContainerByUniqueId(containerId, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types are converted by the plain-fault overload and thrown as that
                // result.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup always receives the proxy variable, which is null if GetProxy failed.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }        
        }

        /// <summary>
        /// Returns a container entity based on its resource group path.
        /// </summary>
        /// <param name="path">Resource group path of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Container entity</returns>
        public ContainerEntity GetContainerByPath(string path, string[] relationships)
        {
            // Lookup by resource group path, mirroring GetDatabaseServerByPath.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // path is forwarded exactly as written, with the relationships array.
                return proxy.GetContainerByPath(path, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                // A FaultDescription fault from this lookup reaches the caller as
                // LanguagePlatformException.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The finally block ties the proxy's release to every exit from the method.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }        
        }      

        /// <summary>
        /// Updates an existing container.
        /// </summary>
        /// <param name="container">The container entity.</param>
        /// <returns>Container entity</returns>
        public ContainerEntity UpdateContainer(ContainerEntity container)
        {
            // Container update with the shared proxy and cleanup pattern.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Sends the whole container entity and returns the service's version. Nothing is
                // written back into container.
                return proxy.UpdateContainer(container);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with any other detail go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup follows the update whether or not it succeeded.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Deletes the specified container entity from the system.
        /// </summary>
        /// <param name="id">Id of container.</param>
        /// <param name="deleteContainerDatabase">Indicates if container database shall be deleted or not.</param>
        public void DeleteContainer(Identity id, bool deleteContainerDatabase)
        {
            // Container deletion, with no result value.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // deleteContainerDatabase is forwarded as given. A normal return is the only sign
                // of success.
                proxy.DeleteContainer(id, deleteContainerDatabase);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Any exception that is not a fault is rethrown unchanged once ProcessException
                // has set the abort flag.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released even when the delete throws.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        #endregion

        #region Translation Memories methods

        /// <summary>
        /// Gets the Query filters allowed on TranslationMemories.
        /// </summary>
        /// <returns>All identifiers set to true</returns>
        public TranslationMemoryEntityQueryFilters GetTranslationMemoriesQueryFilters()
        {
            // Takes no arguments; it asks the service which query filters translation memory
            // queries accept.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Returns the service's filter description as received; this client does not cache
                // it, so each call is a new request.
                return proxy.GetTranslationMemoriesQueryFilters();
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with other detail types are converted by the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup runs after the filter request, on every path.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Queries Translation Memories.
        /// </summary>
        /// <param name="query">The query</param>
        /// <returns>Collection of translation memories</returns>
        public PagedTranslationMemoryEntities GetTranslationMemoriesByQuery(TranslationMemoryEntityQuery query)
        {
            // Query-based listing with the same proxy and abort handling.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The query object is sent unchanged. The paged result comes back as the service
                // built it, with no client-side paging.
                return proxy.GetTranslationMemoriesByQuery(query); 
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // A fault of any other detail type is converted before ProcessException and the
                // caller see it.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released once the page has been returned or an exception has
                // escaped.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a collection of all translation memories.
        /// </summary>
        /// <param name="relationships">Additional relationships to include in this entity. This method should always be called with the relationships</param>
        /// <param name="includeLanguageResourceData">Determine if language resource data should be included in this entity.</param>
        /// <param name="includeScheduledOperations">Determine if scheduled operations should be included in this entity.</param>
        /// <returns></returns>
        public TranslationMemoryEntity[] GetTranslationMemories(string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            // Lists every translation memory, using the usual per-call proxy.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The two bool flags travel in the order includeLanguageResourceData, then
                // includeScheduledOperations. Both are bool, so swapped arguments would still
                // compile and silently request different data.
                return proxy.GetTranslationMemories(relationships, includeLanguageResourceData, includeScheduledOperations);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types are converted by the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup is unconditional, matching the GetProxy call above.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a collection of all translation memories by template id.
        /// </summary>
        /// <param name="fieldGroupTemplateId">Field group template id.</param>
        /// <param name="relationships">Additional relationships to include in this entity. This method should always be called with the relationships</param>
        /// <param name="includeLanguageResourceData">Determine if language resource data should be included in this entity.</param>
        /// <param name="includeScheduledOperations">Determine if scheduled operations should be included in this entity.</param>
        /// <returns></returns>
        public TranslationMemoryEntity[] GetTranslationMemoriesByFieldGroupTemplateId(Identity fieldGroupTemplateId, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            // Listing filtered by field group template, with the same call sequence.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The template Identity is forwarded with the relationships array and the two bool
                // flags, in the same order as GetTranslationMemories.
                return proxy.GetTranslationMemoriesByFieldGroupTemplateId(fieldGroupTemplateId, relationships, includeLanguageResourceData, includeScheduledOperations);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with unrecognised details are converted, never thrown raw by this clause.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Releases the proxy after the filtered listing.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a collection of all translation memories by template id.
        /// </summary>
        /// <param name="languageResourceTemplateId">Language resource template id.</param>
        /// <param name="relationships">Additional relationships to include in this entity. This method should always be called with the relationships</param>
        /// <param name="includeLanguageResourceData">Determine if language resource data should be included in this entity.</param>
        /// <param name="includeScheduledOperations">Determine if scheduled operations should be included in this entity.</param>
        /// <returns></returns>
        public TranslationMemoryEntity[] GetTranslationMemoriesByLanguageResourceTemplateId(Identity languageResourceTemplateId, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            // Listing filtered by language resource template, with the same sequence as the field
            // group variant.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Only the first argument differs from the field group variant; relationships and
                // both flags are passed the same way.
                return proxy.GetTranslationMemoriesByLanguageResourceTemplateId(languageResourceTemplateId, relationships, includeLanguageResourceData, includeScheduledOperations);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the listing, on every exit path.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a translation memory based on its id.
        /// </summary>
        /// <param name="id">Identity of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity. This method should always be called with the relationships</param>
        /// <param name="includeLanguageResourceData">Determine if language resource data should be included in this entity.</param>
        /// <param name="includeScheduledOperations">Determine if scheduled operations should be included in this entity.</param>
        /// <returns></returns>
        public TranslationMemoryEntity GetTranslationMemoryById(Identity id, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            // Single translation memory by Identity.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The id, relationships and both include flags go straight through; the entity the
                // service returns is handed back.
                return proxy.GetTranslationMemoryById(id, relationships, includeLanguageResourceData, includeScheduledOperations); 
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with other details are converted before being thrown.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a translation memory based on its Id.
        /// </summary>
        /// <param name="uniqueId">Unique Id of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity. This method should always be called with the relationships</param>
        /// <param name="includeLanguageResourceData">Determine if language resource data should be included in this entity.</param>
        /// <param name="includeScheduledOperations">Determine if scheduled operations should be included in this entity.</param>
        /// <returns></returns>
        public TranslationMemoryEntity GetTranslationMemoryByUniqueId(Guid uniqueId, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            // Single translation memory by Guid, same shape as the Identity lookup.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The Guid is forwarded without a local check, followed by relationships and the
                // two flags.
                return proxy.GetTranslationMemoryByUniqueId(uniqueId, relationships, includeLanguageResourceData, includeScheduledOperations);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // A fault whose detail fits neither typed clause is converted by the plain-fault
                // overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup runs whether the entity was returned or not.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a translation memory based on its resource group path.
        /// </summary>
        /// <param name="path">Resource group path of the translation memory entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity. This method should always be called with the relationships</param>
        /// <param name="includeLanguageResourceData">Determine if language resource data should be included in this entity.</param>
        /// <param name="includeScheduledOperations">Determine if scheduled operations should be included in this entity.</param>
        /// <returns></returns>
        public TranslationMemoryEntity GetTranslationMemoryByPath(string path, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            // Single translation memory by resource group path.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // path is sent exactly as written, with relationships and the two include flags in
                // the usual order.
                return proxy.GetTranslationMemoryByPath(path, relationships, includeLanguageResourceData, includeScheduledOperations);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                // A FaultDescription fault from this lookup surfaces as LanguagePlatformException.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the path lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Creates the Translation Memory in the System.
        /// </summary>
        /// <param name="translationMemoryEntity">The translation memory to create.</param>
        /// <param name="resourceGroupPath">The resource group path.</param>
        /// <returns></returns>
        public TranslationMemoryEntity CreateTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string resourceGroupPath)
        {
            // Creation goes through the same proxy, conversion and cleanup steps.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The entity and resource group path are forwarded unchanged. The returned entity
                // is the service's result, separate from the argument.
                return proxy.CreateTranslationMemory(translationMemoryEntity, resourceGroupPath); 
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types are converted by the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup follows creation on every path.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Update a Translation Memory in the System.
        /// </summary>
        /// <param name="translationMemoryEntity">The translation memory to update.</param>
        /// <returns></returns>
        public TranslationMemoryEntity UpdateTranslationMemory(TranslationMemoryEntity translationMemoryEntity)
        {
            // Update of a translation memory with the shared call pattern.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The whole entity is sent. The returned entity is not copied back into
                // translationMemoryEntity, so callers should use the return value.
                return proxy.UpdateTranslationMemory(translationMemoryEntity);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with other details go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the update.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Delete the Translation Memory specified by the id.
        /// </summary>
        /// <param name="id">Translation Memory Id</param>
        public void DeleteTranslationMemory(Identity id)
        {
            // Deletion by Identity, with no return value.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Only the id is sent. Any failure reaches the caller solely as an exception.
                proxy.DeleteTranslationMemory(id);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Exceptions that are not faults are rethrown with their original stack trace.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup runs even when the delete fails.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns language direction entity of a given language direction id.
        /// </summary>
        /// <param name="languageDirectionId">language direction id</param>
        /// <param name="relationships">Additional relationships. This method should always be called with the relationships</param>
        /// <returns></returns>
        public LanguageDirectionEntity GetLanguageDirectionById(LanguageDirectionIdentity languageDirectionId, string[] relationships)
        {
            // Unlike the translation-unit operations further down, this lookup leaves the
            // channel's timeout unchanged.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The service operation takes the plain Identity, so it is read out of the
                // LanguageDirectionIdentity wrapper here, inside the try.
                return proxy.GetLanguageDirectionById(languageDirectionId.Identity, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // A fault of another detail type is converted before ProcessException runs.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the language direction lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }            
        }

        /// <summary>
        /// Returns all language directions in a given translation memory.
        /// </summary>
        /// <param name="id">id of the translation memory</param>
        /// <param name="relationships">Additional relationships. This method should always be called with the relationships</param>
        /// <returns></returns>
        public LanguageDirectionEntity[] GetLanguageDirectionsByTranslationMemoryId(Identity id, string[] relationships)
        {
            // Lists the language directions of one translation memory, with no timeout change.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // This one takes a plain Identity for the translation memory, not a
                // LanguageDirectionIdentity, so no unwrapping is needed.
                return proxy.GetLanguageDirectionsByTranslationMemoryId(id, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types are converted by the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup runs on every exit.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns all translation memories available in a container entity.
        /// </summary>
        /// <param name="id">Unique Id</param>
        /// <param name="relationships">Additional relationships. This method should always be called with the relationships</param>
        /// <param name="includeLanguageResourceData">Determine if language resource data should be included in this entity.</param>
        /// <param name="includeScheduledOperations">Determine if scheduled operations should be included in this entity.</param>
        /// <returns></returns>
        public TranslationMemoryEntity[] GetTranslationMemoryByContainerId(Identity id, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            // Lists translation memories in one container. The method name is singular, but it
            // returns an array.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Container Identity, relationships and the two include flags are forwarded in the
                // same order as the other listings.
                return proxy.GetTranslationMemoryByContainerId(id, relationships, includeLanguageResourceData, includeScheduledOperations);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with unrecognised details are converted before being thrown.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the listing.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }
                
        /// <summary>
        /// Returns a collection of all translation memory names in a container, disregarding user access rights.
        /// </summary>
        /// <param name="id">Container Id</param>
        /// <returns>Collection of strings</returns>
        public string[] GetTranslationMemoryNamesByContainerId(Identity id)
        {
            // Names only, for one container, with the usual call sequence.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Returns the service's string array as received. The client does not sort it or
                // remove duplicates.
                return proxy.GetTranslationMemoryNamesByContainerId(id);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup follows the name listing on every path.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Delete all translation units in a language direction.
        /// </summary>
        /// <param name="languageDirectionId">Language direction id</param>
        /// <returns></returns>
        public int DeleteAllTranslationUnits(LanguageDirectionIdentity languageDirectionId)
        {
            // From here through ApplyFieldsToTranslationUnits, each translation-unit and search
            // operation extends the operation timeout on its proxy before calling.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The proxy is cast to IClientChannel only to set a timeout. If the cast yields
                // null, the call still goes ahead with whatever timeout the channel already has.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Raises this proxy's limit to ten minutes, 600 seconds, after GetProxy and
                    // before the call. If a call runs longer, the resulting exception is not a
                    // fault and goes through the general catch clause.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // Returns the service's count as an int, taken from the call on the unwrapped
                // language direction Identity.
                return proxy.DeleteAllTranslationUnits(languageDirectionId.Identity);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Timeout and communication exceptions land here: they go through ProcessException
                // and are rethrown unchanged.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup gets the proxy whose timeout was changed, so the longer limit does not
                // outlive this method's use of it.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Delete a specified translation unit.
        /// </summary>
        /// <param name="languageDirectionId">Language direction id</param>
        /// <param name="tuId">Persistent object token of the translation unit in storage</param>
        /// <returns></returns>
        public bool DeleteTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
        {
            // Single-unit delete, with the ten-minute timeout set first.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // IClientChannel is the channel view of the same proxy object; the setting affects
                // the call made on proxy below.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Same 600-second limit as the other translation-unit operations.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // The language direction is unwrapped and tuId is sent as given. The bool comes
                // straight from the service.
                return proxy.DeleteTranslationUnit(languageDirectionId.Identity, tuId);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the delete, on every path.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Delete zero to many translation units, identified by persistent object tokens.
        /// </summary>
        /// <param name="languageDirectionId">Language direction id</param>
        /// <param name="tuIds">Array of persistent object tokens of translation units to delete in the storage</param>
        /// <returns></returns>
        public int DeleteTranslationUnits(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken[] tuIds)
        {
            // Multi-unit delete with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // If proxy is not an IClientChannel, the timeout step is skipped silently and the
                // delete still runs.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes applies to this call only.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // tuIds is forwarded unchanged. The client does not remove duplicates or reject an
                // empty array; the returned int is the service's figure.
                return proxy.DeleteTranslationUnits(languageDirectionId.Identity, tuIds);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the multi-unit delete.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Delete iterated translation units iterating over results on the next refinement.
        /// </summary>
        /// <param name="languageDirectionId">Language direction id</param>
        /// <param name="iterator">The iterator that will hold the result and will iterate over the results on the next refinement.</param>
        /// <returns>Number of translation units deleted</returns>
        public int DeleteTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
        {
            // Iterator-driven delete with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The cast and null check keep the method working with proxies that are not
                // channels.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for this one call.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // iterator is passed by ref, so the iterator value the service sends back replaces
                // the caller's variable. The caller can pass that updated iterator into the next
                // call.
                return proxy.DeleteTranslationUnitsWithIterator(languageDirectionId.Identity, ref iterator);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Exceptions that are not faults, such as a timeout, are rethrown as is after the
                // abort flag is set.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the iterator call.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Edits the translation units.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="editScript">The edit script.</param>
        /// <param name="updateMode">The update mode.</param>
        /// <param name="tuIds">The tu ids.</param>
        /// <returns></returns>
        public int EditTranslationUnits(LanguageDirectionIdentity languageDirectionId, EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] tuIds)
        {
            // Edit by explicit unit list, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast as the other translation-unit operations; a null result just
                // skips the timeout change.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten-minute limit for the edit call.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // The edit script, update mode and tuIds are forwarded in that order after the
                // unwrapped direction. The int result is the service's.
                return proxy.EditTranslationUnits(languageDirectionId.Identity, editScript, updateMode, tuIds);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup runs whether or not the edit succeeded.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Edits the translation units with iterator.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="editScript">The edit script.</param>
        /// <param name="updateMode">The update mode.</param>
        /// <param name="iterator">The iterator</param>
        /// <returns></returns>
        public int EditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator)
        {
            // Edit over iterator results, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The channel cast is only for the timeout; the call itself goes through proxy.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for this call.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // Same arguments as EditTranslationUnits, but with iterator selecting the units
                // instead of tuIds. The ref iterator gets the value the service returns.
                return proxy.EditTranslationUnitsWithIterator(languageDirectionId.Identity, editScript, updateMode, ref iterator);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the iterator edit.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Filters the repeated translations in an incrementally iterated translation memory result.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="iter">The iter.</param>        
        /// <returns></returns>
        public TranslationUnit[] GetDuplicateTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref DuplicateIterator iter)
        {
            // Duplicate search over iterated results, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The timeout is set on the channel view of the proxy when one is available.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes for the duplicate scan.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // iter is a DuplicateIterator, not a RegularIterator, and is passed by ref. The
                // caller's variable receives the service's updated iterator alongside the returned
                // units.
                return proxy.GetDuplicateTranslationUnits(languageDirectionId.Identity, ref iter);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup follows the duplicate scan on every path.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Retrieves a specified translation unit.
        /// </summary>
        /// <param name="languageDirectionId">Language direction id</param>
        /// <param name="tuId">Persistent object token of the translation unit in storage</param>
        /// <returns></returns>
        public TranslationUnit GetTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
        {
            // Single translation unit retrieval. It also sets the ten-minute timeout, even though
            // it reads only one unit.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast as the other translation-unit calls.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600-second limit for this read.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // Returns the unit for tuId from the unwrapped direction, as the service delivers
                // it.
                return proxy.GetTranslationUnit(languageDirectionId.Identity, tuId);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the read.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Retrieves a collection of translation units from the storage.
        /// </summary>
        /// <param name="languageDirectionId"></param>
        /// <param name="iter"></param>
        /// <returns></returns>
        public TranslationUnit[] GetTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iter)
        {
            // Batch retrieval driven by a RegularIterator.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The channel cast is needed only to reach OperationTimeout.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes for the batch read.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // The ref iter is overwritten with the iterator the service returns, which the
                // caller passes back to fetch the following batch.
                return proxy.GetTranslationUnits(languageDirectionId.Identity, ref iter);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after each batch.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Gets the total number of translation units in the given language direction.
        /// </summary>
        /// <param name="languageDirectionId">The language direction identifier.</param>
        /// <returns></returns>
        public int GetTuCount(LanguageDirectionIdentity languageDirectionId)
        {
            // Unit count for one language direction, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // If the proxy is not a channel, the count is requested with the channel's current
                // timeout.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for the count call.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // The int comes straight from the service for the unwrapped direction Identity.
                return proxy.GetTuCount(languageDirectionId.Identity);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the count.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns potential changes when applying an edit script to multiple translation units.
        /// </summary>
        /// <remarks>Does not actually change these translation units.</remarks>
        /// <param name="languageDirectionId">Language direction containing said translation units.</param>
        /// <param name="editScript">Edit script specifying changes to the translation units.</param>
        /// <param name="iterator">Iterator identifying which translation units to edit.</param>
        /// <returns></returns>
        public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript, ref RegularIterator iterator)
        {
            // Preview of an edit over iterator results, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast pattern.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes for the preview.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // Takes the same script and iterator as EditTranslationUnitsWithIterator but no
                // update mode. It returns the units as the service would change them, and iterator
                // is updated by ref.
                return proxy.PreviewEditTranslationUnitsWithIterator(languageDirectionId.Identity, editScript, ref iterator);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the preview.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Reindexes the translation units.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="iterator">The iterator.</param>
        /// <returns></returns>
        public bool ReindexTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
        {
            // Reindexing of iterated units, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The timeout is set only when the proxy exposes IClientChannel.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for the reindex call.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // The bool result and the updated ref iterator both come from the service.
                return proxy.ReindexTranslationUnits(languageDirectionId.Identity, ref iterator);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after reindexing.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Updates the given translation units.
        /// Note: No special precautions (such as file locking)
        /// are taken to preserve atomicity of set of tranlsation units.</summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="tus">Translation units to update.</param>
        /// <param name="mask">Flags indicating which of the translation units to save, false indicates that the item should be skipped.</param>
        /// <returns></returns>
        public ImportResult[] UpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, bool[] mask)
        {
            // Masked update, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast as the other unit operations.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes for the masked update.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // tus and mask are forwarded side by side. The client does not check that the two
                // arrays are the same length; each ImportResult returned is the service's.
                return proxy.UpdateTranslationUnitsMasked(languageDirectionId.Identity, tus, mask);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the masked update.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Adds or updates the given translation units.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="tus">Translation units to add.</param>
        /// <param name="previousTranslationHashes">Translation Unit Hashes of the target translation prior to modification (or NULL for additions)</param>
        /// <param name="settings">Processing instructions for adding.</param>
        /// <returns></returns>
        public ImportResult[] AddOrUpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings)
        {
            // Add-or-update, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The channel cast only serves the timeout.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for this call.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // previousTranslationHashes is forwarded unchanged next to tus. The client does
                // not compare their lengths or fill in missing entries.
                return proxy.AddOrUpdateTranslationUnits(languageDirectionId.Identity, tus, previousTranslationHashes, settings);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the add-or-update.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Adds or updates the given translation units, depending on settings and translation unit masking.
        /// </summary>
        /// <remarks>Masking in the context of tmadmin means that true marks a translation unit as to be processed according to its settings.
        /// A value of false means that the translation unit should be skipped as if it didn't exist.</remarks>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="tus">Translation units to add.</param>
        /// <param name="previousTranslationHashes">Translation Unit Hashes of the target translation prior to modification (or NULL for additions)</param>
        /// <param name="settings">Processing instructions for adding.</param>
        /// <param name="mask">Flags indicating which of the translation units to save, false indicates that the item should be skipped.</param>
        /// <returns></returns>
        public ImportResult[] AddOrUpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
        {
            // Masked add-or-update, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast as the unmasked variant.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten-minute limit.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // Argument order is tus, hashes, settings, then mask. The two int and bool arrays
                // sit in fixed positions the service relies on.
                return proxy.AddOrUpdateTranslationUnitsMasked(languageDirectionId.Identity, tus, previousTranslationHashes, settings, mask);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the masked add-or-update.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Adds the translation unit.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="tu">The translation unit.</param>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public ImportResult AddTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu, ImportSettings settings)
        {
            // Single-unit add, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The timeout is applied through the channel view when the proxy has one.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for the add.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // Returns the single ImportResult the service produces for tu under the given
                // settings.
                return proxy.AddTranslationUnit(languageDirectionId.Identity, tu, settings);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the add.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Adds the translation units.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="tus">The translation unit.</param>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public ImportResult[] AddTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings)
        {
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast as the other unit operations.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes for the batch add.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // tus and settings are forwarded unchanged; one settings object applies to the
                // whole batch in this call.
                return proxy.AddTranslationUnits(languageDirectionId.Identity, tus, settings);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the batch add.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Add translation units, depending on settings and translation unit masking.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="tus">The tus.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="mask">Flags indicating which of the translation units to save, false indicates that the item should be skipped.</param>
        /// <returns></returns>
        public ImportResult[] AddTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings, bool[] mask)
        {
            // Masked batch add, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The channel cast is only for OperationTimeout.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for this call.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // mask comes after settings here, unlike UpdateTranslationUnitsMasked, where there
                // is no settings argument. It is forwarded unchanged.
                return proxy.AddTranslationUnitsMasked(languageDirectionId.Identity, tus, settings, mask);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the masked add.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Searches the segment.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="segment">The segment.</param>
        /// <returns></returns>
        public SearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Core.Segment segment)
        {
            // Runs before the try and before GetProxy. An exception from it bypasses
            // ProcessException and CleanupChannel, and no proxy has been taken yet.
            RemoveUnsupportedSettings(settings);

            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Search calls set the same ten-minute timeout as the unit operations.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for the segment search.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // The settings sent here have already been adjusted by RemoveUnsupportedSettings.
                // The segment is forwarded as given.
                return proxy.SearchSegment(languageDirectionId.Identity, settings, segment);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // A search timeout arrives here as a non-fault exception and is rethrown
                // unchanged.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the search.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Remove parameters from settings which are not supported by this server version
        /// </summary>
        /// <param name="settings">settings</param>
        private static void RemoveUnsupportedSettings(SearchSettings settings)
        {
            //ntm cannot work with ntm lookup on tm2014 so silently remove it
            if (settings.MachineTranslationLookup == MachineTranslationLookupMode.NTM)
            {
                // Only NTM is rewritten, to None; every other MachineTranslationLookup value is
                // left alone. The settings object itself is changed, so a caller that reuses it
                // will afterwards read None where it had set NTM.
                settings.MachineTranslationLookup = MachineTranslationLookupMode.None;
            }
        }

        /// <summary>
        /// Searches the segments.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="segments">The segments.</param>
        /// <returns></returns>
        public SearchResults[] SearchSegments(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
            Core.Segment[] segments)
        {
            // Adjusts settings before any proxy is taken, as in SearchSegment.
            RemoveUnsupportedSettings(settings);

            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast as the single-segment search.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes for the whole batch of segments.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // All segments share one settings object; the results array is returned as the
                // service built it.
                return proxy.SearchSegments(languageDirectionId.Identity, settings, segments);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the batch search.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Performs a search for the given segments in a given language direction, with respect to the masking settings.
        /// </summary>
        /// <param name="languageDirectionId">Language direction to search.</param>
        /// <param name="settings">Settings</param>
        /// <param name="segments">Set of segments to lookup.</param>
        /// <param name="mask">Flags indicating which of the segments to lookup, false indicates that no query should be made.</param>
        /// <returns></returns>
        public SearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Core.Segment[] segments, bool[] mask)
        {
            // Same settings adjustment, done first.
            RemoveUnsupportedSettings(settings);

            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The channel cast serves the timeout only.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for the masked search.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // mask is forwarded beside segments without a local length check.
                return proxy.SearchSegmentsMasked(languageDirectionId.Identity, settings, segments, mask);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the masked search.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Searches the text.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="segment">The segment.</param>
        /// <returns></returns>
        public SearchResults SearchText(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
            string segment)
        {
            // Settings are adjusted before the proxy is fetched.
            RemoveUnsupportedSettings(settings);

            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast as the other searches.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes for the text search.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // Sends a plain string rather than a Core.Segment; the parameter is still named
                // segment.
                return proxy.SearchText(languageDirectionId.Identity, settings, segment);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the text search.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Performs a lookup for the given translation unit.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="tu">The tu.</param>
        /// <returns></returns>
        public SearchResults SearchTranslationUnit(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
            TranslationUnit tu)
        {
            // Settings adjustment comes first, outside the try.
            RemoveUnsupportedSettings(settings);

            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The channel cast is used only for the timeout.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for the unit lookup.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // The whole translation unit is sent as the query, along with the adjusted
                // settings.
                return proxy.SearchTranslationUnit(languageDirectionId.Identity, settings, tu);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Performs a lookup for the given translation units.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="tus">The tus.</param>
        /// <returns></returns>
        public SearchResults[] SearchTranslationUnits(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
            TranslationUnit[] tus)
        {
            // Settings are adjusted before the proxy is fetched.
            RemoveUnsupportedSettings(settings);

            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast pattern.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes for the batch lookup.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // tus are sent as one batch, sharing the adjusted settings.
                return proxy.SearchTranslationUnits(languageDirectionId.Identity, settings, tus);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the batch lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Performs a lookup for the translation units, with respect to the masking settings.
        /// </summary>
        /// <param name="languageDirectionId">Language direction for the lookups.</param>
        /// <param name="settings">Settings used for the lookups.</param>
        /// <param name="tus">Translation units for which to perform the lookup.</param>
        /// <param name="mask">Flags indicating which of the translation units to lookup, false indicates that no query should be made.</param>
        /// <returns></returns>
        public SearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit[] tus, bool[] mask)
        {
            // The settings adjustment runs before the try, as in every search method.
            RemoveUnsupportedSettings(settings);

            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The channel cast is only for OperationTimeout.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for the masked lookup.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // tus and mask are forwarded in that order with no local length comparison.
                return proxy.SearchTranslationUnitsMasked(languageDirectionId.Identity, settings, tus, mask);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the masked lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Updates the translation unit.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="tu">The tu.</param>
        /// <returns></returns>
        public ImportResult UpdateTranslationUnit(LanguageDirectionIdentity languageDirectionId,
            TranslationUnit tu)
        {
            // Single-unit update, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast as the other unit operations.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes for the update.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // tu is sent without import settings. The ImportResult returned is the service's.
                return proxy.UpdateTranslationUnit(languageDirectionId.Identity, tu);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the update.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Updates the translation units.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="tus">The tus.</param>
        /// <returns></returns>
        public ImportResult[] UpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId,
            TranslationUnit[] tus)
        {
            // Batch update, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The channel cast serves the timeout only.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for the batch update.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // All of tus is sent with no mask, unlike UpdateTranslationUnitsMasked.
                return proxy.UpdateTranslationUnits(languageDirectionId.Identity, tus);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the batch update.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Applies the fields.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="values">The values.</param>
        /// <param name="overwrite">if set to <c>true</c> [overwrite].</param>
        /// <param name="tuId">The tu id.</param>
        /// <returns></returns>
        public bool ApplyFieldsToTranslationUnit(LanguageDirectionIdentity languageDirectionId,
            FieldValues values, bool overwrite, PersistentObjectToken tuId)
        {
            // Field application to one unit, with the extended timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Same channel cast pattern.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // Ten minutes for this call.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // values, overwrite and tuId are forwarded in that order; the bool comes from the
                // service.
                return proxy.ApplyFieldsToTranslationUnit(languageDirectionId.Identity, values, overwrite, tuId);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after applying the fields.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Applies the fields.
        /// </summary>
        /// <param name="languageDirectionId">The language direction id.</param>
        /// <param name="values">The values.</param>
        /// <param name="overwrite">if set to <c>true</c> [overwrite].</param>
        /// <param name="tuIds">The tu ids.</param>
        /// <returns></returns>
        public int ApplyFieldsToTranslationUnits(LanguageDirectionIdentity languageDirectionId,
            FieldValues values, bool overwrite, PersistentObjectToken[] tuIds)
        {
            // Field application to many units, with the extended timeout; this is the last
            // operation that changes it.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The channel cast is used only for the timeout.
                IClientChannel clientChannel = proxy as IClientChannel;
                if (clientChannel != null)
                {
                    // 600 seconds for the multi-unit call.
                    clientChannel.OperationTimeout =
                        TimeSpan.FromMinutes(10);
                }
                // tuIds is forwarded unchanged. The int result is the service's figure.
                return proxy.ApplyFieldsToTranslationUnits(languageDirectionId.Identity, values, overwrite, tuIds);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the multi-unit field call.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }
        #endregion

        #region Field (element type) methods

        /// <summary>
        /// Returns all field entities belonging to a group.
        /// </summary>
        /// <param name="groupId">The group Id</param>
        /// <returns></returns>
        public FieldEntity[] GetFieldsByGroupId(Guid groupId)
        {
            // Field queries go back to the default channel timeout.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Takes a Guid group id, not an Identity; it is forwarded without a check.
                return proxy.GetFieldsByGroupId(groupId);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types are converted by the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the field query.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns all field entities.
        /// </summary>
        /// <returns></returns>
        public FieldEntity[] GetFields()
        {
            // Lists all fields; there are no arguments to forward.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The array is returned exactly as the service sent it.
                return proxy.GetFields();
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with unrecognised details are converted before being thrown.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the listing.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns all pick list items
        /// </summary>
        /// <returns></returns>
        public PicklistItemEntity[] GetPickListItems()
        {
            // Lists all pick list items with the usual per-call proxy.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The service's array is returned with no client-side filtering.
                return proxy.GetPickListItems();
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the listing.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        #endregion

        #region FieldGroupTemplateEntity methods

        /// <summary>
        /// Creates the field group template entity and container.
        /// </summary>
        /// <param name="fieldGroupTemplate">The field group template entity.</param>
        /// <param name="resourceGroupPath">The resource group path.</param>
        /// <returns>Group template entity</returns>
        public FieldGroupTemplateEntity CreateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate, string resourceGroupPath)
        {
            // Field group template creation uses the same proxy and cleanup steps as the other
            // create methods.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The template entity and resource group path are forwarded unchanged. The
                // returned entity is the service's.
                return proxy.CreateFieldGroupTemplate(fieldGroupTemplate, resourceGroupPath);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types are converted by the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after creation.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a group template entity identified by its resource group path.
        /// </summary>
        /// <param name="path">Resource group path of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Group template entity</returns>
        public FieldGroupTemplateEntity GetFieldGroupTemplateByPath(string path, string[] relationships)
        {
            // Template lookup by resource group path.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // path is sent as written, with relationships.
                return proxy.GetFieldGroupTemplateByPath(path, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                // A FaultDescription fault from the lookup becomes LanguagePlatformException.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns all group template entities.
        /// </summary>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Group template entities</returns>
        public FieldGroupTemplateEntity[] GetFieldGroupTemplates(string[] relationships)
        {
            // Lists all field group templates.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // relationships is the only argument; the reply array is returned unchanged.
                return proxy.GetFieldGroupTemplates(relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with other details go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the listing.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a group template entity identified by its id.
        /// </summary>
        /// <param name="uniqueId">Id of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <returns>Group template entity</returns>
        public FieldGroupTemplateEntity GetFieldGroupTemplateByUniqueId(Guid uniqueId, string[] relationships)
        {
            // Template lookup by Guid.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The Guid and relationships are forwarded without local checks.
                return proxy.GetFieldGroupTemplateByUniqueId(uniqueId, relationships);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types are converted before being thrown.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Updates an existing group template.
        /// </summary>
        /// <param name="fieldGroupTemplate">The group template entity.</param>
        /// <returns>Group template entity</returns>
        public FieldGroupTemplateEntity UpdateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate)
        {
            // Template update with the shared pattern.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The whole template is sent. The service's version is returned, and nothing is
                // copied back into the argument.
                return proxy.UpdateFieldGroupTemplate(fieldGroupTemplate);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with unrecognised details are converted by the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the update.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Deletes an existing group template from the system.
        /// </summary>
        /// <param name="id">The group template (identified by Id).</param>
        public void DeleteFieldGroupTemplate(Identity id)
        {
            // Template deletion, with no result value.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Only the Identity is sent; success is the absence of an exception.
                proxy.DeleteFieldGroupTemplate(id);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Exceptions that are not faults are rethrown with their original stack trace.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the delete.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        #endregion

        #region Language Resource Template methods

        /// <summary>
        /// Deletes an existing language resource template from the system.
        /// </summary>
        /// <param name="id">The language resource template (identified by Id).</param>
        public void DeleteLanguageResourceTemplate(Identity id)
        {
            // Language resource template deletion follows the same pattern as field group template
            // deletion.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Only the Identity is sent, and there is no result value.
                proxy.DeleteLanguageResourceTemplate(id);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Exceptions that are not faults keep their type after ProcessException runs.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the delete.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Gets all language resources from a language resource template
        /// </summary>
        /// <param name="id">Id of the language resource template</param>
        /// <returns></returns>
        public LanguageResourceEntity[] GetLanguageResourcesByTemplateId(Identity id)
        {
            // Reads the resources of one template; the relationships and include flags used
            // elsewhere are not part of this call.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The template Identity is forwarded; the resource array comes back as the service
                // built it.
                return proxy.GetLanguageResourcesByTemplateId(id);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the read.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a language resource template entity identified by its unique id
        /// </summary>
        /// <param name="uniqueId">Unique id of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <param name="includeLanguageResourceData">Determine if language resource data should be included in this entity.</param>
        /// <returns>Language resource template entity</returns>
        public LanguageResourceTemplateEntity GetLanguageResourceTemplateByUniqueId(Guid uniqueId, string[] relationships, bool includeLanguageResourceData)
        {
            // Template lookup by Guid, with an include flag for resource data.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // uniqueId, relationships and includeLanguageResourceData are forwarded in that
                // order.
                return proxy.GetLanguageResourceTemplateByUniqueId(uniqueId, relationships, includeLanguageResourceData);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with other details are converted before being thrown.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns a language resource template entity identified by its resource group path.
        /// </summary>
        /// <param name="path">Resource group path of the entity.</param>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <param name="includesLanguageResourceData">Determine if language resource data should be included in this entity.</param>
        /// <returns>Language resource template entity</returns>
        public LanguageResourceTemplateEntity GetLanguageResourceTemplateByPath(string path, string[] relationships, bool includesLanguageResourceData)
        {
            // Template lookup by path. The flag parameter here is spelled
            // includesLanguageResourceData.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // path is sent as written, with relationships and the flag.
                return proxy.GetLanguageResourceTemplateByPath(path, relationships, includesLanguageResourceData);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                // A FaultDescription fault from the lookup becomes LanguagePlatformException.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns default language resources
        /// </summary>
        /// <param name="cultureName">CultureInfo name</param>
        /// <returns>Array of language resources</returns>
        public LanguageResourceEntity[] GetDefaultLanguageResources(string cultureName)
        {
            // Default resources for a culture, with the usual call sequence.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // cultureName is passed as a string. The client does not parse it into a
                // CultureInfo or check that it is valid.
                return proxy.GetDefaultLanguageResources(cultureName);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the request.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Creates the language resource template entity and container.
        /// </summary>
        /// <param name="languageResourceTemplateEntity">The language resource template entity.</param>
        /// <param name="resourceGroupPath">The resource group path.</param>
        /// <returns>Language resource template entity</returns>
        public LanguageResourceTemplateEntity CreateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity, string resourceGroupPath)
        {
            // Template creation uses the same proxy and cleanup steps as the other create methods.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The entity and resource group path are forwarded unchanged. The returned entity
                // is the service's.
                return proxy.CreateLanguageResourceTemplate(languageResourceTemplateEntity, resourceGroupPath);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with unrecognised details are converted by the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after creation.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Updates an existing language resource template.
        /// </summary>
        /// <param name="languageResourceTemplateEntity">The language resource template entity.</param>
        /// <returns>Language resource template entity</returns>
        public LanguageResourceTemplateEntity UpdateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity)
        {
            // Template update with the shared pattern.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The whole entity is sent. The reply is returned, and the argument is left as it
                // was.
                return proxy.UpdateLanguageResourceTemplate(languageResourceTemplateEntity);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types are converted before being thrown.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the update.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Returns all language resource template entities.
        /// </summary>
        /// <param name="relationships">Additional relationships to include in this entity.</param>
        /// <param name="includesLanguageResourceData">Determine if language resource data should be included in this entity.</param>
        /// <returns>Language resource template entities</returns>
        public LanguageResourceTemplateEntity[] GetLanguageResourceTemplates(string[] relationships, bool includesLanguageResourceData)
        {
            // Lists all language resource templates.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // relationships and the include flag are forwarded; the reply array is returned
                // unchanged.
                return proxy.GetLanguageResourceTemplates(relationships, includesLanguageResourceData);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with other details go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the listing.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        #endregion

        #region Imports

        /// <summary>
        /// Creates the translation memory import.
        /// </summary>
        /// <param name="importInfo">The import info.</param>
        /// <returns></returns>
        public ImportEntity CreateTranslationMemoryImport(ImportEntity importInfo)
        {
            // Registers an import with the service. QueueTranslationMemoryImport later reads only
            // the Id of the ImportEntity it is given.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // importInfo is sent as given, and the service's ImportEntity is returned.
                return proxy.CreateTranslationMemoryImport(importInfo); 
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after creating the import.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Queues the translation memory import.
        /// </summary>
        /// <param name="importInfo">The import info.</param>
        /// <param name="importFileName">Name of the import file.</param>
        /// <returns></returns>
        public ImportEntity QueueTranslationMemoryImport(ImportEntity importInfo, string importFileName)
        {
            // Two-argument overload: it always asks for no fuzzy index recomputation.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Sends only importInfo.Id and the file name, with recomputeFuzzyIndex fixed to
                // false. Other ImportEntity fields are not sent by this call.
                proxy.QueueTranslationMemoryImport(importInfo.Id, importFileName, false);
                // Returns the same importInfo object the caller passed; this method changes none
                // of its fields, and any result of the queue call is discarded.
                // GetTranslationMemoryImportById can be used to read the current state.
                return importInfo;
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Exceptions that are not faults are rethrown unchanged after the abort flag is
                // set.
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after queuing.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Queues the translation memory import.
        /// </summary>
        /// <param name="importInfo">The import info.</param>
        /// <param name="importFileName">Name of the import file.</param>
        /// <param name="recomputeFuzzyIndex">Should operation also recompute the fuzzy index.</param>
        /// <returns></returns>
        public ImportEntity QueueTranslationMemoryImport(ImportEntity importInfo, string importFileName, bool recomputeFuzzyIndex)
        {
            // Three-argument overload that lets the caller decide on fuzzy index recomputation.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The same call as the two-argument overload, except that recomputeFuzzyIndex is
                // passed through instead of false.
                proxy.QueueTranslationMemoryImport(importInfo.Id, importFileName, recomputeFuzzyIndex);
                // Like the other overload, it hands back the caller's own importInfo unchanged.
                return importInfo;
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after queuing.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Gets the translation memory import by id.
        /// </summary>
        /// <param name="importId">The import id.</param>
        /// <returns></returns>
        public ImportEntity GetTranslationMemoryImportById(Identity importId)
        {
            // Reads an import by Identity, with the usual proxy handling.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The service's ImportEntity is returned as received.
                return proxy.GetTranslationMemoryImportById(importId);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types are converted by the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the read.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Gets the translation memory import by work item unique id.
        /// </summary>
        /// <param name="workItemId">The work item id.</param>
        /// <returns></returns>
        public ImportEntity GetTranslationMemoryImportByWorkItemUniqueId(Guid workItemId)
        {
            // Reads an import by the Guid of its work item instead of its Identity.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The work item Guid is forwarded without a local check.
                return proxy.GetTranslationMemoryImportByWorkItemUniqueId(workItemId);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with other details are converted before being thrown.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the read.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        #endregion

        #region Exports

        /// <summary>
        /// Queues the translation memory export.
        /// </summary>
        /// <param name="export">The export.</param>
        /// <returns></returns>
        public ExportEntity QueueTranslationMemoryExport(ExportEntity export)
        {
            // Queues an export through the proxy. The file is fetched later by
            // GetTranslationMemoryExportDownloadStream using the returned entity's UniqueId.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Unlike the import queue methods, this returns the service's ExportEntity rather
                // than the argument.
                return proxy.QueueTranslationMemoryExport(export);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after queuing.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Gets the translation memory export by id.
        /// </summary>
        /// <param name="exportId">The export id.</param>
        /// <returns></returns>
        public ExportEntity GetTranslationMemoryExportById(Identity exportId)
        {
            // Reads an export by Identity.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The service's ExportEntity is returned unchanged.
                return proxy.GetTranslationMemoryExportById(exportId);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults with unrecognised details are converted by the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the read.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Gets the translation memory export by work item unique id.
        /// </summary>
        /// <param name="workItemId">The work item id.</param>
        /// <returns></returns>
        public ExportEntity GetTranslationMemoryExportByWorkItemUniqueId(Guid workItemId)
        {
            // Reads an export by its work item Guid.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The Guid is forwarded without a local check.
                return proxy.GetTranslationMemoryExportByWorkItemUniqueId(workItemId);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types are converted before being thrown.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the read.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Creates an HttpStreaming download stream of a translation memory export
        /// </summary>
        /// <param name="export">The export</param>
        /// <returns></returns>
        public Stream GetTranslationMemoryExportDownloadStream(ExportEntity export)
        {
            // Builds a relative file name from the export's unique id with invariant culture. For
            // a unique id value G the result is Export\G.tmx, with a single backslash at run time
            // because the literal escapes it.
            string exportFileName = string.Format(CultureInfo.InvariantCulture, "Export\\{0}.tmx", export.UniqueId.Value);
            // Built from the identity cache and base address held by the base class, so the
            // download uses the same server and identities as the proxy calls. No proxy, fault
            // conversion or CleanupChannel is involved, and the caller owns the returned Stream
            // and should dispose it.
            HttpStreamingServiceClient httpStreamingClient = new HttpStreamingServiceClient(this.IdentityCache, this.baseAddress);

            /* Note that an addition to HttpStreamingServiceClientThe expects an entire fully-qualified
                 * enterprise stream handler type*/
            return new DownloadStream(httpStreamingClient,
                                      STREAM_HANDLER_TYPE,
                                      exportFileName);
        }

        #endregion

        #region Licensing

        /// <summary>
        /// Returns license restrictions for TM server
        /// </summary>
        /// <returns>License restriction entity</returns>
        public LicensingRestrictionsEntity GetLicensingRestrictions()
        {
            // Licensing request with the usual proxy and abort handling.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Takes no arguments and returns the service's restriction entity as received.
                return proxy.GetLicensingRestrictions();
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Other fault types go through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the request.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        #endregion

        #region Recompute statistics and reindexing

        /// <summary>
        /// Schedules a statistics recomputation of a TM and returns the work item to monitor the progress of the statistics recomputation and the 
        /// statistics when the work item is completed successfully.
        /// </summary>
        /// <param name="translationMemoryId">The TM id</param>
        /// <returns>Recomputation work item containing the statistics result after work item has successfully completed.</returns>
        public RecomputeStatisticsResult RecomputeFuzzyIndexStatistics(Identity translationMemoryId)
        {
            // In this method and the others down to DeleteTranslationWorkItemsByUniqueIds, there
            // is no FaultDescription clause, only ServiceError, plain fault and general clauses.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The translation memory Identity is forwarded, and the result object is returned
                // as the service built it.
                return proxy.RecomputeFuzzyIndexStatistics(translationMemoryId);
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                // ServiceError faults are converted by their own overload, as elsewhere.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // A FaultException<FaultDescription> from this call lands in this clause, because
                // no typed clause for it precedes it. It is therefore converted by the plain-fault
                // overload, not turned into LanguagePlatformException by the one in this class.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the request.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Schedules a statistics recomputation for a TM
        /// </summary>
        /// <param name="translationMemoryId">The TM id</param>
        /// <returns>Scheduled opertation recomputation</returns>
        public ScheduledOperationEntity ScheduleRecomputeStatistics(Identity translationMemoryId)
        {
            // Schedules recomputation and returns the service's scheduled-operation entity.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Only the translation memory Identity is sent.
                return proxy.ScheduleRecomputeStatistics(translationMemoryId);
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // FaultDescription faults also end up here, through the plain-fault overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after scheduling.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Reindexes a TM
        /// </summary>
        /// <param name="translationMemoryId"></param>
        public void ReindexTranslationMemory(Identity translationMemoryId)
        {
            // Reindex request with no result value and no timeout change, unlike
            // ReindexTranslationUnits.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // Only the Identity is sent. The channel's existing timeout applies to this call.
                proxy.ReindexTranslationMemory(translationMemoryId);
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Faults of any detail other than ServiceError are converted by the plain-fault
                // overload.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the request.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Schedules a reindex operation for a TM
        /// </summary>
        /// <param name="translationMemoryId">The TM id</param>
        /// <returns>Scheduled opertation reindex</returns>
        public ScheduledOperationEntity ScheduleReindexTranslationMemory(Identity translationMemoryId)
        {
            // Scheduled counterpart of ReindexTranslationMemory that returns an entity describing
            // the operation.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The Identity is forwarded; the scheduled-operation entity comes back as the
                // service built it.
                return proxy.ScheduleReindexTranslationMemory(translationMemoryId);
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // Without a FaultDescription clause, such faults are converted by the plain-fault
                // overload here.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after scheduling.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Gets the scheduled operation by work item id
        /// </summary>
        /// <param name="workItemId">The work item id</param>
        /// <returns>Scheduled operation</returns>
        public ScheduledOperationEntity GetScheduledOperation(Guid workItemId)
        {
            // Looks up a scheduled operation by work item Guid.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The Guid is forwarded without a local check.
                return proxy.GetScheduledOperation(workItemId);
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // All faults other than ServiceError are handled here.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the lookup.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        #endregion

        #region Import/Export/Reindex/Statistics Work Items

        /// <summary>
        /// Deletes import task(s)
        /// </summary>
        /// <param name="workItemIds">unique identifiers of the work item import tasks to delete</param>
        public void DeleteTranslationWorkItemsByUniqueIds(Guid[] workItemIds)
        {
            // Bulk deletion of work items, with no result value.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // workItemIds goes unchanged to the service. The client does not reject an empty
                // array or remove duplicate Guids.
                proxy.DeleteTranslationWorkItemsByUniqueIds(workItemIds);
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                // FaultDescription faults are handled by this plain clause, as in the rest of this
                // region.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // Cleanup after the delete.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        /// <summary>
        /// Recomputes the count of translation units in a language direction and saves the new value into the entity.
        /// </summary>
        /// <param name="languageDirectionId">Id of the language direction.</param>
        /// <returns>Newly calculated number of translation units in the language direction.</returns>
        /// <exception cref="ArgumentException">languageDirectionId is not a valid id.</exception>
        public int UpdateTranslationUnitCount(LanguageDirectionIdentity languageDirectionId)
        {
            // Unlike the methods just above, this one has a FaultDescription clause again, and it
            // makes no timeout change.
            ITranslationMemoryAdministration2014 proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // The LanguageDirectionIdentity is unwrapped to its Identity, and the service's
                // recounted value is returned.
                return proxy.UpdateTranslationUnitCount(languageDirectionId.Identity);
            }
            catch (FaultException<Garletor.LanguagePlatform.Core.FaultDescription> faultEx)
            {
                // A FaultDescription fault from the recount becomes LanguagePlatformException.
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (FaultException faultEx)
            {
                Exception ex = ProcessServiceException(faultEx);
                abort = ProcessException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                // The proxy is released after the recount.
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }

        #endregion

        /// <summary>
        /// Overload picked for faults statically typed FaultException&lt;FaultDescription&gt;. Only
        /// ex.Detail goes into the new exception; the FaultException itself is not attached as an
        /// inner exception. It is protected and not virtual, so subclasses can call it but not
        /// override it.
        /// </summary>
        protected Exception ProcessServiceException(FaultException<Garletor.LanguagePlatform.Core.FaultDescription> ex)
        {
            // Every FaultDescription fault caught by the typed clauses above produces a new
            // LanguagePlatformException built from that detail.
            return new LanguagePlatformException(ex.Detail);
        }
        #region TM server 2009 compatibility

        /// <summary>
        /// Constant answer that identifies this client as the 2014 implementation.
        /// </summary>
        public bool IsTMServer2014
        {
            // Always true for this class.
            get { return true; }
        }

        /// <summary>
        /// Reports the server version this client is written for.
        /// </summary>
        public TMServerVersion ServerVersion
        {
            // Fixed to TMServer2014, in line with IsTMServer2014.
            get { return TMServerVersion.TMServer2014; }
        }

        #endregion

        /// <summary>
        /// Override of the base class hook for building this exception. The message names the
        /// address this client uses, and the fault is kept as the inner exception.
        /// </summary>
        protected override ServiceNotAvailableException CreateServiceNotAvailableException(FaultException innerException)
        {
            // string.Format without a format provider uses the current culture. BaseAddress is
            // substituted for {0} in the TmServiceNotAvailable resource, so the message names the
            // server address.
            return new ServiceNotAvailableException(
                string.Format(
                    StringResources.TmServiceNotAvailable, BaseAddress), innerException);
        }
    }
}
