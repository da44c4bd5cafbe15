using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// Customer record as returned by the server; Email can be null when none is stored.
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// Gets or sets Id.
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Gets or sets name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets email.
        /// </summary>
        public string Email { get; set; }
    }
}
