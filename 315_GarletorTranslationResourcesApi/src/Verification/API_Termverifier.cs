namespace Garletor.TranslationResourcesApi.Verification
{
	using Garletor.Core.Settings;
	using Garletor.TranslationResourcesApi.TB.Search;
	using System.Collections.Generic;
	using System.Globalization;

	/// <summary>
	/// The caller will provide this.
	/// The settings recommendation checker may use it to determine if a termbase is configured.
	/// </summary>
	public interface ITermVerifierContext
	{
		/// <summary>
		/// True if the context has a Termbase setup.
		/// </summary>
		bool HasTermbase { get; }

		/// <summary>
		/// Create a TermRecognitionEngine
		/// </summary>
		ITerminologySearch CreateTermRecognitionEngine(CultureInfo source, CultureInfo target, int minMatch);

		/// <summary>
		/// Gets the termbase index name for the given culture name, to use with the search engine.
		/// </summary>
		string GetTermbaseIndexName(string cultureName);
	}
}


namespace Garletor.TranslationResourcesApi.Verification
{
	using System.Collections.Generic;

	/// <summary>
	/// Provides settings context so that multi-term base verification 
	/// may be implemented later, if needed.
	/// </summary>
	public interface ITermVerifierSettingsContext
	{
		/// <summary>
		/// For checking if a term base is set in the context.
		/// </summary>
		bool HasTermbase();

		/// <summary>
		/// Get the currently configured term base name from the context. 
		/// </summary>
		string GetTermbaseName();

		/// <summary>
		/// Gets a collection of term base picklist fields found in the configuration context.
		/// </summary>
		IEnumerable<TermPicklistField> GetTermbasePicklistFields();
	}

	/// <summary>
	/// Implemented by objects that need the term verifier settings; the host sets the context
	/// through this property.
	/// </summary>
	public interface ITermVerifierSettingsContextAware
	{
		/// <summary>
		/// Assigned by the host after the object is created.
		/// </summary>
		ITermVerifierSettingsContext TermVerifierSettingsContext { get; set; }
	}
}
