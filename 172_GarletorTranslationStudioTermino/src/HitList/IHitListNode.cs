namespace Garletor.TranslationStudio.Terminology.HitList
{

	/// <summary>
	/// Interface for building a custom hitlist tree node
	/// </summary>
	public interface IHitListNode
	{
		/// <summary>
		/// Gets the displayed text for the custom node
		/// </summary>
		string Text { get; }

		/// <summary>
		/// Gets the type of the custom node
		/// </summary>
		HitListNodeType Type { get; }
	}

	/// <summary>
	/// The different types of custom hitlist nodes
	/// </summary>
	public enum HitListNodeType
	{
		Source,
		Target,
		Field,
		Termbase,
		None
	}
	/// <summary>
	/// The selected field descriptions
	/// </summary>
	public enum SelectedFieldLevel
	{
		EntryField,
		SourceField,
		SourceTermField,
		TargetField,
		TargetTermField
	}
}
