using System.Collections.Generic;
using Garletor.LanguageCloud.TerminologyProvider.Model;

namespace Garletor.LanguageCloud.TerminologyProvider.Service;

/// <summary>
/// The termbases of a project that reach the user through another account's sharing token.
/// </summary>
public interface IProjectSettings
{
	IEnumerable<ProjectTermbase> SharedTermbases { get; }
}
