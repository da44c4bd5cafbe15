using System;
using System.Collections.Generic;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Interfaces
{
    /// <summary>
    /// This interface defines the functionality for managing containers within the TM Service.
    /// </summary>
    public interface IRestClientContainer
    {
        /// <summary>
        /// Instructs the TM Service to create a new container.
        /// </summary>
        /// <param name="container">
        /// The container information used to configure the new container.
        /// </param>
        /// <returns>
        /// The created container.
        /// </returns>
        RestContainer CreateContainer(RestContainer container);

        /// <summary>
        /// Gets the specified container from the TM Service.
        /// </summary>
        /// <returns>The container.</returns>
        /// <param name="containerId">The ID of the container to get.</param>
        RestContainer GetContainer(Guid containerId);

        /// <summary>
        /// Gets the list of containers that exist on the TM Service.
        /// </summary>
        /// <param name="top">The maximum number of containers to return.</param>
        /// <param name="skip">The number of containers to skip from the front of the list.</param>
        /// <returns>The list of containers,</returns>
        List<RestContainer> GetContainers(int top = TmServiceRestClientConstants.PageSize, int skip = 0);

        /// <summary>
        /// Updates or adds a new container.
        /// </summary>
        /// <param name="container">The container to be updated.</param>
        /// <returns>The updated container.</returns>
        RestContainer UpdateContainer(RestContainer container);

        /// <summary>
        /// Deletes a container from the TM Service.
        /// </summary>
        /// <param name="containerId">The ID of the container to delete.</param>
        void DeleteContainer(Guid containerId);
    }
}
