using System;
using System.ServiceModel;
using Garletor.Core.Api.DataAccess;
using Garletor.Enterprise2.Platform.Contracts.Communication;
using Garletor.Enterprise2.Studio.Platform.Client.Communication;
using Garletor.Enterprise2.Studio.Platform.Client.HttpStreaming;
using Garletor.Enterprise2.Studio.Platform.Client.IdentityModel;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client
{
	/// <summary>
	/// Client for the translation memory administration service. Each public method keeps its proxy
	/// only in a local variable and makes one service call. It converts faults into local
	/// exceptions and then hands the channel to CleanupChannel. Callers therefore never see a
	/// FaultException&lt;FaultDescription&gt; from the methods that catch it; they see the
	/// converted exception instead.
	/// </summary>
	internal class InternalTranslationMemoryAdministration2011Client : IssuedTokenClientBase<ITranslationMemoryAdministration>, ITranslationMemoryAdministrationClient
	{
		/// <summary>
		/// Every constructor hands this same relative path to the base class. All instances target
		/// the same service on whichever server the base address names.
		/// </summary>
		private const string SERVICE_PATH = "/services/TranslationMemoryAdministrationService";
		/// <summary>
		/// Assembly-qualified type name in "Type, Assembly" form. It is only handed to
		/// DownloadStream for export downloads and is not used by any proxy call.
		/// </summary>
		private const string STREAM_HANDLER_TYPE = "Garletor.LanguagePlatform.ServerBasedTranslationMemory.Services.StreamHandler, Garletor.LanguagePlatform.ServerBasedTranslationMemory.Services";
		/// <summary>
		/// Read through TimeSpan.FromMinutes, so 10 means 10 minutes, or 600 seconds. It becomes
		/// the OperationTimeout of every translation unit and search call below, so changing it
		/// changes all of them together. Methods that never set it keep the channel's existing
		/// timeout.
		/// </summary>
		private const double MINUTES_10 = 10;

		#region Constructors

		/// <summary>
		/// This constructor uses the shared IdentityInfoCache.Default. DefaultKey is read only when
		/// Count &gt; 0, so an empty cache yields a null base address instead of an attempt to read
		/// a key that is not there. There are no credentials, and compression is off.
		/// </summary>
		public InternalTranslationMemoryAdministration2011Client() 
			: base(IdentityInfoCache.Default, SERVICE_PATH,
			IdentityInfoCache.Default.Count > 0 ? IdentityInfoCache.Default.DefaultKey : null, null, false)
		{
		}

		/// <summary>
		/// This uses the shared cache with the caller's base address, passed on without any check.
		/// There are no credentials, and compression is off.
		/// </summary>
		public InternalTranslationMemoryAdministration2011Client(string baseAddress)
			: base(IdentityInfoCache.Default, SERVICE_PATH, baseAddress, null, false)
		{
		}

		/// <summary>
		/// This is like the previous constructor, adding the caller's credentials. Compression
		/// stays off.
		/// </summary>
		public InternalTranslationMemoryAdministration2011Client(string baseAddress,  UserCredentials credentials)
			: base(IdentityInfoCache.Default, SERVICE_PATH, baseAddress, credentials, false)
		{
		}

		/// <summary>
		/// This is the only shared-cache constructor that can turn compression on.
		/// </summary>
		public InternalTranslationMemoryAdministration2011Client(string baseAddress, UserCredentials credentials, bool useCompression)
			: base(IdentityInfoCache.Default, SERVICE_PATH, baseAddress, credentials, useCompression)
		{
		}

		/// <summary>
		/// identityCache.Count is read while the base constructor's arguments are evaluated, so a
		/// null cache throws NullReferenceException here. An empty cache gives a null base address,
		/// as in the parameterless constructor.
		/// </summary>
		public InternalTranslationMemoryAdministration2011Client(IdentityInfoCache identityCache)
			: base(identityCache, SERVICE_PATH,
			identityCache.Count > 0 ? identityCache.DefaultKey : null, null, false)
		{
		}

		/// <summary>
		/// This uses the caller's cache with an explicit base address. There are no credentials,
		/// and compression is off.
		/// </summary>
		public InternalTranslationMemoryAdministration2011Client(IdentityInfoCache identityCache, string baseAddress)
			: base(identityCache, SERVICE_PATH, baseAddress, null, false)
		{
		}

		/// <summary>
		/// This uses the caller's cache, base address and credentials. Compression stays off.
		/// </summary>
		public InternalTranslationMemoryAdministration2011Client(IdentityInfoCache identityCache, string baseAddress, UserCredentials credentials)
			: base(identityCache, SERVICE_PATH, baseAddress, credentials, false)
		{
		}

		/// <summary>
		/// This is the fully explicit form. Every other constructor fills some of these four values
		/// with defaults.
		/// </summary>
		public InternalTranslationMemoryAdministration2011Client(IdentityInfoCache identityCache, string baseAddress, 
			UserCredentials credentials, bool useCompression)
			: base(identityCache, SERVICE_PATH, baseAddress, credentials, useCompression)
		{
		}

		#endregion

		#region DatabaseServer

		///<summary>
		/// Creates a new database server.
		/// </summary>
		/// <param name="databaseServer">The database server.</param>
		/// <param name="resourceGroupPath">The UI resource group path.</param>
		/// <returns>The created database server.</returns>
		/// <remarks>Only one of Id or UniqueId need to be set in the 
		/// databaseServer.</remarks>
		public DatabaseServerEntity CreateDatabaseServer(DatabaseServerEntity databaseServer, string resourceGroupPath)
		{
			// Every service call in this class has this shape. proxy starts as null so the finally
			// block can always run. If GetProxy throws, CleanupChannel receives null.
			ITranslationMemoryAdministration proxy = null;
			// This flag stays false on success. Each catch replaces it with the result of
			// ProcessException, and the finally block passes it to CleanupChannel. The channel is
			// therefore cleaned up according to how the call failed, not just whether it failed.
			bool faultOccurred = false;
			try
			{
				// GetProxy sits inside the try so that a failure while building the channel goes
				// through the same handlers and cleanup as a failure of the call itself.
				proxy = GetProxy();
				// The return value is evaluated before the finally block runs. The result has
				// already been received when the channel is handed to CleanupChannel.
				return proxy.CreateDatabaseServer(databaseServer, resourceGroupPath);
			}
			catch (FaultException<FaultDescription> ex)
			{
				// The catch order is fixed by the type hierarchy. FaultException<T> derives from
				// FaultException, which derives from Exception, and a broader handler placed
				// before a narrower one is a compile error. Because the argument's static type is
				// FaultException<FaultDescription>, this calls the overload declared in this
				// class, which wraps ex.Detail in a LanguagePlatformException.
				Exception convertedException = ProcessServiceException(ex);
				// ProcessException sees the converted exception, not the fault. Its decision about
				// the channel is made on the local exception type.
				faultOccurred = ProcessException(convertedException);
				// The LanguagePlatformException is built from ex.Detail only, so this code does
				// not attach the fault object as an inner exception. The stack trace of the thrown
				// exception starts at this line.
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				// The argument's static type is FaultException<ServiceError>, so the compiler
				// picks a ProcessServiceException overload that accepts it. This class's
				// FaultDescription overload does not apply here.
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				// This branch catches every other fault, including FaultException<T> with a detail
				// type not handled above.
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				// Anything that is not a fault is rethrown with "throw;", which keeps its original
				// stack trace. This covers other communication errors, timeouts, and a
				// NullReferenceException raised while reading an argument inside the try.
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				// "as" gives null both when proxy is null and when it does not implement
				// ICommunicationObject. This line also runs on success, with faultOccurred still
				// false.
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all the database servers in the system.
		/// </summary>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>A list with all the database servers in the system.</returns>
		/// <remarks>The relationships array only applies to the first level objects. The Relationships attribute must
		/// be used if cascading relationship loading is required. For example, if the Translation Memory
		/// relationship must be set on each LanguageResource, then put LanguageResources in the relationships
		/// array, and put TranslationMemory in the Relationships attribute on the LanguageResourceEntity
		/// class. If the Relationships attribute was not used on LanguageResources, then the Translation
		/// Memory related entity would not get set because otherwise it can go into infinite recursion loading
		/// the relationships. The Relationships attribute is meant mostly to be used for Parent/Child
		/// relationships so setting them from both sides lead to infinite recursion, but still giving the user
		/// a choice to avoid the performance hit of always loading the relationships regardless if required or
		/// not. Also, the related entities used in the Relationships attribute on a model class, are the
		/// same assembly as the related entities used in the relationships array, so there is no requirement
		/// to use different type objects for relationship loading.</remarks>
		public DatabaseServerEntity[] GetDatabaseServers(string[] relationships)
		{
			// This calls GetDatabaseServers. relationships is passed unchanged. How null or empty
			// arrays are treated is decided by the server, not checked here.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetDatabaseServers(relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a database server by identity.
		/// </summary>
		/// <param name="databaseServerId">The database server identity.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>The database server with the given identity or null if a server with the given identity doesn't exist in the database.</returns>
		/// <remarks>The relationships array only applies to the first level objects. The Relationships attribute must
		/// be used if cascading relationship loading is required. For example, if the Translation Memory
		/// relationship must be set on each LanguageResource, then put LanguageResources in the relationships
		/// array, and put TranslationMemory in the Relationships attribute on the LanguageResourceEntity
		/// class. If the Relationships attribute was not used on LanguageResources, then the Translation
		/// Memory related entity would not get set because otherwise it can go into infinite recursion loading
		/// the relationships. The Relationships attribute is meant mostly to be used for Parent/Child
		/// relationships so setting them from both sides lead to infinite recursion, but still giving the user
		/// a choice to avoid the performance hit of always loading the relationships regardless if required or
		/// not. Also, the related entities used in the Relationships attribute on a model class, are the
		/// same assembly as the related entities used in the relationships array, so there is no requirement
		/// to use different type objects for relationship loading.</remarks>
		public DatabaseServerEntity GetDatabaseServerById(Identity databaseServerId, string[] relationships)
		{
			// This calls GetDatabaseServerById. A missing server comes back as null rather than as
			// an exception, per the contract above, so callers must test the result.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetDatabaseServerById(databaseServerId, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a database server by the unique identity.
		/// </summary>
		/// <param name="databaseServerId">The unique identity of the database server.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>The database server with the given unique identity or null if a database server with
		/// the given unique identify doesn't exist in the database.</returns>
		public DatabaseServerEntity GetDatabaseServerByUniqueId(Guid databaseServerId, string[] relationships)
		{
			// This calls GetDatabaseServerByUniqueId. The lookup is by Guid, so no Identity
			// wrapper is needed. The null-on-missing rule is the same as for the Identity lookup.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetDatabaseServerByUniqueId(databaseServerId, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a database server by path.
		/// </summary>
		/// <param name="path">The object path of the database server.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>The database server at the specified path or null if a database server at the specified
		/// path doesn't exist.</returns>
		public DatabaseServerEntity GetDatabaseServerByPath(string path, string[] relationships)
		{
			// This calls GetDatabaseServerByPath. path is neither validated nor normalized here.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetDatabaseServerByPath(path, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Updates a database server's properties.
		/// </summary>
		/// <param name="databaseServer">The database server to be updated.</param>
		/// <returns>The updated database server.</returns>
		public DatabaseServerEntity UpdateDatabaseServer(DatabaseServerEntity databaseServer)
		{
			// This calls UpdateDatabaseServer. Callers should continue with the returned entity,
			// which carries the server's view after the update.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateDatabaseServer(databaseServer);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Deletes a database server.
		/// </summary>
		/// <param name="databaseServer">The Id of this database server's entry in the 'Server Explorer'.</param>
		/// <param name="deleteContainers">Whether or not to delete the containers on this database server.</param>
		/// <remarks>This operation deletes the database server entry in the Server Explorer, and all containers underneath the server. 
		/// If a container database is already in the context of a LanguagePlatformConnection, the connection must be closed before calling this method.</remarks>
		public void DeleteDatabaseServer(Identity databaseServer, bool deleteContainers)
		{
			// This calls DeleteDatabaseServer. No OperationTimeout is set here, so even with
			// deleteContainers true the call runs under the channel's existing timeout.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteDatabaseServer(databaseServer, deleteContainers);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		#endregion

		#region Container

		///<summary>
		/// Creates a new container.
		/// </summary>
		/// <param name="container">The container entity to create.</param>
		/// <param name="resourceGroupPath">The UI resource group path used for UI string localization.</param>
		/// <returns>The created container.</returns>
		public ContainerEntity CreateContainer(ContainerEntity container, string resourceGroupPath)
		{
			// This calls CreateContainer. resourceGroupPath is passed through unchanged for the
			// server's localized messages.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.CreateContainer(container, resourceGroupPath);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all the containers in a database server.
		/// </summary>
		/// <param name="databaseServerId">The identity of the database server to retrieve all containers.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>An array of container entities that are in a database server.</returns>
		public ContainerEntity[] GetContainersByDatabaseServerId(Identity databaseServerId, string[] relationships)
		{
			// This calls GetContainersByDatabaseServerId. Its filtering is by the database
			// server's Identity, not by Guid.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetContainersByDatabaseServerId(databaseServerId, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all the containers in the system.
		/// </summary>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>An array of containers in the system.</returns>
		public ContainerEntity[] GetContainers(string[] relationships)
		{
			// This calls GetContainers, which returns every container. No paging is applied by
			// this method.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetContainers(relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a container by its identity.
		/// </summary>
		/// <param name="containerId">The identity of the container to retrieve.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>The container with the given identity.</returns>
		public ContainerEntity GetContainerById(Identity containerId, string[] relationships)
		{
			// This calls GetContainerById with the Identity and relationships passed unchanged.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetContainerById(containerId, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a container by its unique identity.
		/// </summary>
		/// <param name="containerId">The unique identity of the container to retrieve.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>The created container.</returns>
		public ContainerEntity GetContainerByUniqueId(Guid containerId, string[] relationships)
		{
			// This calls GetContainerByUniqueId. The Guid is sent as given, so Guid.Empty is not
			// rejected here.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetContainerByUniqueId(containerId, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a container by the specified path.
		/// </summary>
		/// <param name="path">The path of the container to retrieve.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>The container at the specified path.</returns>
		public ContainerEntity GetContainerByPath(string path, string[] relationships)
		{
			// This calls GetContainerByPath. path is passed as given, with no trimming or case
			// change here.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetContainerByPath(path, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Updates a container.
		/// </summary>
		/// <param name="container">The container entity to update.</param>
		/// <returns>The updated container.</returns>
		public ContainerEntity UpdateContainer(ContainerEntity container)
		{
			// This calls UpdateContainer. The returned entity, not the argument, reflects the
			// stored state.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateContainer(container);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Deletes a container.
		/// </summary>
		/// <param name="id">The identity of the container to delete.</param>
		/// <param name="deleteContainerDatabase">True if the container database on the database server should be deleted too.</param>
		public void DeleteContainer(Identity id, bool deleteContainerDatabase)
		{
			// This calls DeleteContainer. deleteContainerDatabase is forwarded unchanged. No
			// OperationTimeout is set here, so the channel's existing timeout applies.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteContainer(id, deleteContainerDatabase);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		#endregion

		#region TranslationMemory

		///<summary>
		/// Gets the list of TranslationMemoryEntityQueryFilters for building queries related to translation memories.
		/// </summary>
		/// <returns>A list of TranslationMemoryEntityQueryFilters for building queries related to translation memories.</returns>
		public TranslationMemoryEntityQueryFilters GetTranslationMemoriesQueryFilters()
		{
			// This calls GetTranslationMemoriesQueryFilters. It takes no arguments, and the
			// filters come entirely from the server.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoriesQueryFilters();
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a paged list of translation memories by query.
		/// </summary>
		/// <param name="query">The query to filter translation memories.</param>
		/// <returns>A paged list of translation memories.</returns>
		public PagedTranslationMemoryEntities GetTranslationMemoriesByQuery(TranslationMemoryEntityQuery query)
		{
			// This calls GetTranslationMemoriesByQuery. Paging and filtering are taken from the
			// query object as given. This method returns a single page.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoriesByQuery(query);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all translation memories in a container.
		/// </summary>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <param name="includeLanguageResourceData">True to include all language resource data in the return.</param>
		/// <param name="includeScheduledOperations">True to include the scheduled operations that apply to this translation memory.</param>
		/// <returns>An array of translation memory entities in a container.</returns>
		public TranslationMemoryEntity[] GetTranslationMemories(string[] relationships, bool includeLanguageResourceData, 
			bool includeScheduledOperations)
		{
			// This calls GetTranslationMemories. The two include flags widen the returned data, so
			// setting them raises the response size of a call over all translation memories.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemories(relationships, includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all the translation memories in the system that are based on a field group template with the given identity.
		/// </summary>
		/// <param name="fieldGroupTemplateId">The identity of the field group template to filter on.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <param name="includeLanguageResourceData">True to include all language resource data in the return value.</param>
		/// <param name="includeScheduledOperations">True to include the scheduled operations that apply to this translation memory.</param>
		/// <returns>An array of TranslationsMemoryEntities in the system that are based on a specified FieldGroupTemplateEntity.</returns>
		public TranslationMemoryEntity[] GetTranslationMemoriesByFieldGroupTemplateId(Identity fieldGroupTemplateId,
			string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			// This calls GetTranslationMemoriesByFieldGroupTemplateId. The template Identity is
			// sent unchanged.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoriesByFieldGroupTemplateId(fieldGroupTemplateId, relationships, 
					includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets an array of TranslationMemoryEntities in the system that are based on a specified LanguageResourceTemplateEntity.
		/// </summary>
		/// <param name="languageResourceTemplateId">The language resource template identity the translation memory must be based on.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <param name="includeLanguageResourceData">True to include all language resource data in the return value.</param>
		/// <param name="includeScheduledOperations">True to include the scheduled operations that apply to this translation memory.</param>
		/// <returns>An array of TranslationMemoryEntities in the system that are based on a specified LanguageResourceTemplateEntity.</returns>
		public TranslationMemoryEntity[] GetTranslationMemoriesByLanguageResourceTemplateId(Identity languageResourceTemplateId, 
			string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			// This calls GetTranslationMemoriesByLanguageResourceTemplateId, which filters by
			// language resource template rather than field group template.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoriesByLanguageResourceTemplateId(languageResourceTemplateId, relationships,
					includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a translation memory by id.
		/// </summary>
		/// <param name="id">The id of the translation memory to retrieve.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <param name="includeLanguageResourceData">True to include all language resource data in the return.</param>
		/// <param name="includeScheduledOperations">True to include the scheduled operations that apply to this translation memory.</param>
		/// <returns>The translation memory with the specified id.</returns>
		public TranslationMemoryEntity GetTranslationMemoryById(Identity id, string[] relationships, bool includeLanguageResourceData, 
			bool includeScheduledOperations)
		{
			// This calls GetTranslationMemoryById. It has no timeout override, so it uses the
			// channel's existing timeout even with both include flags set.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryById(id, relationships, includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a translation memory by its unique identity.
		/// </summary>
		/// <param name="uniqueId">The unique identity of the translation memory to retrieve.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <param name="includeLanguageResourceData">True to include all language resource data in the return.</param>
		/// <param name="includeScheduledOperations">True to include the scheduled operations that apply to this translation memory.</param>
		/// <returns>The translation memory with the specified unique identity.</returns>
		public TranslationMemoryEntity GetTranslationMemoryByUniqueId(Guid uniqueId, string[] relationships, bool includeLanguageResourceData, 
			bool includeScheduledOperations)
		{
			// This calls GetTranslationMemoryByUniqueId. The arguments are forwarded in the same
			// order as the Identity overload.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryByUniqueId(uniqueId, relationships, includeLanguageResourceData,
					includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a translation memory by path.
		/// </summary>
		/// <param name="path">The path of the translation memory to retrieve.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <param name="includeLanguageResourceData">True to include all language resource data in the return.</param>
		/// <param name="includeScheduledOperations">True to include the scheduled operations that apply to this translation memory.</param>
		/// <returns>The translation memory at the specified path.</returns>
		public TranslationMemoryEntity GetTranslationMemoryByPath(string path, string[] relationships, bool includeLanguageResourceData, 
			bool includeScheduledOperations)
		{
			// This calls GetTranslationMemoryByPath. path is passed as given.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryByPath(path, relationships, includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Creates a new translation memory.
		/// </summary>
		/// <param name="translationMemoryEntity">The translation memory to create.</param>
		/// <param name="resourceGroupPath">The UI resource group to use for error and UI localized messages.</param>
		/// <returns>The created translation memory.</returns>
		public TranslationMemoryEntity CreateTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string resourceGroupPath)
		{
			// This calls CreateTranslationMemory. Callers should use the returned entity for later
			// calls, since it is what the server stored.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.CreateTranslationMemory(translationMemoryEntity, resourceGroupPath);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Updates a translation memory.
		/// </summary>
		/// <param name="translationMemoryEntity">The translation memory to update.</param>
		/// <returns>The updated translation memory.</returns>
		public TranslationMemoryEntity UpdateTranslationMemory(TranslationMemoryEntity translationMemoryEntity)
		{
			// This calls UpdateTranslationMemory and returns the server's copy of the entity.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateTranslationMemory(translationMemoryEntity);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Deletes a translation memory.
		/// </summary>
		/// <param name="id">The id of the translation memory to delete.</param>
		public void DeleteTranslationMemory(Identity id)
		{
			// This calls DeleteTranslationMemory. It has no timeout override, unlike
			// DeleteAllTranslationUnits, which gets 10 minutes.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteTranslationMemory(id);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets the language direction with the specified identity.
		/// </summary>
		/// <param name="languageDirectionId">The language direction identity to filter on.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>The language direction with the specified identity.</returns>
		public LanguageDirectionEntity GetLanguageDirectionById(LanguageDirectionIdentity languageDirectionId, string[] relationships)
		{
			// This calls GetLanguageDirectionById. It takes a LanguageDirectionIdentity but
			// unwraps it below.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				// A null languageDirectionId throws inside the try and is handled like any other
				// non-fault exception.
				return proxy.GetLanguageDirectionById(languageDirectionId.Identity, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Retrieves the language directions related to the translation memory specified by the Identity.
		/// </summary>
		/// <param name="id">The identity of the translation memory.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>An array of LanguageDirectionEntities that are related to the TranslationMemoryEntity specified by the Id.</returns>
		public LanguageDirectionEntity[] GetLanguageDirectionsByTranslationMemoryId(Identity id, string[] relationships)
		{
			// This calls GetLanguageDirectionsByTranslationMemoryId. The argument is a translation
			// memory Identity, not a language direction identity.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageDirectionsByTranslationMemoryId(id, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all the TranslationMemoryEntities of a specified ContainerEntity.
		/// </summary>
		/// <param name="id">The identity of the ContainerEntity.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <param name="includeLanguageResourceData">True to include all language resource data in the return.</param>
		/// <param name="includeScheduledOperations">True to include the scheduled operations that apply to this translation memory.</param>
		public TranslationMemoryEntity[] GetTranslationMemoryByContainerId(Identity id, string[] relationships, bool includeLanguageResourceData, 
			bool includeScheduledOperations)
		{
			// This calls GetTranslationMemoryByContainerId. Despite the singular name, it returns
			// an array of every translation memory in the container.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryByContainerId(id, relationships, includeLanguageResourceData,
					includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Returns the names of all translation memories in the given container.
		/// </summary>
		/// <param name="id">Container identity holding targeted translation memories.</param>
		/// <returns>Translation memory names</returns>
		public string[] GetTranslationMemoryNamesByContainerId(Identity id)
		{
			// This calls GetTranslationMemoryNamesByContainerId. It returns names only, which is
			// lighter than loading the entities.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryNamesByContainerId(id);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Deletes all the TranslationUnits for this languageDirectionId.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <returns>Number of translation units that were deleted.</returns>
		public int DeleteAllTranslationUnits(LanguageDirectionIdentity languageDirectionId)
		{
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				// The 10-minute timeout can only be set when the proxy is an IClientChannel. If
				// the cast fails, the call runs with whatever OperationTimeout the channel already
				// has.
				var channel = proxy as IClientChannel;
				// This must be set after GetProxy and before the service call, or it would not
				// affect this call. The value is 10 minutes, that is 600 seconds.
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				// Only the inner Identity is sent. A null languageDirectionId throws
				// NullReferenceException here, inside the try, so it goes through the general
				// handler and the channel is still cleaned up.
				return proxy.DeleteAllTranslationUnits(languageDirectionId.Identity);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Deletes one specific TranslationUnit.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tuId">An unique PersistentObjectToken that identifies the persistent path to the requested Translation Unit.</param>
		/// <remarks>The PersistentObjectToken object can be obtained for a live Translation Unit by calling the
		/// appropriate method on the Translation Unit.</remarks>
		/// <returns>True if the TU was deleted.</returns>
		public bool DeleteTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
		{
			// This calls DeleteTranslationUnit. A false result, not an exception, reports that the
			// unit was not deleted.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				// A single-unit delete still gets the 10-minute timeout when the proxy is an
				// IClientChannel.
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.DeleteTranslationUnit(languageDirectionId.Identity, tuId);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Deletes a set of TranslationUnit items.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tuIds">An array of unique PersistentObjectToken that identifies the persistent path to the requested Translation Units.</param>
		/// <remarks>The PersistentObjectToken object can be obtained for a live Translation Unit by calling the
		/// appropriate method on the Translation Unit.</remarks>
		/// <returns>The number of TUs that have been deleted.</returns>
		public int DeleteTranslationUnits(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken[] tuIds)
		{
			// This calls DeleteTranslationUnits. The whole array is one call, and the 10-minute
			// timeout covers the full batch. Null or duplicate tokens are not filtered here.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.DeleteTranslationUnits(languageDirectionId.Identity, tuIds);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Deletes multiple TranslationUnit items using an iterator (users can choose the amount of TUs to be deleted at once).
		/// </summary>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <param name="iterator">TU iterator to be used to retrieve the first batch of TUs to be deleted. This
		/// iterator is updated to point to the next batch of TUs.</param>
		/// <remarks>
		/// <para>TU iterators allow users to retrieve/update/delete TUs one batch at a time. Use the <see cref="RegularIterator.Count"/> property to define the amount of TUs you would like to retrieve/update/delete at once.</para>
		/// <para>Before calling this method, make a call to the <see cref="GetTranslationUnits"/> method to retrieve the next batch of TUs.</para>
		/// </remarks>
		/// <returns>The number of TUs that have been deleted.</returns>
		public int DeleteTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
		{
			// This calls DeleteTranslationUnitsWithIterator. The iterator is passed by ref, so the
			// caller's variable itself is replaced with the iterator the proxy hands back. The
			// caller must reuse that same variable for the next batch. Passing a fresh iterator
			// would start again from its own position.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				// The ref argument passes the caller's variable straight through to the proxy. The
				// advanced position reaches the caller without a manual copy.
				return proxy.DeleteTranslationUnitsWithIterator(languageDirectionId.Identity, ref iterator);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		///  Edits a set of TranslationUnit items based on a given edit script.
		/// </summary>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <param name="editScript">Edit script to execute on TUs.</param>
		/// <param name="updateMode">Edit update mode to use.</param>
		/// <param name="tuIds">An array of unique PersistentObjectToken that identifies the persistent path to the requested Translation Units.</param>
		/// <returns>Returns the number of TUs updated.</returns>
		/// <remarks>
		/// <para>The PersistentObjectToken object can be obtained for a live Translation Unit by calling the
		/// appropriate method on the Translation Unit.</para>
		/// <para>An edit script is HLL and it is used in many operations: first of all to create a TUpdateDefinition by calling the <see cref="TranslationMemoryLookup.CreateUpdateDefinition(TranslationUnit[],EditScript,int)"/> method.</para>
		/// </remarks>
		public int EditTranslationUnits(LanguageDirectionIdentity languageDirectionId, EditScript editScript,
			EditUpdateMode updateMode, PersistentObjectToken[] tuIds)
		{
			// This calls EditTranslationUnits. It edits an explicit list of tokens rather than an
			// iterator range. The return value is a count of updated units.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.EditTranslationUnits(languageDirectionId.Identity, editScript, updateMode, tuIds);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Edits multiple TranslationUnit using an iterator (users can choose the amount of TUs to be edited at once).
		/// </summary>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <param name="editScript">Edit script to execute on TUs.</param>
		/// <param name="updateMode">Edit update mode to use.</param>
		/// <param name="iterator">TU iterator to be used to retrieve the first batch of TUs to be edited. This
		/// iterator is updated to point to the next batch of TUs.</param>
		/// <returns>Returns the number of TUs updated.</returns>
		/// <remarks>
		/// <para>TU iterators allow users to retrieve/update/edit TUs one batch at a time. Use the <see cref="RegularIterator.Count"/> property to define the amount of TUs you would like to retrieve/update/edit at once.</para>
		/// <para>Before calling this method, make a call to the <see cref="GetTranslationUnits"/> method to retrieve the next batch of TUs.</para>
		/// <para>An edit script is HLL and it is used in many operations: first of all to create a TUpdateDefinition by calling the <see cref="TranslationMemoryLookup.CreateUpdateDefinition(TranslationUnit[],EditScript,int)"/> method.</para>
		/// </remarks>
		public int EditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript, 
			EditUpdateMode updateMode, ref RegularIterator iterator)
		{
			// This calls EditTranslationUnitsWithIterator. As with the delete variant, the ref
			// iterator is advanced through the caller's own variable. One call edits one batch,
			// sized by the iterator's Count.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				// editScript and updateMode are passed unchanged. The only local work is
				// unwrapping the language direction identity.
				return proxy.EditTranslationUnitsWithIterator(languageDirectionId.Identity, editScript, updateMode, ref iterator);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		///  Returns a set of TranslationUnit items containing duplicates
		/// </summary>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <param name="iter">A user-supplied iterator that can be used to obtain multiple pages of duplicate TUs. If the iterator has reached the end of the
		/// duplicates list, then Iterator::HasMoreResults will return FALSE.</param>
		/// <returns>Returns an array of TranslationUnits that match the give duplicate iterator.</returns>
		/// <remarks>
		/// <para>This method enables the concurrent retrieval of unlimited sets of duplicate TranslationUnit items using an iterator. The caller supplies the iterator,
		/// which the operation will update with the new collection of results, or an indication that no more results can be found. There is 
		/// no limit to the number of pair or the size of a single iterator page.</para>
		/// <para>In other words, it is suitable for background spell-checking and similar operations where much larger results are likely.</para>
		/// </remarks>
		public TranslationUnit[] GetDuplicateTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref DuplicateIterator iter)
		{
			// This calls GetDuplicateTranslationUnits, which takes a DuplicateIterator rather than
			// a RegularIterator. The two iterator types are not interchangeable between the
			// duplicate and the regular paging methods.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				// The DuplicateIterator is updated in place through ref. Repeated calls with the
				// same variable walk through the duplicate pages.
				return proxy.GetDuplicateTranslationUnits(languageDirectionId.Identity, ref iter);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Returns a TranslationUnit
		/// </summary>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <param name="tuId">An unique PersistentObjectToken that identifies the persistent path to the requested Translation Unit.</param>
		/// <returns>A Translation Unit that matches the given PersistentObjectToken.</returns>
		/// <remarks>The PersistentObjectToken object can be obtained for a live Translation Unit by calling the
		/// appropriate method on the Translation Unit.</remarks>
		public TranslationUnit GetTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
		{
			// This calls GetTranslationUnit. Even this single read gets the 10-minute timeout.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.GetTranslationUnit(languageDirectionId.Identity, tuId);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Returns an array of TranslationUnits.
		/// </summary>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <param name="iter">The user-supplied iterator that can be used to obtain multiple pages of TUs. If the iterator has reached the end of the records,
		/// then Iterator::HasMoreResults will return FALSE.</param>
		/// <returns>Returns an array of TranslationUnits that match the given iterator.</returns>
		/// <remarks>
		/// <para>This method enables the concurrent retrieval of unlimited sets of TranslationUnit items using an iterator. The caller supplies the iterator,
		/// which the operation will update with the new collection of results, or an indication that no more results can be found. There is 
		/// no limit to the size of a single iterator page. This method can actually take in (as an "input") a regular iterator returned from
		/// Edit/Update where the count property of the iterator represented the number of TUs to edit or update.</para>
		/// <para>In other words, it is the method you want to use when calling Retrieve,Edit, Update, Delete with a set of TU at a time. Use the iterator count to dfine the number of TUs you want for each action.</para>
		/// </remarks>
		public TranslationUnit[] GetTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iter)
		{
			// This calls GetTranslationUnits. The same ref RegularIterator variable can be fed to
			// this method and to the delete, edit and reindex iterator methods, so the read and
			// write loops share one position.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				// The iterator returned by the proxy overwrites the caller's variable. A caller
				// that keeps an old copy will not see the new position.
				return proxy.GetTranslationUnits(languageDirectionId.Identity, ref iter);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Returns the number of TUs in the language direction.
		/// </summary>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <returns>The number of TUs this language direction contains.</returns>
		public int GetTuCount(LanguageDirectionIdentity languageDirectionId)
		{
			// This calls GetTuCount under the 10-minute timeout, unlike the lookups that take no
			// language direction.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.GetTuCount(languageDirectionId.Identity);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Returns an array of TranslationUnits that match the given edit script and iterator.
		/// </summary>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <param name="editScript">Edit script to execute on TUs.</param>
		/// <param name="iterator">TU iterator to be used to retrieve the first batch of TUs to be edited. This
		/// iterator is updated to point to the next batch of TUs.</param>
		/// <returns>Array of TranslationUnits</returns>
		public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId,
			EditScript editScript, ref RegularIterator iterator)
		{
			// This calls PreviewEditTranslationUnitsWithIterator. Like
			// EditTranslationUnitsWithIterator it takes an edit script and a ref iterator, but it
			// has no updateMode. It returns units rather than a count.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				// The iterator advances here as well. A preview pass moves the caller's position,
				// so a later edit pass over the same range needs its own iterator.
				return proxy.PreviewEditTranslationUnitsWithIterator(languageDirectionId.Identity, editScript, ref iterator);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Reindex all translation units with information from the translation units themselves.
		/// </summary>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <param name="iterator">Iterator into the translation units to be reindexed.</param>
		/// <returns>Boolean value indicating if there are more translation units.</returns>
		public bool ReindexTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
		{
			// This calls ReindexTranslationUnits. The bool result is the only signal to continue.
			// The caller loops while it is true and passes the same iterator variable each time.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				// Each call reindexes one batch. The 10-minute timeout applies per batch, not to
				// the whole loop.
				return proxy.ReindexTranslationUnits(languageDirectionId.Identity, ref iterator);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Update (the following) properties in one or more existing translation units.
		/// </summary>
		/// <remarks>This method accepts a set of TUs and a mask, where the mask determines which properties
		/// of the TU will be updated. At the very least, callers must update at least one field that is being
		/// supplied with a value other than NULL or INVALID_INT. Callers must also update all of multi-unit
		/// properties.</remarks>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <param name="tus">Array of translation units to update.</param>
		/// <param name="mask">Update mask identifies which properties of the TU will be updated.
		/// <list type="bullet">
		/// <item>Creation date and user.</item>
		/// <item>Modify date and user.</item>
		/// <item>Context ID.</item>
		/// <item>Structure context.</item>
		/// <item>Review and confirmation level.</item>
		/// <item>Translation origin information.</item>
		/// <item>Source and target segment contents.</item>
		/// <item>Custom field values.</item>
		/// <item>Format inline and segmentation hints.</item>
		/// </list>
		/// Callers must also update all of the multi-unit properties (if they supply a valid array).
		/// If the array of TUs supplied is an uninitialized, the default TU for this language direction's fields will be
		/// updated for all of the fields indicated by the mask. The default TU is guaranteed to be null on input.
		/// Field values are updated according to a merge scheme indicated by
		/// <ref refid="ImportSettings.GetActualImportOptions">
		/// ImportSettings::GetActualImportOptions()</ref>
		/// , which is part of the import settings defined within this language direction.</param>
		/// <returns>ImportResult array containing result of update operation.</returns>
		public ImportResult[] UpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus,
			bool[] mask)
		{
			// This calls UpdateTranslationUnitsMasked. tus and mask are passed as they are, and
			// their lengths are not compared here.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.UpdateTranslationUnitsMasked(languageDirectionId.Identity, tus, mask);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Either adds or updates the translation unit based on a match hash. (The match hash is the hash of the record being passed in. The hash must be sent, because the record sent back might have a different match hash.)
		/// </summary>
		/// <param name="languageDirectionId">The identity of the language direction to use in this operation.</param>
		/// <param name="tus">Array of translation units to add or update.</param>
		/// <param name="previousTranslationHashes">Array of ints for previous translation hashes.</param>
		/// <param name="settings">Import settings for merging and validation.</param>
		/// <returns>Array of import results containing the result of adding or updating the translation unit based on the match hash.</returns>
		/// <remarks>Results and the input TUs map 1-1, i.e. the N:th result corresponds to the N:th input TU.
		/// Input translation units are accepted into systems when assigned a persistent path. Input TUs
		/// obtained as results are concrete, since they carry the persistent path. Input TUs may be
		/// shared or read-only, depending on the target system; those that are read-only will carry their
		/// path, but the input and the output objects will be different.</remarks>
		public ImportResult[] AddOrUpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId,
			TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings)
		{
			// This calls AddOrUpdateTranslationUnits. The caller has to keep tus and
			// previousTranslationHashes aligned by index; this method does not check it.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.AddOrUpdateTranslationUnits(languageDirectionId.Identity, tus, previousTranslationHashes, settings);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Either adds or updates the translation unit based on a match hash set that is provided in a given mask.
		/// (The match hash is the hash of the record being passed in. The hash must be sent, because the record
		/// sent back might have a different match hash.)
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tus">Array of translation units to add or update.</param>
		/// <param name="previousTranslationHashes">Array of ints for previous translation hashes.</param>
		/// <param name="settings">Import settings for merging and validation.</param>
		/// <param name="mask">The mask.</param>
		/// <returns>Array of import results containing the result of adding or updating the translation unit based on the match hash.</returns>
		/// <remarks>Results and the input TUs map 1-1, i.e. the N:th result corresponds to the N:th input TU.
		/// Input translation units are accepted into systems when assigned a persistent path. Input TUs
		/// obtained as results are concrete, since they carry the persistent path. Input TUs may be
		/// shared or read-only, depending on the target system; those that are read-only will carry their
		/// path, but the input and the output objects will be different.</remarks>
		public ImportResult[] AddOrUpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, 
			int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			// This calls AddOrUpdateTranslationUnitsMasked. It adds a mask to the previous call,
			// and none of the four arrays or settings are checked here.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.AddOrUpdateTranslationUnitsMasked(languageDirectionId.Identity, tus, previousTranslationHashes,
					settings, mask);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Inserts the given translation unit into the life cycle of a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tu">The translation unit to add.</param>
		/// <param name="settings">Import Settings to use for merging and validation.</param>
		/// <returns>Returns an ImportResult that contains the added translation unit.</returns>
		public ImportResult AddTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu, ImportSettings settings)
		{
			// This calls AddTranslationUnit and returns a single ImportResult. The settings object
			// is passed without being modified, unlike the search settings below.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.AddTranslationUnit(languageDirectionId.Identity, tu, settings);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Adds multiple translation units into the life cycle of a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tus">Translation units to be added.</param>
		/// <param name="settings">Import Settings to use for merging and validation.</param>
		/// <returns>Returns an array of ImportResult in regards to the TranslationUnits that are added.</returns>
		public ImportResult[] AddTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus,
			ImportSettings settings)
		{
			// This calls AddTranslationUnits. The whole batch is one call under the 10-minute
			// timeout.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.AddTranslationUnits(languageDirectionId.Identity, tus, settings);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Inserts the given masked translation units into the life cycle of a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tus">Translation units to be added.</param>
		/// <param name="settings">Import Settings to use for merging and validation.</param>
		/// <param name="mask">The mask of translation units to add, and fields (namely source and target segment) to ignore.</param>
		/// <returns>An array of ImportResult for each added translation unit.</returns>
		public ImportResult[] AddTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus,
			ImportSettings settings, bool[] mask)
		{
			// This calls AddTranslationUnitsMasked. The mask is forwarded as given.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.AddTranslationUnitsMasked(languageDirectionId.Identity, tus, settings, mask);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Removes search penalty types that are not supported.
		/// </summary>
		private static void RemoveUnsupportedSettings(SearchSettings settings)
		{
			// RemoveUnsupportedSettings mutates the SearchSettings object it is given; it does not
			// copy it. After any search method below returns or throws, the caller's settings no
			// longer contain a CapitalizationWarning penalty. The FindPenalty check means settings
			// without that penalty are left untouched. A null settings throws
			// NullReferenceException here.
			if (settings.FindPenalty(PenaltyType.CapitalizationWarning) != null)
			{
				// Only the CapitalizationWarning penalty type is stripped. Other penalty types
				// pass to the server as the caller set them.
				settings.RemovePenalty(PenaltyType.CapitalizationWarning);
			}
		}

		///<summary>
		/// Searches the given language direction using the translation memory search (does not return scores).
		/// </summary>
		/// <param name="languageDirectionId">Identity of the language direction to search.</param>
		/// <param name="settings">User-supplied settings to use in this search.</param>
		/// <param name="segment">The source to use for this search.</param>
		/// <returns>A set of search results.</returns>
		public SearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
			Segment segment)
		{
			// This runs before the try and before any proxy exists. A NullReferenceException from
			// a null settings escapes without ProcessException or CleanupChannel, which is correct
			// because there is no channel yet. The penalty change is already made when the server
			// call starts.
			RemoveUnsupportedSettings(settings);
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.SearchSegment(languageDirectionId.Identity, settings, segment);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Searches the given language direction using the translation memory search (does not return penalties etc.).
		/// </summary>
		/// <param name="languageDirectionId">Identity of the language direction to search.</param>
		/// <param name="settings">User-supplied settings to use in this search.</param>
		/// <param name="segments">The sources to use for the search.</param>
		/// <returns>An array of SearchResults.</returns>
		/// <remarks>Results and the input segments map 1-1, i.e. the N:th result corresponds to the N:th input source segment.</remarks>
		public SearchResults[] SearchSegments(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
			Segment[] segments)
		{
			// The penalty is removed once for the whole batch. All segments are searched with the
			// same settings object.
			RemoveUnsupportedSettings(settings);
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.SearchSegments(languageDirectionId.Identity, settings, segments);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Searches the given language direction using the translation memory search with a mask (does not return penalties etc.).
		/// </summary>
		/// <param name="languageDirectionId">Identity of the language direction to search.</param>
		/// <param name="settings">User-supplied settings to use in this search.</param>
		/// <param name="segments">The sources to use for the search.</param>
		/// <param name="mask">The sources mask to use for the search. A true value means it is searchable.</param>
		/// <returns>An array of SearchResults.</returns>
		/// <remarks>Results and the input segments map 1-1, i.e. the N:th result corresponds to the N:th input source segment.</remarks>
		public SearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
			Segment[] segments, bool[] mask)
		{
			// The settings are stripped before the mask is used. The removal does not depend on
			// which segments are marked searchable.
			RemoveUnsupportedSettings(settings);
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.SearchSegmentsMasked(languageDirectionId.Identity, settings, segments, mask);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Searches the given language direction using the translation memory search.
		/// Searching TM by providing raw string instead of TranslationUnit or Segment.
		/// </summary>
		/// <param name="languageDirectionId">Identity of the language direction to search.</param>
		/// <param name="settings">Configuration of penalties, expansion algorithms and options to run these algorithms</param>
		/// <param name="segment">String source segment to search for, accessor method for the search.</param>
		/// <returns>Result return of query search.</returns>
		/// <remarks>
		/// <para>The source segment is passed in as a string. You can pass in your translation unit as string by accessing the translation unit source segments.</para>
		/// </remarks>
		public SearchResults SearchText(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, string segment)
		{
			// The settings are stripped here as in the other search methods. The raw string is
			// passed through unchanged, with no null or empty check here.
			RemoveUnsupportedSettings(settings);
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.SearchText(languageDirectionId.Identity, settings, segment);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Searches the given language direction using the translation memory search.
		/// Searching TM by providing TranslationMemory.
		/// </summary>
		/// <param name="languageDirectionId">Identity of the language direction to search.</param>
		/// <param name="settings">Configuration of penalties, expansion algorithms and options to run these algorithms</param>
		/// <param name="tu">Translation unit supplied as a query.</param>
		/// <returns>Search Results</returns>
		/// <remarks>The result object contains all the candidates that met the requirements (specified in the search setting) and their appropriate penalties. The Result object contains the top X candidates,
		/// where X is defined in the search settings as max_matches.</remarks>
		public SearchResults SearchTranslationUnit(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, 
			TranslationUnit tu)
		{
			// The settings are stripped before the query unit is sent. A caller that reuses the
			// settings object for another client sees the penalty already gone.
			RemoveUnsupportedSettings(settings);
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.SearchTranslationUnit(languageDirectionId.Identity, settings, tu);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Searches the given language direction with multiple translation queries TM search.
		/// </summary>
		/// <param name="languageDirectionId">Identity of the language direction to search.</param>
		/// <param name="settings">Configuration of penalties, expansion algorithms and options to run these algorithms</param>
		/// <param name="tus">Array of translation units for memory search.</param>
		/// <returns>Array of search results, one for each translation unit.</returns>
		public SearchResults[] SearchTranslationUnits(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, 
			TranslationUnit[] tus)
		{
			// The same in-place settings change applies to the batch overload.
			RemoveUnsupportedSettings(settings);
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.SearchTranslationUnits(languageDirectionId.Identity, settings, tus);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Searches the given language direction with multiple translation queries TM search with a mask.
		/// </summary>
		/// <param name="languageDirectionId">Identity of the language direction to search.</param>
		/// <param name="settings">Configuration of penalties, expansion algorithms and options to run these algorithms</param>
		/// <param name="tus">Array of translation units for memory search.</param>
		/// <param name="mask">The sources mask to use for the search. A true value means it is searchable.</param>
		/// <returns>Array of search results, one for each translation unit.</returns>
		public SearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, 
			TranslationUnit[] tus, bool[] mask)
		{
			// The masked batch overload gets the same in-place settings change. The lengths of tus
			// and mask are not compared here.
			RemoveUnsupportedSettings(settings);
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.SearchTranslationUnitsMasked(languageDirectionId.Identity, settings, tus, mask);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Updates a TranslationUnit. The UpdateTranslationUnit method updates a TranslationUnit in a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tu">The translation unit to update.</param>
		/// <returns>ImportResult containing data about result of update operation.</returns>
		public ImportResult UpdateTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu)
		{
			// This calls UpdateTranslationUnit. The unit must carry the identity that the server
			// matches on; this method does not check it.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.UpdateTranslationUnit(languageDirectionId.Identity, tu);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Updates multiple TranslationUnits. The UpdateTranslationUnits method updates TranslationUnit collection.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tus">Array of translation units to update.</param>
		/// <returns>Array of import results for the translation unit update.</returns>
		/// <remarks>Results and the input TUs map 1-1, i.e. the N:th result corresponds to the N:th input TU.
		/// Input translation units are accepted into systems when assigned a persistent path. Input TUs
		/// obtained as results are concrete, since they carry the persistent path. Input TUs may be
		/// shared or read-only, depending on the target system; those that are read-only will carry their
		/// path, but the input and the output objects will be different.</remarks>
		public ImportResult[] UpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus)
		{
			// This calls UpdateTranslationUnits as a single batch call. The results map 1-1 to
			// tus, as documented above.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.UpdateTranslationUnits(languageDirectionId.Identity, tus);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Apply a set of values to a translation unit.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="values">Values to set.</param>
		/// <param name="overwrite">True to overwrite existing field values for a set of one or more TUs.</param>
		/// <param name="tuId">An unique PersistentObjectToken that identifies the persistent path to the requested Translation Unit.</param>
		/// <returns>True if the operation completed successfully</returns>
		/// <remarks>
		/// <para>In this operation, all the fields in the default TU are overwritten; the default TU is empty initially. Custom field values, and the confirmation level and
		/// translation provenance information are set on a per-TU basis.</para>
		/// </remarks>
		public bool ApplyFieldsToTranslationUnit(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite,
			PersistentObjectToken tuId)
		{
			// This calls ApplyFieldsToTranslationUnit. overwrite is forwarded unchanged, and a
			// false result reports that nothing was applied.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.ApplyFieldsToTranslationUnit(languageDirectionId.Identity, values, overwrite, tuId);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Update a set of values for a set of TranslationUnits.
		/// </summary>
		/// <returns>Update the fields for a group of Translation Units.</returns>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="values">Values to set.</param>
		/// <param name="overwrite">True to overwrite existing field values for a set of one or more TUs.</param>
		/// <param name="tuIds">An array of unique <see cref="PersistentObjectToken"/> that identifies the persistent path to the requested Translation Units.</param>
		/// <returns>The number of TUs updated. This is usually the same as the number requested, but not always. The
		/// most common reason is that overwrite is FALSE and one or more of the indicated fields already
		/// has a value in the indicated TU.</returns>
		/// <remarks>
		/// <para>In this operation, all the fields in the default TU are overwritten; the default TU is empty initially. Custom field values, and the confirmation level and
		/// translation provenance information are set on a per-TU basis.</para>
		/// </remarks>
		public int ApplyFieldsToTranslationUnits(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite,
			PersistentObjectToken[] tuIds)
		{
			// This calls ApplyFieldsToTranslationUnits. With overwrite false the returned count
			// can be lower than tuIds.Length, as documented above.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				var channel = proxy as IClientChannel;
				if (channel != null) channel.OperationTimeout = TimeSpan.FromMinutes(MINUTES_10);
				return proxy.ApplyFieldsToTranslationUnits(languageDirectionId.Identity, values, overwrite, tuIds);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		#endregion

		#region FieldGroup

		///<summary>
		/// Gets all the fields with the given group.
		/// </summary>
		/// <param name="groupId">The group identity to filter on.</param>
		/// <returns>All the fields in the given group.</returns>
		public FieldEntity[] GetFieldsByGroupId(Guid groupId)
		{
			// This calls GetFieldsByGroupId. The group is identified by Guid, not Identity.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetFieldsByGroupId(groupId);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all the fields.
		/// </summary>
		/// <returns>All the fields.</returns>
		public FieldEntity[] GetFields()
		{
			// This calls GetFields. It takes no arguments and does no paging.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetFields();
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all the pick list items.
		/// </summary>
		/// <returns>Array of pick list entities.</returns>
		public PicklistItemEntity[] GetPickListItems()
		{
			// This calls GetPickListItems. It returns every pick list item in one call.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetPickListItems();
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		#endregion

		#region FieldGroupTemplate

		///<summary>
		/// Creates a new field group template.
		/// </summary>
		/// <param name="fieldGroupTemplate">The field group template.</param>
		/// <param name="resourceGroupPath">The UI resource group path.</param>
		/// <returns>The created field group template.</returns>
		/// <remarks>Only one of Id or UniqueId need to be set in the field group template to be created.</remarks>
		public FieldGroupTemplateEntity CreateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate, string resourceGroupPath)
		{
			// This calls CreateFieldGroupTemplate. Only one of Id or UniqueId needs to be set, as
			// documented above.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.CreateFieldGroupTemplate(fieldGroupTemplate, resourceGroupPath);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a field group template by path.
		/// </summary>
		/// <param name="path">The path of the field group template to retrieve.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>The field group template at the specified path.</returns>
		public FieldGroupTemplateEntity GetFieldGroupTemplateByPath(string path, string[] relationships)
		{
			// This calls GetFieldGroupTemplateByPath with path and relationships forwarded
			// unchanged.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetFieldGroupTemplateByPath(path, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all field group templates.
		/// </summary>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>All field group templates in the system.</returns>
		public FieldGroupTemplateEntity[] GetFieldGroupTemplates(string[] relationships)
		{
			// This calls GetFieldGroupTemplates, which returns every template with no paging here.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetFieldGroupTemplates(relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets the field group template with the given unique identity.
		/// </summary>
		/// <param name="uniqueId">The unique identity of the field group template to retrieve.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <returns>The field group template with the specified unique identity.</returns>
		public FieldGroupTemplateEntity GetFieldGroupTemplateByUniqueId(Guid uniqueId, string[] relationships)
		{
			// This calls GetFieldGroupTemplateByUniqueId, a lookup by Guid.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetFieldGroupTemplateByUniqueId(uniqueId, relationships);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Updates a field group template.
		/// </summary>
		/// <returns>The updated field group template.</returns>
		public FieldGroupTemplateEntity UpdateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate)
		{
			// This calls UpdateFieldGroupTemplate. Use the returned template for further work.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateFieldGroupTemplate(fieldGroupTemplate);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Deletes a FieldGroupTemplateEntity.
		/// </summary>
		public void DeleteFieldGroupTemplate(Identity id)
		{
			// This calls DeleteFieldGroupTemplate. No timeout override is set here.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteFieldGroupTemplate(id);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		#endregion

		#region LanguageResourceTemplate

		///<summary>
		/// Deletes a LanguageResourceTemplateEntity.
		/// </summary>
		public void DeleteLanguageResourceTemplate(Identity id)
		{
			// This calls DeleteLanguageResourceTemplate. No timeout override is set here.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteLanguageResourceTemplate(id);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all the language resources that are based on a template with the given identity.
		/// </summary>
		/// <param name="id">The identity of the language resource template.</param>
		/// <returns>All the language resources based on the given template.</returns>
		public LanguageResourceEntity[] GetLanguageResourcesByTemplateId(Identity id)
		{
			// This calls GetLanguageResourcesByTemplateId. It returns language resources, not
			// templates.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageResourcesByTemplateId(id);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a language resource template by unique identity.
		/// </summary>
		/// <param name="uniqueId">The unique identity of the language resource template to retrieve.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <param name="includeLanguageResourceData">True to includes all the language modeling data in the returned value. Any data in the return value might significantly degrade performance of the method.</param>
		/// <returns>The language resource template with the specified unique identity.</returns>
		public LanguageResourceTemplateEntity GetLanguageResourceTemplateByUniqueId(Guid uniqueId, string[] relationships,
			bool includeLanguageResourceData)
		{
			// This calls GetLanguageResourceTemplateByUniqueId. Setting
			// includeLanguageResourceData enlarges the response, as noted above.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageResourceTemplateByUniqueId(uniqueId, relationships, includeLanguageResourceData);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets a language resource template by path.
		/// </summary>
		/// <param name="path">The path of the language resource template to retrieve.</param>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <param name="includesLanguageResourceData">True to includes all the language modeling data in the returned value. Any data in the return value might significantly degrade performance of the method.</param>
		/// <returns>The language resource template at the specified path.</returns>
		public LanguageResourceTemplateEntity GetLanguageResourceTemplateByPath(string path, string[] relationships, bool includesLanguageResourceData)
		{
			// This calls GetLanguageResourceTemplateByPath. The flag is forwarded as
			// includesLanguageResourceData.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageResourceTemplateByPath(path, relationships, includesLanguageResourceData);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets an array of all default language resources.
		/// </summary>
		/// <returns>An array of the default language resources.</returns>
		/// <remarks>Empty culture name is "invariant" culture, which is used for any culture that is not specified.</remarks>
		public LanguageResourceEntity[] GetDefaultLanguageResources(string cultureName)
		{
			// This calls GetDefaultLanguageResources. cultureName is passed as given; the
			// empty-name case is described above.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetDefaultLanguageResources(cultureName);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Creates a new language resource template.
		/// </summary>
		/// <param name="languageResourceTemplateEntity">The language resource template.</param>
		/// <param name="resourceGroupPath">The UI resource group path.</param>
		/// <remarks>Only one of Id or UniqueId need to be set in the language resource template to be created.</remarks>
		public LanguageResourceTemplateEntity CreateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity, string resourceGroupPath)
		{
			// This calls CreateLanguageResourceTemplate and returns the created template.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.CreateLanguageResourceTemplate(languageResourceTemplateEntity, resourceGroupPath);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Updates an existing language resource template.
		/// </summary>
		/// <param name="languageResourceTemplateEntity">The language resource template to update.</param>
		/// <returns>The newly updated language resource template.</returns>
		public LanguageResourceTemplateEntity UpdateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity)
		{
			// This calls UpdateLanguageResourceTemplate and returns the updated template.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateLanguageResourceTemplate(languageResourceTemplateEntity);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets all the language resource templates in the system.
		/// </summary>
		/// <param name="relationships">Array of relationship entity names that should be loaded.</param>
		/// <param name="includesLanguageResourceData">True to includes all the language modeling data in the returned value. Any data in the return value might significantly degrade performance of the method.</param>
		/// <returns>All the language resource templates in the system.</returns>
		public LanguageResourceTemplateEntity[] GetLanguageResourceTemplates(string[] relationships,
			bool includesLanguageResourceData)
		{
			// This calls GetLanguageResourceTemplates. With the flag set, every template's data is
			// included in one response.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageResourceTemplates(relationships, includesLanguageResourceData);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		#endregion

		#region Import

		///<summary>
		/// Creates a new import record for a given translation memory definition.
		/// </summary>
		/// <param name="importInfo">The import target translation memory unique identity.</param>
		/// <returns>The newly created import entity.</returns>
		public ImportEntity CreateTranslationMemoryImport(ImportEntity importInfo)
		{
			// This calls CreateTranslationMemoryImport. It must be called before
			// QueueTranslationMemoryImport, which sends only the Id of the returned entity.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.CreateTranslationMemoryImport(importInfo);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Puts the import task in the server's queue (and returns the ImportEntity passed in).
		/// </summary>
		/// <param name="importInfo">The import entity that was previously created by calling CreateTranslationMemoryImport.</param>
		/// <param name="importFileName">The path to the import file on a resource accessible to the server, or a secure publish point on the server.</param>
		/// <returns>The newly queued import entity.</returns>
		public ImportEntity QueueTranslationMemoryImport(ImportEntity importInfo, string importFileName)
		{
			// The service call returns nothing. This method hands back the caller's own importInfo
			// object, which has not been refreshed from the server. Use
			// GetTranslationMemoryImportById to read the queued state.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				// Only importInfo.Id is sent. It is read inside the try, so a null importInfo
				// throws NullReferenceException after the proxy exists and still goes through the
				// general handler and cleanup. importFileName is not checked here.
				proxy.QueueTranslationMemoryImport(importInfo.Id, importFileName);
				// This returns the same instance that was passed in, so reference equality with
				// the argument holds.
				return importInfo;
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Puts the import task in the server's queue (and returns the ImportEntity passed in).
		/// </summary>
		/// <param name="importInfo">The import entity that was previously created by calling CreateTranslationMemoryImport.</param>
		/// <param name="importFileName">The path to the import file on a resource accessible to the server, or a secure publish point on the server.</param>
		/// <param name="recomputeFuzzyIndex">true to recompute fuzzy index, otherwise false.</param>
		/// <returns>The newly queued import entity.</returns>
		public ImportEntity QueueTranslationMemoryImport(ImportEntity importInfo, string importFileName, bool recomputeFuzzyIndex)
		{
			// This overload always throws and never contacts the server, whatever
			// recomputeFuzzyIndex is.
			throw new NotSupportedException();
		}

		///<summary>
		/// Gets an import record by its id.
		/// </summary>
		/// <param name="importId">The identity of the import entity to retrieve.</param>
		/// <returns>The import entity with the given id.</returns>
		public ImportEntity GetTranslationMemoryImportById(Identity importId)
		{
			// This calls GetTranslationMemoryImportById. Use it to read the import's current state
			// after queuing.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryImportById(importId);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		///<summary>
		/// Gets an import record by its work item unique id.
		/// </summary>
		/// <param name="workItemId">The unique id of the work item corresponding to the system-wide import operation.</param>
		/// <returns>The import entity with the given work item id.</returns>
		public ImportEntity GetTranslationMemoryImportByWorkItemUniqueId(Guid workItemId)
		{
			// This calls GetTranslationMemoryImportByWorkItemUniqueId, a lookup by the Guid of the
			// work item.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryImportByWorkItemUniqueId(workItemId);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		#endregion

		#region Export

		/// <summary>
		/// Queue an Export work item.
		/// </summary>
		/// <param name="export">The Export entity.</param>
		/// <returns>The newly created export entity.</returns>
		public ExportEntity QueueTranslationMemoryExport(ExportEntity export)
		{
			// This calls QueueTranslationMemoryExport. Unlike the import, it returns the server's
			// entity rather than the argument.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.QueueTranslationMemoryExport(export);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Gets the Export entity.
		/// </summary>
		/// <param name="exportId">The unique identity export entity to retrieve.</param>
		/// <returns>an export entity matching the exportId.</returns>
		public ExportEntity GetTranslationMemoryExportById(Identity exportId)
		{
			// This calls GetTranslationMemoryExportById. Callers can poll it before opening the
			// download stream.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryExportById(exportId);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Gets the Export entity.
		/// </summary>
		/// <param name="workItemId">The work item GUID to retrieve the export entity.</param>
		/// <returns>an export entity matching the exportId.</returns>
		public ExportEntity GetTranslationMemoryExportByWorkItemUniqueId(Guid workItemId)
		{
			// This calls GetTranslationMemoryExportByWorkItemUniqueId, a lookup by the Guid of the
			// work item.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryExportByWorkItemUniqueId(workItemId);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Gets the Export TMX as a stream.  The export must be complete and there must be a file resource associated with it.
		/// </summary>
		/// <remarks>
		/// IMPORTANT: It is the caller's responsibility to dispose the stream returned, in order to dispose of the web service connection.
		/// In the event of some failure, the connection will be closed some time later, typically in the calling thread's Finalize() method.
		/// </remarks>
		/// <param name="export">The export info entity.</param>
		/// <returns>a stream of the TMX bytes.</returns>
		public System.IO.Stream GetTranslationMemoryExportDownloadStream(ExportEntity export)
		{
			// The download key is built locally, for example
			// "Export\3f2504e0-4f89-11d3-9a0c-0305e82c3301.tmx" when UniqueId.Value holds that
			// Guid. The verbatim string keeps the backslash literal. InvariantCulture keeps the
			// formatting independent of the thread's culture. This line is outside any try, so a
			// null export fails here directly, with no fault conversion.
			string key = string.Format(System.Globalization.CultureInfo.InvariantCulture, @"Export\{0}.tmx", export.UniqueId.Value);
			// No proxy and no finally block are used here. OperationTimeout, ProcessException and
			// CleanupChannel do not apply. The streaming client uses the same identity cache and
			// base address as the proxy calls, so it addresses the same server with the same
			// identities.
			HttpStreamingServiceClient httpStreamingClient = new HttpStreamingServiceClient(IdentityCache, baseAddress);
			// The DownloadStream receives the streaming client, and nothing in this method
			// disposes it. Ownership passes to the caller together with the returned stream.
			return new DownloadStream(httpStreamingClient, STREAM_HANDLER_TYPE, key);
		}

		#endregion

		/// <summary>
		/// Gets licensing restrictions from the TM server
		/// </summary>
		/// <returns>A LicensingRestrictionsEntity</returns>
		public LicensingRestrictionsEntity GetLicensingRestrictions()
		{
			// This calls GetLicensingRestrictions with no arguments. The result comes entirely
			// from the server.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLicensingRestrictions();
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		#region Statistics

		/// <summary>
		/// This calls RecomputeFuzzyIndexStatistics. Like the rest of this region, it has no
		/// FaultException&lt;FaultDescription&gt; handler. A fault with that detail falls into the
		/// plain FaultException branch and is not turned into a LanguagePlatformException by this
		/// class's overload. No OperationTimeout is set either.
		/// </summary>
		public RecomputeStatisticsResult RecomputeFuzzyIndexStatistics(Identity translationMemoryId)
		{
			// The proxy handling is otherwise identical to the methods above: the flag comes from
			// ProcessException and the channel goes to CleanupChannel in the finally block.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.RecomputeFuzzyIndexStatistics(translationMemoryId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// This calls ScheduleRecomputeStatistics. It returns the scheduled operation entity as
		/// received. This method does not wait for the operation to run.
		/// </summary>
		public ScheduledOperationEntity ScheduleRecomputeStatistics(Identity translationMemoryId)
		{
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.ScheduleRecomputeStatistics(translationMemoryId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// This calls ReindexTranslationMemory by translation memory identity, not by language
		/// direction. It runs under the channel's existing timeout, unlike the iterator-based
		/// ReindexTranslationUnits.
		/// </summary>
		public void ReindexTranslationMemory(Identity translationMemoryId)
		{
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				proxy.ReindexTranslationMemory(translationMemoryId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// This calls ScheduleReindexTranslationMemory. It returns the scheduled operation entity,
		/// whose work item can later be looked up with GetScheduledOperation.
		/// </summary>
		public ScheduledOperationEntity ScheduleReindexTranslationMemory(Identity translationMemoryId)
		{
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.ScheduleReindexTranslationMemory(translationMemoryId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// Gets a scheduled operation for the specified work item unique id.
		/// </summary>
		/// <param name="workItemId">The unique id of the work item that is associated to the scheduled operation.</param>
		/// <returns>The scheduled operations, or an exception if not found.</returns>
		public ScheduledOperationEntity GetScheduledOperation(Guid workItemId)
		{
			// Only ServiceError and plain faults are distinguished here. Whether a missing work
			// item comes back as a null result or as a fault is decided by the server.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetScheduledOperation(workItemId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		/// <summary>
		/// This calls DeleteTranslationWorkItemsByUniqueIds. The whole array goes in one call.
		/// Null, empty or duplicate ids are not checked here.
		/// </summary>
		public void DeleteTranslationWorkItemsByUniqueIds(Guid[] workItemIds)
		{
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteTranslationWorkItemsByUniqueIds(workItemIds);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}

		#endregion
		#region  Right now we do not have an equal implementation with a 2014 TM server.

		/// <summary>
		/// Updating is required with a corresponding TM 2011 server. Here we simulate the refreshed behavior with
		/// the translationunitcount from TMdatabase table.
		/// </summary>
		public int UpdateTranslationUnitCount(LanguageDirectionIdentity languageDirectionId)
		{
			// This calls UpdateTranslationUnitCount. It takes a LanguageDirectionIdentity but
			// sends only its Identity. It does not set the 10-minute timeout that the translation
			// unit methods use.
			ITranslationMemoryAdministration proxy = null;
			bool faultOccurred = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateTranslationUnitCount(languageDirectionId.Identity);
			}
			catch (FaultException<FaultDescription> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (FaultException ex)
			{
				Exception convertedException = ProcessServiceException(ex);
				faultOccurred = ProcessException(convertedException);
				throw convertedException;
			}
			catch (Exception e)
			{
				faultOccurred = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, faultOccurred);
			}
		}


		/// <summary>
		/// Checks if serverversion is a 2014 TM. This function is required in the TmReader2014
		/// which is a shared class. Here we simply return false.
		/// </summary>
		public bool IsTMServer2014
		{
			// This is a constant. Shared code that branches on it always takes its non-2014 path
			// with this client.
			get { return false; }
		}

		#endregion



		/// <summary>
		/// Tell the system what server we are using! As part of changes required for moving between the TM 2011 server
		/// and the TM 2014 server this enum is set with the corresponding server version.  
		/// </summary>
		public TMServerVersion ServerVersion { get { return TMServerVersion.Server2011; } }

		/// <summary>
		/// This is not an override; it adds an overload for the FaultDescription detail type. It is
		/// chosen only where the caught variable is statically typed
		/// FaultException&lt;FaultDescription&gt;. Catch blocks typed
		/// FaultException&lt;ServiceError&gt; or plain FaultException never reach it.
		/// </summary>
		protected Exception ProcessServiceException(FaultException<FaultDescription> ex)
		{
			// Only the detail is passed on. The fault's own message and reason are not carried
			// into the new exception by this line.
			return new LanguagePlatformException(ex.Detail);
		}

		#region TmService.Sdk.TranslationMemoryAdministrationClientBase Members

		/// <summary>
		/// The base class calls this to build the exception for an unreachable service. The
		/// original fault is kept as the inner exception so its detail is not lost.
		/// </summary>
		protected override ServiceNotAvailableException CreateServiceNotAvailableException(FaultException innerException)
		{
			// The resource string is formatted with BaseAddress as argument {0}, so the message
			// names the server that could not be reached. string.Format without a culture uses the
			// current culture here.
			return new ServiceNotAvailableException(string.Format(StringResources.TmServiceNotAvailable, BaseAddress), innerException);

		}


		#endregion
	}
}
