namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.data
{
	/// <summary>
	/// Objects that read their state from a data map and write it back to one.
	/// </summary>
	public interface Serializable
	{
		void load(DataMap dataMap);

		void save(DataMap dataMap);
	}
}
