/*
 * Project-level termbase settings: the termbases and tenants in use, a settable default termbase,
 * and a settable termbase-to-entry-template string mapping. It also offers lookups by tenant, a
 * check that a termbase is used, and syncing from a termbase list.
 */
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.Model;
using System.Collections.Generic;

namespace Garletor.LanguageCloud.TerminologyProvider.Service;

public interface ILanguageCloudProjectSettings
{
	ProjectTermbase DefaultTermbase { get; set; }

	List<string> Tenants { get; }

	List<ProjectTermbase> Termbases { get; }

	bool IsLanguageCloudProject { get; }

	Dictionary<string, string> TermbaseEntryTemplateMapping { get; set; }

	List<string> GetTermbaseIdsByTenant(string tenant);

	void SyncTermbases(List<TermbaseModel> termbases);

	bool TermbaseIsUsed(string termbaseId);
}
