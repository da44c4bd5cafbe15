namespace Garletor.TranslationStudio.Common.Projects
{
	/// <summary>
	/// Enum which defines a type of <see cref="ExpanderItemModel{T}"/> object.
	/// </summary>
	public enum ExpanderItemModelType
	{
		/// <summary>
		/// Entry shown as plain text.
		/// </summary>
		Text,
		/// <summary>
		/// Entry shown as a progress indicator.
		/// </summary>
		Progress
	}
}
