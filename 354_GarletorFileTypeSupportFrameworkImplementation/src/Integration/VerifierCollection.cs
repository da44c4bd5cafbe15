using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// The verifiers of a file type: those that check the native file and those that check the bilingual content.
    /// </summary>
    public class VerifierCollection : IVerifierCollection
    {
        public IList<INativeFileVerifier> NativeVerifiers { get; } = new List<INativeFileVerifier>();

        public IList<IBilingualVerifier> BilingualVerifiers { get; } = new List<IBilingualVerifier>();
    }
}
