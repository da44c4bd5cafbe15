/*
 * Identifies a container: the database server and database it uses, its container id, display
 * name, owner and location.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System;

    public class RestContainer
    {
        public Guid DatabaseServerId { get; set; }
        public Guid ContainerId { get; set; }
        public string DatabaseName { get; set; }
        public string DisplayName { get; set; }

        public string OwnerId { get; set; }
        public string Location { get; set; }
    }
}
