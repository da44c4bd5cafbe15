using System;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using Garletor.Core.Api.DataAccess;
using Garletor.Enterprise2.Studio.Platform.Client.Communication;
using Garletor.Enterprise2.Studio.Platform.Client.HttpStreaming;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Helpers;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.Enterprise2.Studio.Platform.Client.IdentityModel;


namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client
{
	using Entities = Contracts.Entities;

	/// <summary>
	/// A client proxy of <see cref="ITranslationMemoryAdministration2014"/> which can be used remotely to create new translation memories.
	/// </summary>
	/// <seealso cref="Garletor.Enterprise2.Studio.Platform.Client.IdentityModel.IssuedTokenClientBase{Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Services.ITranslationMemoryAdministration2014}" />
	/// <seealso cref="Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.ITranslationMemoryAdministrationClient" />
	internal class InternalTranslationMemoryAdministrationClient :
	IssuedTokenClientBase<ITranslationMemoryAdministration2014>, ITranslationMemoryAdministrationClient
	{
		/// <summary>
		/// Assembly-qualified type name, "type, assembly", that the download stream passes to the
		/// streaming service to pick the server-side handler; it must match the server's type and
		/// assembly names exactly.
		/// </summary>
		private const String STREAM_HANDLER_TYPE = "Garletor.LanguagePlatform.ServerBasedTranslationMemory.Services.StreamHandler, Garletor.LanguagePlatform.ServerBasedTranslationMemory.Services";
		/// <summary>
		/// One scrubber shared by every search call on this client; it runs on the caller's
		/// SearchSettings object before each search is sent.
		/// </summary>
		private readonly SearchSettingsScrubber _settingsScrubber = new SearchSettingsScrubber();

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalTranslationMemoryAdministrationClient"/> class.
		/// </summary>
		/// <param name="servicePath">The service path.</param>
		public InternalTranslationMemoryAdministrationClient(String servicePath)
		: base(
			IdentityInfoCache.Default,
			servicePath,
			IdentityInfoCache.Default.Count > 0 ? IdentityInfoCache.Default.DefaultKey : null,
			null, false)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalTranslationMemoryAdministrationClient" /> class.
		/// </summary>
		/// <param name="servicePath">The service path.</param>
		/// <param name="baseAddress">The base address.</param>
		public InternalTranslationMemoryAdministrationClient(String servicePath, String baseAddress)
		: base(IdentityInfoCache.Default, servicePath, baseAddress, null, false)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalTranslationMemoryAdministrationClient" /> class.
		/// </summary>
		/// <param name="servicePath">The service path.</param>
		/// <param name="baseAddress">The base address.</param>
		/// <param name="credentials">The credentials.</param>
		public InternalTranslationMemoryAdministrationClient(String servicePath, String baseAddress, UserCredentials credentials)
		: base(IdentityInfoCache.Default, servicePath, baseAddress, credentials, false)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalTranslationMemoryAdministrationClient" /> class.
		/// </summary>
		/// <param name="servicePath">The service path.</param>
		/// <param name="baseAddress">The base address.</param>
		/// <param name="credentials">The credentials.</param>
		/// <param name="useCompression">if set to <c>true</c> [use compression].</param>
		public InternalTranslationMemoryAdministrationClient(String servicePath, String baseAddress, UserCredentials credentials, Boolean useCompression)
		: base(IdentityInfoCache.Default, servicePath, baseAddress, credentials, useCompression)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalTranslationMemoryAdministrationClient"/> class.
		/// </summary>
		/// <param name="servicePath">The service path.</param>
		/// <param name="identityCache">The identity cache.</param>
		public InternalTranslationMemoryAdministrationClient(String servicePath, IdentityInfoCache identityCache)
		: base(identityCache, servicePath, identityCache.Count > 0 ? identityCache.DefaultKey : null, null, false)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalTranslationMemoryAdministrationClient" /> class.
		/// </summary>
		/// <param name="servicePath">The service path.</param>
		/// <param name="identityCache">The identity cache.</param>
		/// <param name="baseAddress">The base address.</param>
		public InternalTranslationMemoryAdministrationClient(String servicePath, IdentityInfoCache identityCache, String baseAddress)
		: base(identityCache, servicePath, baseAddress, null, false)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalTranslationMemoryAdministrationClient" /> class.
		/// </summary>
		/// <param name="servicePath">The service path.</param>
		/// <param name="identityCache">The identity cache.</param>
		/// <param name="baseAddress">The base address.</param>
		/// <param name="credentials">The credentials.</param>
		public InternalTranslationMemoryAdministrationClient(String servicePath, IdentityInfoCache identityCache, String baseAddress, UserCredentials credentials)
		: base(identityCache, servicePath, baseAddress, credentials, false)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalTranslationMemoryAdministrationClient" /> class.
		/// </summary>
		/// <param name="servicePath">The service path.</param>
		/// <param name="identityCache">The identity cache.</param>
		/// <param name="baseAddress">The base address.</param>
		/// <param name="credentials">The credentials.</param>
		/// <param name="useCompression">if set to <c>true</c> [use compression].</param>
		public InternalTranslationMemoryAdministrationClient(String servicePath, IdentityInfoCache identityCache, String baseAddress, UserCredentials credentials, Boolean useCompression)
		: base(identityCache, servicePath, baseAddress, credentials, useCompression)
		{ }

		#region Database Server APIs
		/// <summary>
		/// Creates the database server in TM Server
		/// </summary>
		/// <param name="databaseServer">The database server.</param>
		/// <param name="resourceGroupPath">The resource group path.</param>
		/// <returns>Created DatabaseServer</returns>
		public Entities.DatabaseServerEntity CreateDatabaseServer(Entities.DatabaseServerEntity databaseServer, string resourceGroupPath)
		{
			// Every call follows this shape: get a proxy, call it, turn faults into client
			// exceptions, and always hand the channel to CleanupChannel. The proxy starts as null
			// so that the finally block still runs when GetProxy itself throws.
			var proxy = default(ITranslationMemoryAdministration2014);
			// Stays false unless a handler runs ProcessException. CleanupChannel uses it to choose
			// between abort and an orderly close.
			var abort = false;
			try
			{
				// GetProxy sits inside the try, so a failure to build the channel goes through the
				// same handlers and the finally block as a failed call.
				proxy = GetProxy();
				return proxy.CreateDatabaseServer(databaseServer, resourceGroupPath);
			}
			catch (FaultException<FaultDescription> e)
			{
				// The service fault becomes a client exception. Only that exception reaches the
				// caller; the FaultException is not rethrown.
				var pe = ProcessServiceException(e);
				// The converted exception is what decides the abort flag, not the raw fault. This
				// lets a fault that still leaves the channel usable close in the normal way.
				abort = ProcessException(pe);

				// throw pe starts a new stack trace at this line. The service fault is carried
				// only as far as ProcessServiceException keeps it.
				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				// A bare throw keeps the original stack trace, unlike the converted faults above.
				throw;
			}
			finally
			{
				// The as cast gives null when the proxy was never created or is not a
				// communication object. CleanupChannel is called in that case too.
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all the database servers
		/// </summary>
		/// <param name="relationships">The database server relationships.</param>
		/// <returns>Database Servers</returns>
		public Entities.DatabaseServerEntity[] GetDatabaseServers(string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetDatabaseServers(relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the database server using the Id
		/// </summary>
		/// <param name="databaseServerId">The database server id.</param>
		/// <param name="relationships">The database server relationships.</param>
		/// <returns>The Database Server</returns>
		public Entities.DatabaseServerEntity GetDatabaseServerById(Identity databaseServerId, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetDatabaseServerById(databaseServerId, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the database server using the Id
		/// </summary>
		/// <param name="databaseServerId">The database server id.</param>
		/// <param name="relationships">Tthe database server relationships.</param>
		/// <returns>The database server</returns>
		public Entities.DatabaseServerEntity GetDatabaseServerByUniqueId(Guid databaseServerId, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetDatabaseServerByUniqueId(databaseServerId, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the database server using the db path
		/// </summary>
		/// <param name="path">The database server path.</param>
		/// <param name="relationships">The database server relationships.</param>
		/// <returns>The database server</returns>
		public Entities.DatabaseServerEntity GetDatabaseServerByPath(string path, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetDatabaseServerByPath(path, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Updates a database server.
		/// </summary>
		/// <param name="databaseServer">The database server.</param>
		/// <returns>The database server</returns>
		public Entities.DatabaseServerEntity UpdateDatabaseServer(Entities.DatabaseServerEntity databaseServer)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateDatabaseServer(databaseServer);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Deletes the database server.
		/// </summary>
		/// <param name="databaseServer">The database server.</param>
		/// <param name="deleteContainers">If set to true, all containers that are in this database server and their translation memories are deleted.</param>
		public void DeleteDatabaseServer(Identity databaseServer, bool deleteContainers)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				// With deleteContainers true, the server also removes the containers and their
				// translation memories. The call is not undone on the client if it fails partway.
				proxy = GetProxy();
				proxy.DeleteDatabaseServer(databaseServer, deleteContainers);
				return;
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}
		#endregion

		#region Container APIs
		/// <summary>
		/// Creates the container in TM Server
		/// </summary>
		/// <param name="container">The container.</param>
		/// <param name="resourceGroupPath">The resource group path.</param>
		/// <returns>Created Container</returns>
		public Entities.ContainerEntity CreateContainer(Entities.ContainerEntity container, string resourceGroupPath)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.CreateContainer(container, resourceGroupPath);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the containers that are under the specified db server.
		/// </summary>
		/// <param name="databaseServerId">The database server id.</param>
		/// <param name="relationships">The container relationships.</param>
		/// <returns>Containers</returns>
		public Entities.ContainerEntity[] GetContainersByDatabaseServerId(Identity databaseServerId, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetContainersByDatabaseServerId(databaseServerId, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all containers.
		/// </summary>
		/// <param name="relationships">The container relationships.</param>
		/// <returns>Containers</returns>
		public Entities.ContainerEntity[] GetContainers(string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetContainers(relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the container using the Id
		/// </summary>
		/// <param name="containerId">The container Id.</param>
		/// <param name="relationships">The container relationships.</param>
		/// <returns>The container</returns>
		public Entities.ContainerEntity GetContainerById(Identity containerId, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetContainerById(containerId, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the container using the id
		/// </summary>
		/// <param name="containerId">The container id.</param>
		/// <param name="relationships">The container relationships.</param>
		/// <returns>The container</returns>
		public Entities.ContainerEntity GetContainerByUniqueId(Guid containerId, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetContainerByUniqueId(containerId, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the containers using the path
		/// </summary>
		/// <param name="path">The container path.</param>
		/// <param name="relationships">The container relationships.</param>
		/// <returns>The container</returns>
		public Entities.ContainerEntity GetContainerByPath(string path, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetContainerByPath(path, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Updates the container.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>The container</returns>
		public Entities.ContainerEntity UpdateContainer(Entities.ContainerEntity container)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateContainer(container);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Deletes the container.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="deleteContainerDatabase">If set to true delete container database</param>
		public void DeleteContainer(Identity id, bool deleteContainerDatabase)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteContainer(id, deleteContainerDatabase);
				return;
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}
		#endregion

		#region Translation memory APIs
		/// <summary>
		/// Gets the translation memories query filter
		/// </summary>
		/// <returns>The Filters</returns>
		public Entities.TranslationMemoryEntityQueryFilters GetTranslationMemoriesQueryFilters()
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoriesQueryFilters();
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the translation memories by query.
		/// </summary>
		/// <param name="query">The query.</param>
		/// <returns>The memories</returns>
		public Entities.PagedTranslationMemoryEntities GetTranslationMemoriesByQuery(Entities.TranslationMemoryEntityQuery query)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoriesByQuery(query);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all the translation memories.
		/// </summary>
		/// <param name="relationships">The translation memory relationships.</param>
		/// <param name="includeLanguageResourceData">If <c>true</c> all implicit big data is returned.</param>
		/// <param name="includeScheduledOperations">If <c>true</c> all implicit scheduled operations are returned.</param>
		/// <returns>Translation Memories</returns>
		public Entities.TranslationMemoryEntity[] GetTranslationMemories(string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemories(relationships, includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all the translation memories by related field template Id.
		/// </summary>
		/// <param name="fieldGroupTemplateId">The related field template Id.</param>
		/// <param name="relationships">The translation memory relationships.</param>
		/// <param name="includeLanguageResourceData">If <c>true</c> all implicit big data is returned.</param>
		/// <param name="includeScheduledOperations">If <c>true</c> all implicit scheduled operations are returned.</param>
		/// <returns>Translation Memories</returns>
		public Entities.TranslationMemoryEntity[] GetTranslationMemoriesByFieldGroupTemplateId(Identity fieldGroupTemplateId, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoriesByFieldGroupTemplateId(fieldGroupTemplateId, relationships, includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all the translation memories by related language resource template Id.
		/// </summary>
		/// <param name="languageResourceTemplateId">The related language resource template Id.</param>
		/// <param name="relationships">The translation memory relationships.</param>
		/// <param name="includeLanguageResourceData">If <c>true</c> all implicit big data is returned.</param>
		/// <param name="includeScheduledOperations">If <c>true</c> all implicit scheduled operations are returned.</param>
		/// <returns>Translation Memory</returns>
		public Entities.TranslationMemoryEntity[] GetTranslationMemoriesByLanguageResourceTemplateId(Identity languageResourceTemplateId, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoriesByLanguageResourceTemplateId(languageResourceTemplateId, relationships, includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the translation memory using the id
		/// </summary>
		/// <param name="id">The translation memory id.</param>
		/// <param name="relationships">The translation memory relationships.</param>
		/// <param name="includeLanguageResourceData">If <c>true</c> all implicit big data is returned.</param>
		/// <param name="includeScheduledOperations">If <c>true</c> all implicit scheduled operations are returned.</param>
		/// <returns>Translation Memory</returns>
		public Entities.TranslationMemoryEntity GetTranslationMemoryById(Identity id, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryById(id, relationships, includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Get the translation memory using the unique id
		/// </summary>
		/// <param name="uniqueId">The translation memory uniqueId.</param>
		/// <param name="relationships">The translation memory relationships.</param>
		/// <param name="includeLanguageResourceData">If <c>true</c> all implicit big data is returned.</param>
		/// <param name="includeScheduledOperations">If <c>true</c> all implicit scheduled operations are returned.</param>
		/// <returns>Translation Memory</returns>
		public Entities.TranslationMemoryEntity GetTranslationMemoryByUniqueId(Guid uniqueId, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryByUniqueId(uniqueId, relationships, includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Get the translation memory using the path
		/// </summary>
		/// <param name="path">The translation memory path.</param>
		/// <param name="relationships">The translation memory relationships.</param>
		/// <param name="includeLanguageResourceData">If <c>true</c> all implicit big data is returned.</param>
		/// <param name="includeScheduledOperations">If <c>true</c> all implicit scheduled operations are returned.</param>
		/// <returns>Translation Memory</returns>
		public Entities.TranslationMemoryEntity GetTranslationMemoryByPath(string path, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryByPath(path, relationships, includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Creates the translation memory.
		/// </summary>
		/// <param name="translationMemoryEntity">The translation memory entity.</param>
		/// <param name="resourceGroupPath">The resource group path.</param>
		/// <returns>Created Translation Memory.</returns>
		public Entities.TranslationMemoryEntity CreateTranslationMemory(Entities.TranslationMemoryEntity translationMemoryEntity, string resourceGroupPath)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.CreateTranslationMemory(translationMemoryEntity, resourceGroupPath);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Updates the translation memory.
		/// </summary>
		/// <param name="translationMemoryEntity">The translation memory entity.</param>
		/// <returns>The Translation Memory</returns>
		public Entities.TranslationMemoryEntity UpdateTranslationMemory(Entities.TranslationMemoryEntity translationMemoryEntity)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateTranslationMemory(translationMemoryEntity);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Deletes the translation memory.
		/// </summary>
		/// <param name="id">The translation memory id.</param>
		public void DeleteTranslationMemory(Identity id)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteTranslationMemory(id);
				return;
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the language direction by id.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="relationships">The language direction relationships.</param>
		/// <returns>The language direction</returns>
		public Entities.LanguageDirectionEntity GetLanguageDirectionById(Entities.LanguageDirectionIdentity languageDirectionId, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				// The service takes the inner Identity, so languageDirectionId must not be null. A
				// null here throws NullReferenceException before the call is made and goes through
				// the generic handler.
				return proxy.GetLanguageDirectionById(languageDirectionId.Identity, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the language directions by translationmemory id.
		/// </summary>
		/// <param name="id">The translation memory id.</param>
		/// <param name="relationships">The language direction relationships.</param>
		/// <returns>Language directions</returns>
		public Entities.LanguageDirectionEntity[] GetLanguageDirectionsByTranslationMemoryId(Identity id, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageDirectionsByTranslationMemoryId(id, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the translation memory by identifier.
		/// </summary>
		/// <param name="id">The container id.</param>
		/// <param name="relationships">The translation memory relationships.</param>
		/// <param name="includeLanguageResourceData">If <c>true</c> all implicit big data is returned.</param>
		/// <param name="includeScheduledOperations">If <c>true</c> all implicit scheduled operations are returned.</param>
		/// <returns>Translation Memories</returns>
		public Entities.TranslationMemoryEntity[] GetTranslationMemoryByContainerId(Identity id, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryByContainerId(id, relationships, includeLanguageResourceData, includeScheduledOperations);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// gets all translation memory names by container id.
		/// </summary>
		/// <param name="id">The container id.</param>
		/// <returns>Translation Memory names</returns>
		public string[] GetTranslationMemoryNamesByContainerId(Identity id)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryNamesByContainerId(id);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}
		#endregion

		#region translation unit APIs
		/// <summary>
		/// Deletes all translation units from a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <returns>The number of deleted translation units</returns>
		public int DeleteAllTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				// The timeout is raised only when the proxy also implements IClientChannel.
				// Otherwise the binding's default operation timeout applies.
				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					// Bulk translation unit operations can run a long time on the server. Ten
					// minutes replaces the binding default on this channel only, and the channel
					// is closed or aborted once the call ends.
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// languageDirectionId.Identity is read before the call, so a null direction throws
				// here and takes the generic handler path.
				return proxy.DeleteAllTranslationUnits(languageDirectionId.Identity);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Deletes the translation unit.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tuId">The translation unit id.</param>
		/// <returns><c>true</c> if the translation unit was deleted, <c>false</c> if it did not exist.</returns>
		public bool DeleteTranslationUnit(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId,
			Garletor.LanguagePlatform.TranslationMemory.PersistentObjectToken tuId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.DeleteTranslationUnit(languageDirectionId.Identity, tuId);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Deletes the translation units.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tuIds">The translation unit ids.</param>
		/// <returns>The number of deleted translation units</returns>
		public int DeleteTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.PersistentObjectToken[] tuIds)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.DeleteTranslationUnits(languageDirectionId.Identity, tuIds);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Deletes as many translation units as specified in an internal iterator.
		/// All deleted elements are removed from the iterator.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="iterator">Specifies which translation units in which order to delete.</param>
		/// <returns>The number of translation units that have been deleted.</returns>
		public int DeleteTranslationUnitsWithIterator(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, ref Garletor.LanguagePlatform.TranslationMemory.RegularIterator iterator)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// The iterator is passed by ref. After a successful call the caller's copy holds
				// the server's advanced position. If the call throws, the caller keeps the
				// iterator as it was.
				return proxy.DeleteTranslationUnitsWithIterator(languageDirectionId.Identity, ref iterator);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Edits a pre-defined set of TUs.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="editScript">The edit script.</param>
		/// <param name="updateMode">The update mode.</param>
		/// <param name="tuIds">Specifies which translation units to edit.</param>
		/// <returns>The number of edited TUs</returns>
		/// <exception cref="EditScriptException">The <see cref="TuMetaEdit"/> might cause TUs to exceed the maximum allowed meta size.
		/// This exception is also thrown if an error occurs for each processed translation unit.</exception>
		public int EditTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId,
			Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditScript editScript,
			Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditUpdateMode updateMode, Garletor.LanguagePlatform.TranslationMemory.PersistentObjectToken[] tuIds)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.EditTranslationUnits(languageDirectionId.Identity, editScript, updateMode, tuIds);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Edits as many translation units as specified in an internal iterator.
		/// The iterator is advanced accordingly.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="editScript">The edit script.</param>
		/// <param name="updateMode">The update mode.</param>
		/// <param name="iterator">Specifies which translation units in which order to delete.</param>
		/// <returns>The number of translation units that have been edited.</returns>
		/// <exception cref="EditScriptException">The <see cref="TuMetaEdit"/> might cause TUs to exceed the maximum allowed meta size.
		/// This exception is also thrown if an error occurs for each processed translation unit.</exception>
		public int EditTranslationUnitsWithIterator(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId,
			Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditScript editScript,
			Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditUpdateMode updateMode, ref Garletor.LanguagePlatform.TranslationMemory.RegularIterator iterator)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// The iterator is advanced by the server response. Loop by passing the returned
				// iterator back in until no more units are edited.
				return proxy.EditTranslationUnitsWithIterator(languageDirectionId.Identity, editScript, updateMode, ref iterator);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all duplicate translation units from a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="iter">The iterator specifying which translation units to return.</param>
		/// <returns>Array of duplicated translation units.</returns>
		public Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] GetDuplicateTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, ref Garletor.LanguagePlatform.TranslationMemory.DuplicateIterator iter)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// ref iter carries the duplicate search position across calls. Reuse the returned
				// value for the next batch.
				return proxy.GetDuplicateTranslationUnits(languageDirectionId.Identity, ref iter);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets a single translation unit from a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tuId">Persistent object ID of the Translation Unit to get. Cannot be null.</param>
		/// <returns>The requested translation unit.</returns>
		public Garletor.LanguagePlatform.TranslationMemory.TranslationUnit GetTranslationUnit(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.PersistentObjectToken tuId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.GetTranslationUnit(languageDirectionId.Identity, tuId);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all matching translation units from a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="iter">Iterator specifying which translation units to get and maintaining the traversal data.
		/// The array containing the results can contain fewer items than the iterator's batch size indicates.
		/// In this case it means that the iterator is at the end of the enumeration.</param>
		/// <returns>Translation units.</returns>
		public Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] GetTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, ref Garletor.LanguagePlatform.TranslationMemory.RegularIterator iter)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// A result shorter than the iterator's batch size means the enumeration has ended.
				// For example, a batch size of 100 that returns 37 units means no further call is
				// needed.
				return proxy.GetTranslationUnits(languageDirectionId.Identity, ref iter);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the number of translation units in the specified language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <returns>The number of translation units or -1 if the counting was cancelled.</returns>
		public int GetTuCount(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// -1 means counting was cancelled on the server. Check for it before using the
				// value as a count.
				return proxy.GetTuCount(languageDirectionId.Identity);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Takes as many translation units as specified in an internal iterator and applies the specified
		/// edit to them. The edited translation units are returned in the results array.
		/// The TUs are not saved nor modified in any way.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="editScript">The edit script.</param>
		/// <param name="iterator">Specifies which translation units in which order to edit.</param>
		/// <returns>The edited translation units.</returns>
		/// <exception cref="EditScriptException">The <see cref="TuMetaEdit"/> might cause TUs to exceed the maximum allowed meta size.
		/// This exception is also thrown if an error occurs for each processed translation unit.</exception>
		public Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] PreviewEditTranslationUnitsWithIterator(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditScript editScript, ref Garletor.LanguagePlatform.TranslationMemory.RegularIterator iterator)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// The edited units are returned but not saved, so this call leaves the translation
				// memory unchanged.
				return proxy.PreviewEditTranslationUnitsWithIterator(languageDirectionId.Identity, editScript, ref iterator);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Reindexes the fuzzy index for as many entries as defined by the internal iterator.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="iterator">The iterator with the current state.</param>
		/// <returns>True when all TUs have been reindexed, false is some more TUs remain to be processed.</returns>
		public bool ReindexTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// Returns false while units remain. Call again with the updated iterator until it
				// returns true.
				return proxy.ReindexTranslationUnits(languageDirectionId.Identity, ref iterator);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Updates translation units.
		/// For each TU in <paramref name="tus"/> the corresponding flag
		/// of <paramref name="mask"/> defines whether that unit must be updated.
		/// </summary>
		/// <remarks>
		/// <para>Each TU in <paramref name="tus"/> must have a <code>PersistentObjectToken</code>,
		/// otherwise the TU cannot be identified correctly.</para>
		/// <para>The ID of the TU with only an index parameter specified is ignored.</para>
		/// <para>For best performance, specify as many TUs as possible in one call.</para>
		/// <para>To enable the system administrator to refine the TM definition, diagnostic messages are sent
		/// at predefined trace levels. A full list of trace levels and trace messages can be found in the product documentation for TMs
		/// of type <code>FileBasedTranslationMemory</code>.</para>
		/// </remarks>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tus">The translation units to update, must match the flags in <paramref name="mask"/></param>
		/// <param name="mask">The update mask, contains for each TU in <paramref name="tus"/> a
		/// flag if that TU should be updated.</param>
		/// <returns>Information about the results of the operation. The array of import results indices directly map to the original
		/// TU array and mask structure. <c>ImportResult.IsUpdated</c> is false for TUs whose mask flags was false and for
		/// unsuccessfully updated TUs.</returns>
		/// <exception cref="TranslationMemoryException">If an error is encountered that prevents
		/// the translation memory to be updated, e.g. on disk I/O errors. In this case the <c>Data</c> dictionary contains
		/// a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="OperationStatusException">If the TU caused write errors in both read and write language
		/// direction; in this case the <c>Data</c> dictionary contains a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="FilesystemAccessException">If the underlying disk was full. The <paramref name="tus"/> translation units may
		/// have been partially remove (depends on the size of the translation unit being updated) because the method ends with commit.
		/// The data dictionary contains two key/value pairs: "PersistentId" whose corresponding value identifies the <paramref name="tus">TranslationUnit</paramref>
		/// that triggered the exception plus "TranslationUnitsAdded" whose corresponding value is the number of TUs that have been successfully added.
		/// If you catch such an exception and the TM is being updated in background, you should re-index the TM.</exception>
		/// <exception cref="EntryPointNotFoundException">If the method is not supported for the given translation memory, e.g. does not
		/// support verification of TUs.</exception>
		public Garletor.LanguagePlatform.TranslationMemory.ImportResult[] UpdateTranslationUnitsMasked(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] tus, bool[] mask)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// tus and mask are matched by index. Result index i refers to tus[i], and entries
				// whose mask flag is false come back as not updated.
				return proxy.UpdateTranslationUnitsMasked(languageDirectionId.Identity, tus, mask);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Checks wether the translation unit with the the specified id already exists. If it exists, it will be updated.
		/// This method doesn’t create a new translation id, in fact the id of the given translation unit must exist on the server.
		/// The translation unit with the specified id will be updated. This means that it will be replaced under the same
		/// identity as the existing one. If not exists it will be added.
		/// </summary>
		/// <remarks>
		/// <para>It is not checked wether the translation unit to update truly exists, due to the performance hit this would
		/// introduce. Instead it is ensured that no multiple translation units with the same id exist after this operation.</para>
		/// <para>Each TU in <paramref name="tus"/> must have a <code>PersistentObjectToken</code>,
		/// otherwise the TU cannot be identified correctly, and an exception is thrown for each TU missing an ID.</para>
		/// <para>For best performance, specify as many TUs as possible in one call.</para>
		/// <para>To enable the system administrator to refine the TM definition, diagnostic messages are sent
		/// at predefined trace levels. A full list of trace levels and trace messages can be found in the product documentation for TMs
		/// of type <code>FileBasedTranslationMemory</code>.</para>
		/// </remarks>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tus">The translation units to update.</param>
		/// <param name="previousTranslationHashes">A previously returned array of <c>TranslationUnit.PreviousTranslationHash</c>.
		/// The translation unit is updated only if the hashes match. If this parameter is <c>null</c> no optimistic locking
		/// is used and the translation units will be updated regardless.</param>
		/// <param name="settings">The import settings (null for default settings).</param>
		/// <returns>Information about the results of the operation.The array of import results indices directly map to the original
		/// TU array and mask structure. <c>ImportedTu.Updated</c> is false for TUs whose mask flags was false and for
		/// unsuccessfully updated TUs.</returns>
		/// <exception cref="TranslationMemoryException">If an error is encountered that prevents
		/// the translation memory to be updated, e.g. on disk I/O errors. In this case the <c>Data</c> dictionary contains
		/// a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="OperationStatusException">If the TU caused write errors in both read and write language
		/// direction; in this case the <c>Data</c> dictionary contains a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="SoftVerificationException">If the method is used to add duplicate TUs and <paramref name="allowDuplicates"/>
		/// is not true.</exception>
		/// <exception cref="OptimisticLockException">If one of the translation units in the <paramref name="tus"/> parameter has a changed hash
		/// indicating that it was externally updated.</exception>
		/// <exception cref="FilesystemAccessException">If the underlying disk was full. The method ends with commit and the data dictionary
		/// contains one key/value pair whose key is "TranslationUnitsAdded" and value the number of TUs added. If you catch
		/// such an exception and the TM is being updated in background, you should re-index the TM.</exception>
		/// <exception cref="EntryPointNotFoundException">If the method is not supported for the given translation memory, e.g. does not
		/// support verification of TUs.</exception>
		public Garletor.LanguagePlatform.TranslationMemory.ImportResult[] AddOrUpdateTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] tus, int[] previousTranslationHashes, Garletor.LanguagePlatform.TranslationMemory.ImportSettings settings)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// previousTranslationHashes set to null turns off the optimistic lock check. When
				// given, each hash is compared with the unit at the same index.
				return proxy.AddOrUpdateTranslationUnits(languageDirectionId.Identity, tus, previousTranslationHashes, settings);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Checks wether the translation units with the the specified ids already exist. If so they will be updated.
		/// This method doesn’t create new translation ids, in fact the ids of the given translation units must exist on the server.
		/// The translation units with the specified ids will be updated, this means that they will be replaced under the same
		/// identity. If not exist they will be added.
		/// The mask allows to specify which translation units are to be updated (based on verify) and which ones are simply
		/// to be added according to the duplicate handling in import settings.
		/// </summary>
		/// <remarks>
		/// <para>It is not checked wether the translation units to update truly exist, due to the performance hit this would
		/// introduce. Instead it is ensured that no multiple translation unit with the same id exist after this operation.</para>
		/// <para>Each TU flagged in <paramref name="mask"/> must have a <code>PersistentObjectToken</code>, otherwise the TU cannot be identified
		/// correctly, and an exception is thrown for each TU missing an ID.</para>
		/// <para>For best performance, specify as many TUs as possible in one call.</para>
		/// <para>To enable the system administrator to refine the TM definition, diagnostic messages are sent
		/// at predefined trace levels. A full list of trace levels and trace messages can be found in the product documentation for TMs
		/// of type <code>FileBasedTranslationMemory</code>.</para>
		/// </remarks>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tus">The translation units to update.</param>
		/// <param name="previousTranslationHashes">A previously returned array of <c>TranslationUnit.PreviousTranslationHash</c>.
		/// The translation unit is updated only if the hashes match. If this parameter is <c>null</c> no optimistic locking
		/// is used and the translation units will be updated regardless.</param>
		/// <param name="settings">The import settings (null for default settings).</param>
		/// <param name="mask">The update mask (null for default mask).</param>
		/// <returns>Information about the results of the operation. The array of import results indices directly map to the original
		/// TU array and mask structure.. <c>ImportedTu.Updated</c> is true for updated TUs. Unprocessed and unsuccessfully
		/// processed translation units' ImportedTu.Updated flag are set to false. Therefore all ImportedTu.Updated = true
		/// indicate a successful process in the mask. ImportedTu.Error is populated with the error information if available
		///</returns>
		/// <exception cref="TranslationMemoryException">If an error is encountered that prevents the translation memory to be
		/// updated, e.g. on disk I/O errors. In this case the <c>Data</c> dictionary contains a key Errors to denote how many errors
		/// occurred.</exception>
		/// <exception cref="OperationStatusException">If the TU caused write errors in both read and write language direction;
		/// in this case the <c>Data</c> dictionary contains a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="SoftVerificationException">If the method is used to add duplicate TUs and <paramref name="allowDuplicates"/>
		/// is not true.</exception>
		/// <exception cref="OptimisticLockException">If one of the translation units in the <paramref name="tus"/> parameter has a changed hash
		/// indicating that it was externally updated.</exception>
		/// <exception cref="FilesystemAccessException">If the underlying disk was full. The method ends with commit and the data dictionary
		/// contains one key/value pair whose key is "TranslationUnitsAdded" and value the number of TUs added. If you catch
		/// such an exception and the TM is being updated in background, you should re-index the TM.</exception>
		/// <exception cref="DataDictionaryFormatException">If the data dictionary is inconsistent. This can happen if the mask specifies a TU
		/// to be updated which however does not have an ID. IDs for translation units to update must be specified properly in
		/// the <see cref="TranslationUnit"/>translation unit structure</exception>
		/// <exception cref="EntryPointNotFoundException">If the method is not supported for the given translation memory, e.g. does not
		/// support verification of TUs.</exception>
		public Garletor.LanguagePlatform.TranslationMemory.ImportResult[] AddOrUpdateTranslationUnitsMasked(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] tus, int[] previousTranslationHashes, Garletor.LanguagePlatform.TranslationMemory.ImportSettings settings, bool[] mask)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// Units flagged in mask are updated by id. Unflagged units are added according to
				// the duplicate handling in settings, so each flagged unit needs a persistent id.
				return proxy.AddOrUpdateTranslationUnitsMasked(languageDirectionId.Identity, tus, previousTranslationHashes, settings, mask);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Adds a translation unit to a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tu">The translation unit.</param>
		/// <param name="settings">The import settings (null for default settings).</param>
		/// <returns>Returns the result information.ContainingStructures This structure is filled
		/// with <c>null</c> and <c>Updated</c> flag is set to false if an error occurred.</returns>
		/// <exception cref="TranslationMemoryException">If an error is encountered that prevents
		/// the translation memory to be updated, e.g. on disk I/O errors. In this case the <c>Data</c> dictionary contains
		/// a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="OperationStatusException">If the TU caused write errors in both read and write language
		/// direction; in this case the <c>Data</c> dictionary contains a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="SoftVerificationException">If the method is used to add duplicate TUs and <paramref name="allowDuplicates"/>
		/// is not true. The IDs of the existing identical translation units are returned in the <c>Data</c> dictionary.
		/// The key is the constant "DuplicateID".</exception>
		/// <exception cref="FilesystemAccessException">If the underlying disk was full. The method ends with commit and the data dictionary
		/// contains one key/value pair whose key is "TranslationUnitsAdded" and value the number of TUs added. If you catch
		/// such an exception and the TM is being updated in background, you should re-index the TM.</exception>
		public Garletor.LanguagePlatform.TranslationMemory.ImportResult AddTranslationUnit(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit tu, Garletor.LanguagePlatform.TranslationMemory.ImportSettings settings)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// A null settings argument is forwarded as-is, and the server then applies its
				// default import settings.
				return proxy.AddTranslationUnit(languageDirectionId.Identity, tu, settings);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Adds a list of translation units to a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tus">The translation units.</param>
		/// <param name="settings">The import settings (null for default settings).</param>
		/// <returns>Information about how the translation units were handled. The array of import results indices directly map to the original
		/// TU array and mask structure.  If a unit was not added because it was a duplicate, the array will contain a reference to the existing matched duplicate in
		/// <c>(ImportResult.DuplicateOf).</c>If an error is encountered that prevents the translation unit to be
		/// added, e.g. on disk I/O errors then <c>(ImportResult.Error</c> will hold the exception. </returns>
		/// <exception cref="TranslationMemoryException">If an error is encountered that prevents
		/// the translation memory to be updated, e.g. on disk I/O errors. In this case the <c>Data</c> dictionary contains
		/// a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="OperationStatusException">If the TU caused write errors in both read and write language
		/// direction; in this case the <c>Data</c> dictionary contains a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="FilesystemAccessException">If the underlying disk was full. The <paramref name="tus"/>translation units may
		/// have partially been added because the method ends with commit. The data dictionary contains two
		/// key/value pairs: "FirstSkippedIndex" whose corresponding value identifies the <paramref name="tus"/>translation unit that
		/// triggered the exception plus "TranslationUnitsAdded" whose corresponding value is the number of TUs that have
		/// been successfully added. If you catch such an exception and the TM is being updated in background,
		/// you should re-index the TM.</exception>
		public Garletor.LanguagePlatform.TranslationMemory.ImportResult[] AddTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] tus, Garletor.LanguagePlatform.TranslationMemory.ImportSettings settings)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// Result entries map by index to tus. A skipped duplicate points to the existing
				// unit instead of failing the batch.
				return proxy.AddTranslationUnits(languageDirectionId.Identity, tus, settings);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Adds a list of translation units to a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tus">The translation units.</param>
		/// <param name="settings">The import settings (null for default settings).</param>
		/// <param name="mask">The mask identifying which TUs are to be added.</param>
		/// <returns>Information about how the translation units were handled. The array of import results indices directly map to the original
		/// TU array and mask structure.
		/// If a unit was not added because it was a duplicate, the array will contain a reference to the existing matched duplicate in
		/// <c>(ImportResult.DuplicateOf).</c>If an error is encountered that prevents the translation unit to be
		/// added, e.g. on disk I/O errors then <c>(ImportResult.Error</c> will hold the exception. </returns>
		/// <exception cref="TranslationMemoryException">If an error is encountered that prevents the translation memory
		/// to be updated, e.g. on disk I/O errors. In this case the <c>Data</c> dictionary contains a key Errors to
		/// denote how many errors occurred.</exception>
		/// <exception cref="OperationStatusException">If the TU caused write errors in both read and write language direction;
		/// in this case the <c>Data</c> dictionary contains a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="FilesystemAccessException">If the underlying disk was full. The <paramref name="tus"/> translation units may have
		/// partially been added because the method ends with commit. The data dictionary contains two key/value pairs:
		/// "FirstSkippedIndex" whose corresponding value identifies the <paramref name="tus"/>translation unit that triggered
		/// the exception plus "TranslationUnitsAdded" whose corresponding value is the number of TUs that have been
		/// successfully added. If you catch such an exception and the TM is being updated in background, you
		/// should re-index the TM.</exception>
		/// <exception cref="DataDictionaryFormatException">If an entry in the mask is <c>true</c> but the corresponding element
		/// in the <paramref name="tus"/> array is <c>null</c>.</exception>
		public Garletor.LanguagePlatform.TranslationMemory.ImportResult[] AddTranslationUnitsMasked(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] tus, Garletor.LanguagePlatform.TranslationMemory.ImportSettings settings, bool[] mask)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// A true mask entry whose unit is null is rejected by the server.
				return proxy.AddTranslationUnitsMasked(languageDirectionId.Identity, tus, settings, mask);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Searches for translation units similar to the given segment using the search settings.
		/// Any attributes that may be attached to the segment are ignored.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="settings">The settings.</param>
		/// <param name="segment">The segment.</param>
		/// <exception cref="ConcordanceSearchSettingsFormatException">The concordance search attribute on the <paramref name="segment"/> is invalid.</exception>
		/// <returns>The search results.</returns>
		public Garletor.LanguagePlatform.TranslationMemory.SearchResults SearchSegment(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.SearchSettings settings, Garletor.LanguagePlatform.Core.Segment segment)
		{
			// Scrubbing runs before the try, so it changes the caller's settings object even if
			// the call later fails. An exception thrown by the scrubber skips the fault handlers
			// and channel cleanup, because no channel exists yet.
			_settingsScrubber.Scrub(settings);

			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// Attributes attached to the segment are not used for matching.
				return proxy.SearchSegment(languageDirectionId.Identity, settings, segment);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Batch operation of SearchSegment.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="settings">The settings.</param>
		/// <param name="segments">The segments.</param>
		/// <returns>The search results.</returns>
		public Garletor.LanguagePlatform.TranslationMemory.SearchResults[] SearchSegments(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.SearchSettings settings, Garletor.LanguagePlatform.Core.Segment[] segments)
		{
			// One scrubbed settings object applies to every segment in the batch.
			_settingsScrubber.Scrub(settings);

			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.SearchSegments(languageDirectionId.Identity, settings, segments);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Batch operation of SearchSegment.
		/// For each segment in <paramref name="segments"/> the corresponding flag
		/// of <paramref name="mask"/> defines whether that segment is to be searched.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="settings">The settings.</param>
		/// <param name="segments">The segments.</param>
		/// <param name="mask">The mask.</param>
		/// <returns>The search results.</returns>
		public Garletor.LanguagePlatform.TranslationMemory.SearchResults[] SearchSegmentsMasked(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.SearchSettings settings, Garletor.LanguagePlatform.Core.Segment[] segments, bool[] mask)
		{
			// The mask chooses, by index, which segments are searched. Results line up with
			// segments by index.
			_settingsScrubber.Scrub(settings);

			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.SearchSegmentsMasked(languageDirectionId.Identity, settings, segments, mask);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Searches for translation units similar to the given text using the search settings.
		/// Any attributes that may be attached to the segment are ignored.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="settings">The settings.</param>
		/// <param name="segment">The segment.</param>
		/// <returns>The search results.</returns>
		public Garletor.LanguagePlatform.TranslationMemory.SearchResults SearchText(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.SearchSettings settings, String segment)
		{
			// Settings are scrubbed here just as for segment searches, so text and segment
			// searches send the same adjusted settings.
			_settingsScrubber.Scrub(settings);

			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.SearchText(languageDirectionId.Identity, settings, segment);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Searches for translation units similar to the given translation unit using the search settings.
		/// Also system and user fields are used when searching the translation unit.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="settings">The settings.</param>
		/// <param name="tu">The tu.</param>
		/// <returns>The search results.</returns>
		public Garletor.LanguagePlatform.TranslationMemory.SearchResults SearchTranslationUnit(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.SearchSettings settings, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit tu)
		{
			// Unlike a plain segment search, the system and user fields of tu take part in
			// matching.
			_settingsScrubber.Scrub(settings);

			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.SearchTranslationUnit(languageDirectionId.Identity, settings, tu);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Batch operation of SearchTranslationUnit.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="settings">The settings.</param>
		/// <param name="tus">The tus.</param>
		/// <returns>The search results.</returns>
		public Garletor.LanguagePlatform.TranslationMemory.SearchResults[] SearchTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.SearchSettings settings, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] tus)
		{
			_settingsScrubber.Scrub(settings);

			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.SearchTranslationUnits(languageDirectionId.Identity, settings, tus);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Batch operation of SearchTranslationUnit specifying which index in the translation units array should be searched.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="settings">The settings.</param>
		/// <param name="tus">The tus.</param>
		/// <param name="mask">The mask.</param>
		/// <returns>The search result.</returns>
		public Garletor.LanguagePlatform.TranslationMemory.SearchResults[] SearchTranslationUnitsMasked(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.SearchSettings settings, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] tus, bool[] mask)
		{
			// The mask chooses by index which units are searched. Results line up with tus.
			_settingsScrubber.Scrub(settings);

			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.SearchTranslationUnitsMasked(languageDirectionId.Identity, settings, tus, mask);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Updates a translation unit.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tu">The translation unit.</param>
		/// <returns>Returns the result information.ContainingStructures This structure is filled
		/// with <c>null</c> and <c>Updated</c> flag is set to false if an error occurred.</returns>
		/// <exception cref="TranslationMemoryException">If an error is encountered that prevents the translation memory to
		/// be updated, e.g. on disk I/O errors. In this case the <c>Data</c> dictionary contains a key Errors to denote how
		/// many errors occurred.</exception>
		/// <exception cref="OperationStatusException">If the TU caused write errors in both read and write language direction;
		/// in this case the <c>Data</c> dictionary contains a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="FilesystemAccessException">If the underlying disk was full. The TU may have been partially added because the method ends with commit.
		/// The data dictionary contains one key/value pair whose key is "TranslationUnitsAdded" and value
		/// the number of TUs added. If you catch such an exception and the TM is being updated in background,
		/// you should re-index the TM.</exception>
		public Garletor.LanguagePlatform.TranslationMemory.ImportResult UpdateTranslationUnit(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit tu)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// A failed update comes back in the result with Updated set to false, not as an
				// exception, unless the whole write fails.
				return proxy.UpdateTranslationUnit(languageDirectionId.Identity, tu);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Updates a set of translation units.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="tus">The translation units.</param>
		/// <returns>Information about the results of the operation. <c>ImportResult.IsUpdated</c> is false for TUs with errors.
		/// </returns>
		/// <exception cref="TranslationMemoryException">If an error is encountered that prevents the translation memory to
		/// be updated, e.g. on disk I/O errors. In this case the <c>Data</c> dictionary contains a key Errors to denote how
		/// many errors occurred.</exception>
		/// <exception cref="OperationStatusException">If the TU caused write errors in both read and write language direction;
		/// in this case the <c>Data</c> dictionary contains a key Errors to denote how many errors occurred.</exception>
		/// <exception cref="FilesystemAccessException">If the underlying disk was full. The <paramref name="tus"/> translation units may
		/// have been partially updated because the method ends with commit. The data dictionary contains two
		/// key/value pairs: "PersistentId" whose corresponding value identifies the <paramref name="tus">TranslationUnit</paramref>
		/// that triggered the exception plus "TranslationUnitsAdded" whose corresponding value is the number of TUs that have
		/// been successfully added. If you catch such an exception and the TM is being updated in background,
		/// you should re-index the TM.</exception>
		/// <exception cref="EntryPointNotFoundException">If the method is not supported for the given translation memory, e.g. does not
		/// support verification of TUs.</exception>
		public Garletor.LanguagePlatform.TranslationMemory.ImportResult[] UpdateTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] tus)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				return proxy.UpdateTranslationUnits(languageDirectionId.Identity, tus);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Applies the <c>FieldValues</c> to the specified translation units.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="values">The values to update.</param>
		/// <param name="overwrite">Indicates whether previous values should be overwritten.</param>
		/// <param name="tuId">Which translation unit to modify. Cannot be null.</param>
		/// <returns><c>true</c> if the translation unit was updated, <c>false</c> if it did not exist.</returns>
		/// <exception cref="DataDictionaryFormatException">If one of the <paramref name="values"/> is not recognized as valid field for this
		/// translation memory.</exception>
		/// <exception cref="FilesystemAccessException">If the underlying disk was full. The <paramref name="tuId">TranslationUnit</paramref> may have been
		/// partially updated because the method ends with commit. The data dictionary contains one key/value pair whose key is "PersistentId" and
		/// value the ID of the translation unit which could not be updated. If you catch such an exception and the TM is being updated in background,
		/// you should re-index the TM.</exception>
		public bool ApplyFieldsToTranslationUnit(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.FieldValues values, bool overwrite, Garletor.LanguagePlatform.TranslationMemory.PersistentObjectToken tuId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// Returns false when no unit with tuId exists. A field name the memory does not
				// recognise is rejected by the server.
				return proxy.ApplyFieldsToTranslationUnit(languageDirectionId.Identity, values, overwrite, tuId);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);

			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Applies the <c>FieldValues</c> to all specified translation units.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <param name="values">The values to update.</param>
		/// <param name="overwrite">Indicates whether previous values should be overwritten.</param>
		/// <param name="tuIds">Specifies which translation units to update.</param>
		/// <returns>The number of successfully updated translation units.</returns>
		/// <exception cref="DataDictionaryFormatException">If one of the <paramref name="values"/> is not recognized as valid field for this
		/// translation memory.</exception>
		/// <exception cref="FilesystemAccessException">If the underlying disk was full. The <paramref name="tuIds">TranslationUnits</paramref> may have been
		/// partially updated because the method ends with commit. The data dictionary contains one key/value pair whose key is "PersistentId" and value the ID
		/// of the translation unit which could not be updated. If you catch such an exception and the TM is being updated in background, you should
		/// re-index the TM.</exception>
		public int ApplyFieldsToTranslationUnits(Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities.LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.FieldValues values, bool overwrite, Garletor.LanguagePlatform.TranslationMemory.PersistentObjectToken[] tuIds)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();

				var channel = proxy as IClientChannel;

				if (channel != null)
				{
					channel.OperationTimeout = TimeSpan.FromMinutes(10);
				}

				// The return value counts only the units actually updated, so it can be lower than
				// tuIds.Length.
				return proxy.ApplyFieldsToTranslationUnits(languageDirectionId.Identity, values, overwrite, tuIds);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		#endregion

		#region Field APIs
		/// <summary>
		/// gets the TM fields in a field group based on group id
		/// </summary>
		/// <param name="groupId">The group id.</param>
		/// <returns>Translation Memory Fields</returns>
		public Entities.FieldEntity[] GetFieldsByGroupId(Guid groupId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetFieldsByGroupId(groupId);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all TM fields
		/// </summary>
		/// <returns>Translation Memory Fields</returns>
		public Entities.FieldEntity[] GetFields()
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetFields();
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all TM picklist items
		/// </summary>
		/// <returns>Translation Memory picklist items</returns>
		public Entities.PicklistItemEntity[] GetPickListItems()
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetPickListItems();
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}
		#endregion

		#region Field group template APIs
		/// <summary>
		/// Create the new field group template
		/// </summary>
		/// <param name="fieldGroupTemplate">Field group template to be created.</param>
		/// <param name="resourceGroupPath">The resource group path.</param>
		/// <returns>Created field group template.</returns>
		public Entities.FieldGroupTemplateEntity CreateFieldGroupTemplate(Entities.FieldGroupTemplateEntity fieldGroupTemplate, string resourceGroupPath)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.CreateFieldGroupTemplate(fieldGroupTemplate, resourceGroupPath);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Get the field group template using the path
		/// </summary>
		/// <param name="path">The field group template path.</param>
		/// <param name="relationships">The field group template relationships.</param>
		/// <returns>The filed group template</returns>
		public Entities.FieldGroupTemplateEntity GetFieldGroupTemplateByPath(string path, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetFieldGroupTemplateByPath(path, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all the field group templates.
		/// </summary>
		/// <param name="relationships">The field group template relationships.</param>
		/// <returns>The field group templates</returns>
		public Entities.FieldGroupTemplateEntity[] GetFieldGroupTemplates(string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetFieldGroupTemplates(relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Get the field group template by unique id
		/// </summary>
		/// <param name="uniqueId">The field group template UniqueId.</param>
		/// <param name="relationships">The field group template relationships.</param>
		/// <returns>The field group template</returns>
		public Entities.FieldGroupTemplateEntity GetFieldGroupTemplateByUniqueId(Guid uniqueId, string[] relationships)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetFieldGroupTemplateByUniqueId(uniqueId, relationships);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Updates the field group template.
		/// </summary>
		/// <param name="fieldGroupTemplate">The field group template.</param>
		/// <returns>Updated field group template</returns>
		public Entities.FieldGroupTemplateEntity UpdateFieldGroupTemplate(Entities.FieldGroupTemplateEntity fieldGroupTemplate)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateFieldGroupTemplate(fieldGroupTemplate);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Deletes the field group template.
		/// </summary>
		/// <param name="id">The field group template Id.</param>
		public void DeleteFieldGroupTemplate(Identity id)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteFieldGroupTemplate(id);
				return;
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}
		#endregion

		#region LanguageResourceTemplate APIs
		/// <summary>
		/// Deletes the specified language resource template.
		/// </summary>
		/// <param name="id">The language resource template Id.</param>
		public void DeleteLanguageResourceTemplate(Identity id)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteLanguageResourceTemplate(id);
				return;
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all language resources by TemplateId.
		/// </summary>
		/// <param name="id">The language resource template Id.</param>
		/// <returns>The language resource entities</returns>
		public Entities.LanguageResourceEntity[] GetLanguageResourcesByTemplateId(Identity id)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageResourcesByTemplateId(id);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets a language resource template by UniqueId.
		/// </summary>
		/// <param name="uniqueId">The UniqueId.</param>
		/// <param name="relationships">The relationships.</param>
		/// <param name="includeLanguageResourceData">if set to <c>true</c> [include language resource data].</param>
		/// <returns>The language resource template entity</returns>
		public Entities.LanguageResourceTemplateEntity GetLanguageResourceTemplateByUniqueId(Guid uniqueId, string[] relationships, bool includeLanguageResourceData)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageResourceTemplateByUniqueId(uniqueId, relationships, includeLanguageResourceData);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the language resource template by path.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <param name="relationships">The relationships.</param>
		/// <param name="includesLanguageResourceData">Whether include language resource data.</param>
		/// <returns>Language resource template</returns>
		public Entities.LanguageResourceTemplateEntity GetLanguageResourceTemplateByPath(string path, string[] relationships, bool includesLanguageResourceData)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageResourceTemplateByPath(path, relationships, includesLanguageResourceData);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the default language resources.
		/// </summary>
		/// <param name="cultureName">Name of the culture.</param>
		/// <returns>The default language resource</returns>
		public Entities.LanguageResourceEntity[] GetDefaultLanguageResources(string cultureName)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetDefaultLanguageResources(cultureName);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Creates a new language resource template.
		/// </summary>
		/// <param name="languageResourceTemplateEntity">The language resource template to create.</param>
		/// <param name="resourceGroupPath">The resource group path.</param>
		/// <returns>The created language resource template entity</returns>
		public Entities.LanguageResourceTemplateEntity CreateLanguageResourceTemplate(Entities.LanguageResourceTemplateEntity languageResourceTemplateEntity, string resourceGroupPath)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.CreateLanguageResourceTemplate(languageResourceTemplateEntity, resourceGroupPath);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Updates a language resource template.
		/// </summary>
		/// <param name="languageResourceTemplateEntity">The language resource template to update.</param>
		/// <returns>The updated language resource template</returns>
		public Entities.LanguageResourceTemplateEntity UpdateLanguageResourceTemplate(Entities.LanguageResourceTemplateEntity languageResourceTemplateEntity)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.UpdateLanguageResourceTemplate(languageResourceTemplateEntity);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets all language resource templates.
		/// </summary>
		/// <param name="relationships">The relationships.</param>
		/// <param name="includesLanguageResourceData">Whether include language resource data.</param>
		/// <returns>The language resource templates</returns>
		public Entities.LanguageResourceTemplateEntity[] GetLanguageResourceTemplates(string[] relationships, bool includesLanguageResourceData)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageResourceTemplates(relationships, includesLanguageResourceData);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}
		#endregion

		#region Offline file import/export APIs
		/// <summary>
		/// Creates a translation memory import operation. This does not upload the TMX data yet.
		/// </summary>
		/// <param name="importInfo">Additional information about the import to create.</param>
		/// <returns>The import operation with updated information about the TMX.</returns>
		/// <exception cref="System.IO.IOException">If the import could not be created on the server side.</exception>
		/// <exception cref="OperationCanceledException">If the import was cancelled.</exception>
		/// <exception cref="ObjectNotFoundException">If the specified TM cannot be found.</exception>
		public Entities.ImportEntity CreateTranslationMemoryImport(Entities.ImportEntity importInfo)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.CreateTranslationMemoryImport(importInfo);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Queues a translation memory import operation on the server. The TMX must already have been uploaded.
		/// </summary>
		/// <param name="importInfo">The import operation to queue.</param>
		/// <param name="importFileName">The TMX file name specifying the TMX to import.</param>
		/// <returns>The queued import operation.</returns>
		/// <exception cref="OperationCanceledException">If the import was cancelled.</exception>
		/// <exception cref="ObjectNotFoundException">If the import could not be found.</exception>
		/// <exception cref="FileNotFoundException">If the specified TMX could not be found.</exception>
		public Entities.ImportEntity QueueTranslationMemoryImport(Entities.ImportEntity importInfo, string importFileName)
		{
			// Overload that keeps the fuzzy index as it is after import, by passing false.
			return QueueTranslationMemoryImport(importInfo, importFileName, false);
		}

		/// <summary>
		/// Queues a translation memory import operation on the server. The TMX must already have been uploaded.
		/// </summary>
		/// <param name="importInfo">The import operation to queue.</param>
		/// <param name="importFileName">The TMX file name specifying the TMX to import.</param>
		/// <param name="recomputeFuzzyIndex">Whether the fuzzy index is recomputed after the import.</param>
		/// <returns>The queued import operation.</returns>
		/// <exception cref="OperationCanceledException">If the import was cancelled.</exception>
		/// <exception cref="ObjectNotFoundException">If the import could not be found.</exception>
		/// <exception cref="FileNotFoundException">If the specified TMX could not be found.</exception>
		public Entities.ImportEntity QueueTranslationMemoryImport(Entities.ImportEntity importInfo, string importFileName, bool recomputeFuzzyIndex)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				// Only the import's Id is sent. The TMX file named by importFileName must already
				// be uploaded, or the server rejects the request.
				proxy.QueueTranslationMemoryImport(importInfo.Id, importFileName, recomputeFuzzyIndex);
				// The caller's importInfo is returned as it was passed in. Any status change the
				// server makes is not reflected in it, so read it back with
				// GetTranslationMemoryImportById.
				return importInfo;
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the translation memory import by its ID.
		/// </summary>
		/// <param name="importId">The import ID.</param>
		/// <returns>The translation memory import with the specified ID.</returns>
		/// <exception cref="ObjectNotFoundException">If the import could not be found.</exception>
		public Entities.ImportEntity GetTranslationMemoryImportById(Identity importId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryImportById(importId);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the translation memory import with the specified work item unique ID.
		/// </summary>
		/// <param name="workItemId">The work item's unique ID.</param>
		/// <returns>The translation memory import with the specified work item unique ID.</returns>
		/// <exception cref="ObjectNotFoundException">If the import could not be found.</exception>
		public Entities.ImportEntity GetTranslationMemoryImportByWorkItemUniqueId(Guid workItemId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryImportByWorkItemUniqueId(workItemId);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Queues a translation memory export operation on the server.
		/// </summary>
		/// <param name="export">Defines the export.</param>
		/// <returns>The queued export operation.</returns>
		/// <exception cref="ObjectNotFoundException">If the export could not be created.</exception>
		public Entities.ExportEntity QueueTranslationMemoryExport(Entities.ExportEntity export)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.QueueTranslationMemoryExport(export);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the translation memory export by its ID.
		/// </summary>
		/// <param name="exportId">The export ID.</param>
		/// <returns>The translation memory export with the specified ID.</returns>
		/// <exception cref="ObjectNotFoundException">If the export could not be found.</exception>
		public Entities.ExportEntity GetTranslationMemoryExportById(Identity exportId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryExportById(exportId);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets an export operation with the specified work item unique ID.
		/// </summary>
		/// <param name="workItemId">The work item's unique ID.</param>
		/// <returns>An export operation with the specified work item unique ID.</returns>
		/// <exception cref="ObjectNotFoundException">If the export could not be found.</exception>
		public Entities.ExportEntity GetTranslationMemoryExportByWorkItemUniqueId(Guid workItemId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetTranslationMemoryExportByWorkItemUniqueId(workItemId);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets a download stream for a completed export operation.
		/// <para>
		/// The file associated with <paramref name="export"/> is the file created by the export operation. 
		/// </para>
		/// </summary> 
		/// <param name="export">The completed export operation.</param>
		/// <returns>A <code>Stream</code> instance which can be used to read the exported file.</returns>
		public Stream GetTranslationMemoryExportDownloadStream(Entities.ExportEntity export)
		{
			// The server's export file is located by the export's unique id. For example, an id of
			// 3f2a…c1 gives "Export\3f2a…c1.tmx". Invariant culture keeps the formatting the same
			// on every locale. UniqueId must have a value, or reading .Value throws
			// InvalidOperationException.
			var fileName = String.Format(CultureInfo.InvariantCulture, "Export\\{0}.tmx", export.UniqueId.Value);
			// The download uses the HTTP streaming client, not the WCF proxy, so none of the fault
			// handling or channel cleanup in this class applies to it.
			var serviceClient = new HttpStreamingServiceClient(IdentityCache, baseAddress);

			// The caller owns the returned stream and must dispose it to release the connection.
			return new DownloadStream(serviceClient, STREAM_HANDLER_TYPE, fileName);
		}
		#endregion

		#region Maintenance APIs
		/// <summary>
		/// Gets the licensing restrictions of the TM server.
		/// </summary>
		/// <returns>The licensing restrictions</returns>
		public Entities.LicensingRestrictionsEntity GetLicensingRestrictions()
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLicensingRestrictions();
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Recomputes the fuzzy index statistics of a translation memory.
		/// </summary>
		/// <param name="translationMemoryId">The translation memory id.</param>
		/// <returns>The result of the recomputation</returns>
		public Entities.RecomputeStatisticsResult RecomputeFuzzyIndexStatistics(Identity translationMemoryId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				// This maintenance call and the ones after it have no FaultDescription handler.
				// Such a fault is caught by the plain FaultException handler and converted there.
				return proxy.RecomputeFuzzyIndexStatistics(translationMemoryId);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Schedules the recomputation of the statistics of a translation memory.
		/// </summary>
		/// <param name="translationMemoryId">The translation memory id.</param>
		/// <returns>The scheduled operation</returns>
		public Entities.ScheduledOperationEntity ScheduleRecomputeStatistics(Identity translationMemoryId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.ScheduleRecomputeStatistics(translationMemoryId);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Reindexes a translation memory.
		/// </summary>
		/// <param name="translationMemoryId">The translation memory id.</param>
		public void ReindexTranslationMemory(Identity translationMemoryId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				// The call waits until the server finishes reindexing and uses the binding's
				// default timeout, because no longer timeout is set here.
				// ScheduleReindexTranslationMemory queues the work instead.
				proxy.ReindexTranslationMemory(translationMemoryId);
				return;
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Schedules the reindexing of a translation memory.
		/// </summary>
		/// <param name="translationMemoryId">The translation memory id.</param>
		/// <returns>The scheduled operation</returns>
		public Entities.ScheduledOperationEntity ScheduleReindexTranslationMemory(Identity translationMemoryId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				// Returns at once with a scheduled operation. Poll GetScheduledOperation with its
				// work item id to follow progress.
				return proxy.ScheduleReindexTranslationMemory(translationMemoryId);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Gets the scheduled operation with the specified work item unique ID.
		/// </summary>
		/// <param name="workItemId">The work item's unique ID.</param>
		/// <returns>The scheduled operation</returns>
		public Entities.ScheduledOperationEntity GetScheduledOperation(Guid workItemId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetScheduledOperation(workItemId);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Deletes the work items with the specified unique IDs.
		/// </summary>
		/// <param name="workItemIds">The work items' unique IDs.</param>
		public void DeleteTranslationWorkItemsByUniqueIds(Guid[] workItemIds)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				// Several work items are removed in one call. An empty array still makes a round
				// trip to the server.
				proxy.DeleteTranslationWorkItemsByUniqueIds(workItemIds);
				return;
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Updates the translation unit count of a language direction.
		/// </summary>
		/// <param name="languageDirectionId">The language direction id.</param>
		/// <returns>The number of translation units</returns>
		public int UpdateTranslationUnitCount(Entities.LanguageDirectionIdentity languageDirectionId)
		{
			var proxy = default(ITranslationMemoryAdministration2014);
			var abort = false;
			try
			{
				proxy = GetProxy();
				// The server recounts the direction's units and stores the new total. This call
				// uses the default timeout, not the ten minutes set for the bulk unit calls.
				return proxy.UpdateTranslationUnitCount(languageDirectionId.Identity);
			}
			catch (FaultException<FaultDescription> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException<Garletor.Enterprise2.Platform.Contracts.Communication.ServiceError> e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (FaultException e)
			{
				var pe = ProcessServiceException(e);
				abort = ProcessException(pe);

				throw (pe);
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}
		#endregion

		/// <summary>
		/// Returns whether the connected service is a 2014 TM server.
		/// </summary>
		/// <value><c>true</c> if 2014 TM server; otherwise, <c>false</c>.</value>
		public Boolean IsTMServer2014 { get { return ServerVersion == TMServerVersion.TMServer2014; } }

		/// <summary>
		/// Returns the version of the TM Server we are connected to.
		/// </summary>
		/// <value>The version of the TM Server that we are connected to.</value>
		public TMServerVersion ServerVersion
		{
			// The server version is inferred only from the service path, and the comparison is
			// exact and case-sensitive. Any path other than the two listed, including one that
			// differs only in case or has a trailing slash, is reported as TMServer2015SR1.
			get
			{
				if (0 == String.Compare("/services/TranslationMemoryAdministrationService2014SP2", ServicePath, StringComparison.InvariantCulture))
				{
					return TMServerVersion.TMServer2014SP2;
				}

				if (0 == String.Compare("/services/TranslationMemoryAdministrationService2015", ServicePath, StringComparison.InvariantCulture))
				{
					return TMServerVersion.TMServer2015;
				}

				return TMServerVersion.TMServer2015SR1;
			}
		}

		/// <summary>
		/// LP error object into the client representation
		/// </summary>
		/// <param name="ex"></param>
		/// <returns></returns>
		protected Exception ProcessServiceException(FaultException<FaultDescription> ex)
		{
			// Wraps the fault detail in a client exception that callers can catch without
			// referencing WCF types.
			return new LanguagePlatformException(ex.Detail);
		}

		/// <summary>
		/// Creates the service not available exception.
		/// </summary>
		/// <param name="innerException">The inner exception.</param>
		/// <returns>A ServiceNotAvailableException instance based on the given parameters.</returns>
		protected override Garletor.Enterprise2.Studio.Platform.Client.Communication.ServiceNotAvailableException CreateServiceNotAvailableException(FaultException innerException)
		{
			// The message names BaseAddress so the caller can see which server could not be
			// reached. The original fault is kept as the inner exception.
			return new ServiceNotAvailableException(
				string.Format(StringResources.TmServiceNotAvailable, BaseAddress), innerException);
		}
	}
}
