using Garletor.Core.Settings;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Windows.Forms;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.Extensions
{
	#region ITranslationProviderFactory
	/// <summary>
	/// Translation provider factory interface.
	/// </summary>
	public interface ITranslationProviderFactory
	{
		#region Properties
		/// <summary>
		/// Gets the factory id.
		/// </summary>
		/// <value>The factory id.</value>
		string Id { get;}
		
		/// <summary>
		/// Gets the factory name.
		/// </summary>
		/// <value>The factory name.</value>
		string Name { get;}
		
		/// <summary>
		/// Gets the factory description.
		/// </summary>
		/// <value>The factory description.</value>
		string Description { get;}
		#endregion

		#region Methods
		/// <summary>
		/// Opens a dialog for the user to select one or more translation providers (translation memories etc)
		/// that support the specified language pairs. If the langauge pairs are <c>null</c> or empty, all
		/// translation providers returned will support all available language pairs by that factory.
		/// </summary>
		/// <param name="owner">The owner window.</param>
		/// <param name="languagePairs">The language pairs to restrict the selection to.</param>
		/// <param name="settings">An instance of <see cref="ISettingsBundle"/> that can be accessed 
		/// by the <see cref="ITranslationProviderFactory"/> and its associated browser.</param>
		/// <returns>The translation providers selected by the user. If none have been selected an empty collection
		/// is returned.</returns>
		ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ISettingsBundle settings);
		
		/// <summary>
		/// Determines whether the specified translation provider is editable. A translation provider
		/// that is editable by definition need to accept the same type of translation provider that it might return
		/// via <see cref="Edit"/>. For example, a translation provider editor is expected to accept the same type of
		/// translation provider that it returns. The application may perform an edit operation against
		/// a translation provider on which this call returned <c>true</c>. There is no guarantee however that for 
		/// any <c>true</c> value, an edit operation will succeed. It always depends on the current context 
		/// in which the translation provider is used. 
		/// </summary>
		/// <param name="translationProvider">The translation provider to inspect.</param>
		/// <returns><c>true</c> if this translation provider is editable, <c>false</c> otherwise.</returns>
		bool CanEdit(ITranslationProvider translationProvider);
		
		/// <summary>
		/// Performs and edit operation on a translation provider. If the source is different
		/// than <c>null</c>, the source is expected to be an instance of type <see cref="ITranslationProvider"/>.
		/// In this case, the edit operation is expected to operate on an already existing translation provider.
		/// <para/>
		/// When the source parameter is <c>null</c> however, a new translation provider instance must be created and 
		/// initialised as part of the user interaction that will take place in response to this call.
		/// </summary>
		/// <param name="owner">Owner window to parent the UI control(s) if needed.</param>
		/// <param name="settings">An instance of <see cref="ISettingsBundle"/> that can be accessed 
		/// by the <see cref="ITranslationProviderFactory"/> and its associated browser.</param>
		/// <param name="translationProvider">The existing translation provider.</param>
		/// <returns>True if the operation succeeded and the translation provider was changed/created, false otherwise.</returns>
		bool Edit(IWin32Window owner, ISettingsBundle settings, ITranslationProvider translationProvider);
		
		/// <summary>
		/// Serializes the specified translation provider instance.
		/// </summary>
		/// <param name="translationProvider">The translation provider.</param>
		/// <returns>The serialized translation provider instance or null if the serialization failed.</returns>
		string Serialize(ITranslationProvider translationProvider);
		
		/// <summary>
		/// Deserializes a translation provider using the masther serialized translation provider instance.
		/// Each translation provider factory must provide a custom deserializer. 
		/// </summary>
		/// <param name="xml">The xml to be used when deserializing the translation provider. 
		/// It contains a node representing the translation provider that was used to initialise this deserialization. </param>
		/// <returns>A new translation provider instance or null otherwise.</returns>
		ITranslationProvider Deserialize(string xml);
		#endregion
	}

	#endregion
}
