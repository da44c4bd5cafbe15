/*
 * Collects term entries for the active document. It first looks up the active project's termbase
 * configuration, and goes on only when at least one termbase in it is enabled. It maps the
 * fragment's source and target language codes to that configuration's languages. When both
 * mappings resolve, it asks the editor service for the recognized terms and converts each into a
 * TermEntry. In every other case it returns an empty list, not null.
 */
using MideLix.BcmLite;
using LiteFragment = MideLix.BcmLite.DocumentFragment;
using Garletor.ProjectAutomation.Core;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Drarovex.Terminology.API;
using Drarovex.Terminology.API.Model;

namespace OpenAI.Provider.Services
{
    public class TerminologyService
    {
        private readonly TerminologyProvider _terminologyProvider;
        private readonly EditorControllerService _editorService;

        public TerminologyService(TerminologyProvider terminologyProvider)
        {
            _terminologyProvider = terminologyProvider;
            _editorService = EditorControllerService.Instance;
        }

        public async Task<List<TermEntry>> GetTermEntries(LiteFragment fragment, string text)
        {
            var result = new List<TermEntry>();
            var termbaseConfig = GetConfiguration();

            // Without an active project or an enabled termbase there is nothing to match against,
            // so the empty list comes back.
            if (termbaseConfig == null)
                return result;

            var sourceLanguageMapping = _terminologyProvider.GetLanguageMapping(
                termbaseConfig.LanguageIndexes, fragment.SourceLanguageCode, out _);
            var targetLanguageMapping = _terminologyProvider.GetLanguageMapping(
                termbaseConfig.LanguageIndexes, fragment.TargetLanguageCode, out _);

            // Both languages must map, because each term result pairs a source-language entry with
            // a target-language one.
            if (sourceLanguageMapping != null && targetLanguageMapping != null)
            {
                // The recognized terms come from the editor's terminology for the active document
                // rather than from a search of the text argument.
                var terms = await _editorService.GetTerminologyAsync();
                foreach (var recognitionResult in terms)
                {
                    var termResult = _terminologyProvider.GetTermResult(
                        recognitionResult.Entry.Languages, sourceLanguageMapping,
                        recognitionResult.Text, targetLanguageMapping);
                    result.Add(termResult);
                }
            }

            return result;
        }

        private TermbaseConfiguration GetConfiguration()
        {
            // The null-conditional chain yields null when no document is open or the document has
            // no project. The false argument is passed to GetTermbaseConfiguration as given.
            var result = _editorService.EditorController.ActiveDocument?.Project?
                .GetTermbaseConfiguration(false);

            // A configuration whose termbases are all disabled is treated the same as having none.
            if (result != null && result.Termbases.Any(tb => tb.Enabled))
            {
                return result;
            }

            return null;
        }
    }
}
