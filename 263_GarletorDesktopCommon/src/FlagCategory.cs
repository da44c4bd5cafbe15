namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A heading under which flag lists show languages, such as the recently used ones; lists
	/// show lower <see cref="Criteria"/> first.
	/// </summary>
	public class FlagCategory
	{
		public FlagCategory(string name, int criteria)
		{
			Name = name;
			Criteria = criteria;
		}

		public string Name { get; private set; }

		public int Criteria { get; private set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
