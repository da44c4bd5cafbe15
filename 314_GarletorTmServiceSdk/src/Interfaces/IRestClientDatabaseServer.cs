using System;
using System.Collections.Generic;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Interfaces
{
    /// <summary>
    /// This interface defines the functionality for managing database servers within the TM Service.
    /// </summary>
    public interface IRestClientDatabaseServer
    {
        /// <summary>
        /// Instructs the TM Service to create a new database server.
        /// </summary>
        /// <param name="databaseServer">
        /// The database info used to configure the database server.
        /// </param>
        /// <returns>
        /// The new created database server.
        /// </returns>
        RestDatabaseServer CreateDatabaseServer(RestDatabaseServer databaseServer);

        /// <summary>
        /// Gets the specified database server from the TM Service.
        /// </summary>
        /// <param name="databaseServerId">The ID of the database server to get.</param>
        /// <returns>The database server.</returns>
        RestDatabaseServer GetDatabaseServer(Guid databaseServerId);

        /// <summary>
        /// Gets the list of database servers that exist on the TM Service.
        /// </summary>
        /// <param name="top">The maximum number of database servers to return.</param>
        /// <param name="skip">The number of database servers to skip from the front of the list.</param>
        /// <returns>The list of database servers.</returns>
        List<RestDatabaseServer> GetDatabaseServers(int top = TmServiceRestClientConstants.PageSize, int skip = 0);

        /// <summary>
        /// Updates or adds a new database server.
        /// </summary>
        /// <param name="databaseServer">The database server to be updated.</param>
        /// <returns>The updated database server.</returns>
        RestDatabaseServer UpdateDatabaseServer(RestDatabaseServer databaseServer);

        /// <summary>
        /// Deletes a database server from the TM Service.
        /// </summary>
        /// <param name="databaseServerId">The ID of the database server to be deleted.</param>
        void DeleteDatabaseServer(Guid databaseServerId);
    }
}
