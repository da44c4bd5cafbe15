/*
 * Carries a termbase's name, description, physical name, started state and local flag as one
 * mutable record; the constructor sets every property, and each setter can change it later.
 */
namespace Garletor.TranslationStudio.Terminology.ServerTermbase.Entities
{
	public class TermbaseEntity
	{
		public TermbaseEntity(string name, string description, string physicalName, bool started, bool isLocalTermbase)
		{
			Name = name;
			Description = description;
			PhysicalName = physicalName;
			Started = started;
			IsLocalTermbase = isLocalTermbase;
		}

		public string Name { get; set; }

		public string Description { get; set; }

		public string PhysicalName { get; set; }

		public bool Started { get; set; }

		public bool IsLocalTermbase { get; set; }
	}
}
