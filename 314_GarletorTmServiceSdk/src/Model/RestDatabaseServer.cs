using System;

namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// A database server translation memories are kept on, in a location (resource group) of an owner.
    /// </summary>
    public class RestDatabaseServer
    {
        public Guid DatabaseServerId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Host { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string OwnerId { get; set; }

        public string Location { get; set; }
    }
}
