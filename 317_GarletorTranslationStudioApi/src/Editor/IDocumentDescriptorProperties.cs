namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
    /// Represents a service that implements custom document descriptor properties.
	/// </summary>
	public interface IDocumentDescriptorProperties
	{
		/// <summary>
		/// Sets a named property to the specified value. 
		/// </summary>
		void SetProperty<T>(string name, T value);

		/// <summary>
		/// Gets the view property with the specified name or if the property
		/// is not set, returns the provided default value.
		/// </summary>
		T GetProperty<T>(string name, T defaultValue);

		/// <summary>
		/// Gets the specified property. Returns false if the property does
		/// not exist and sets <paramref name="property"/> to the default value of the property type.
		/// </summary>
		bool GetProperty<T>(string name, out T property);

		/// <summary>
		/// Removes a named property.
		/// </summary>
		void RemoveProperty(string name);

		/// <summary>
		/// Removes all properties from this view.
		/// </summary>
		void Clear();
	}
}
