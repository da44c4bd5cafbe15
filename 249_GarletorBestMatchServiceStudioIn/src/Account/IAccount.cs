/*
 * Declares an account as the client sees it: id, names, scopes, identity-provider connection, a
 * force-federate flag, and a region code that has a setter.
 */
using System.Collections.Generic;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account
{
    public interface IAccount
    {
        string Id { get; }

        string Name { get;  }

        string DecodedName { get; }

        ICollection<string> Scopes { get; }

        string IdpConnectionId { get; }

        bool ForceFederate { get; }

        string RegionCode { get; set; }
    }
}
