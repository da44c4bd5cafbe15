using System;

namespace Garletor.StudioServer.ProjectServer.Contracts.Service
{
    /// <summary>
    /// This attribute is used to generate override specifier for a method marked virtual in this Server contract.
    /// This attribute/mechanism is not needed on the client side as it is single threaded. Other normal inheritance
    /// rules apply
    /// </summary>
    public class FinalAttribute : Attribute
    {
    }
}
