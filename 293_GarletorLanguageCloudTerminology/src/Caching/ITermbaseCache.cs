using System;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;

namespace Garletor.LanguageCloud.TerminologyProvider.Caching;

/// <summary>
/// Termbase details by termbase id.
/// </summary>
public interface ITermbaseCache : ICache<string, TermbaseResponseV2>, IDisposable
{
}
