using System;
using System.Security.Principal;

namespace Garletor.Tools.Msi
{
    /// <summary>
    /// Parameters that specify a product-user instance.
    /// </summary>
    public struct InstanceParameters
    {
        /// <summary>
        /// The product code.
        /// </summary>
        public Guid Product;

        /// <summary>
        /// The user identity (i.e., SID).
        /// </summary>
        public SecurityIdentifier User;

        /// <summary>
        /// The installation context (e.g., machine or user).
        /// </summary>
        public API.InstallContext Context;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstanceParameters"/> struct.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="userIdentity">The user identity.</param>
        /// <param name="installationContext">The installation context.</param>
        public InstanceParameters(Guid productCode, SecurityIdentifier userIdentity, API.InstallContext installationContext)
        {
            this.Product = productCode;
            this.User = userIdentity;
            this.Context = installationContext;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // The raw SID string is the fallback when the SID cannot be translated to an account
            // name.
            var userName = this.User.Value;
            // This checks only that NTAccount is a valid target type, not that the SID maps to an
            // account; Translate can still throw for an unmapped SID, and the raw SID string is
            // then kept.
            if (this.User.IsValidTargetType(typeof(NTAccount)))
            {
                try
                {
                    userName = ((NTAccount)this.User.Translate(typeof(NTAccount))).ToString();
                }
                catch (IdentityNotMappedException)
                {
                }
            }

            return $"{this.GetType().FullName}: product = {this.Product}, user = {userName}, context = {this.Context}";
        }
    }
}
