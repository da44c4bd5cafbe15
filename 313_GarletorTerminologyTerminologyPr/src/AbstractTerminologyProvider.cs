/*
 * Base class for custom terminology providers. Subclasses supply the name, description, URI,
 * definition, search and entry and language lookups. The base fixes the provider type to Custom
 * and defaults to read-only with search enabled. The constructor sets an initial status that
 * subclasses may replace. SetDefault and Dispose do nothing unless overridden.
 */
using System; 

namespace Garletor.Terminology.TerminologyProvider.Core 
{ 
	public abstract class AbstractTerminologyProvider : IConnectionAwareTerminologyProvider 
	{ 
		public abstract string Name { get; }

		public abstract string Description { get; } 

		public abstract Uri Uri { get; }

		public abstract IDefinition Definition { get; }

		/// <summary>
		/// Id is the URI's absolute text, or an empty string when Uri is null.
		/// </summary>
		public virtual string Id => Uri != null ? Uri.AbsoluteUri : string.Empty;

		public abstract System.Collections.Generic.IList<ISearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired);

		public AbstractTerminologyProvider() 
		{ 
			// Status starts built from true and a null message; only this class or subclasses can
			// replace it.
			Status = new TerminologyProviderStatus(true, null);
		}

		public virtual bool IsReadOnly => true;

		public TerminologyProviderType Type => TerminologyProviderType.Custom; 

		public virtual bool SearchEnabled => true;

		public virtual ITerminologyProviderStatus Status { get; protected set; } 

		public virtual void SetDefault(bool value)
		{
		} 

		public virtual void Dispose() 
		{ 
		}

		public abstract IEntry GetEntry(int id, System.Collections.Generic.IEnumerable<ILanguage> languages);

		public abstract IEntry GetEntry(int id);

		public abstract System.Collections.Generic.IList<ILanguage> GetLanguages();
	} 
} 
