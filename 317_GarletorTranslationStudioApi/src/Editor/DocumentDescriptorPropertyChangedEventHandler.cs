namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This delegate defines the callback signature for document descriptor property events.
	/// </summary>
	/// <param name="properties">The document descriptor's properties.</param>
	/// <param name="name">The name of the changed property.</param>
	public delegate void DocumentDescriptorPropertyChangedEventHandler(
		IDocumentDescriptorProperties properties, string name);
}
