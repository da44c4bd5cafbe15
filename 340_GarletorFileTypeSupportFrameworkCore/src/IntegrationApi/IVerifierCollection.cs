using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The verifiers of a file type: of written native files and of bilingual content.
    /// </summary>
    public interface IVerifierCollection
    {
        IList<INativeFileVerifier> NativeVerifiers { get; }

        IList<IBilingualVerifier> BilingualVerifiers { get; }
    }
}
