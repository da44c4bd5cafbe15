namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
	/// <summary>
	/// Represents a specific item already existing in Studio.
	/// </summary>
	public interface IItemReference
	{
		/// <summary>
		/// Gets the original entity instance that was found in Studio.
		/// </summary>
		Entities.Item Entity { get; set; }
	}
}
