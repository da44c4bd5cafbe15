/*
 * Pairs a license edition's name with its description as two settable strings.
 */
namespace Garletor.Common.Licensing.Provider.SafeNetRMS.Helpers
{
	public class LicenseEditionHelper
	{
		/// <summary>
		/// Stores both arguments unchanged, including null.
		/// </summary>
		public LicenseEditionHelper(string name, string description)
		{
			Name = name;
			Description = description;
		}

		public string Name { get; set; }

		public string Description { get; set; }
	}
}
