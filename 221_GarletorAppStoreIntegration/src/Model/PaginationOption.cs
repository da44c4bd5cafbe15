/*
 * Pairs a display label with an integer value, and ToString returns the label so that lists show
 * it.
 */
namespace Garletor.AppStoreIntegration.Model
{
	public class PaginationOption
	{
		public PaginationOption(string displayName, int value)
		{
			DisplayName = displayName;
			Value = value;
		}

		public string DisplayName { get; set; }
		public int Value { get; set; }

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
