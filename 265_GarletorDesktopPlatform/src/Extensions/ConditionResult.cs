namespace Garletor.Desktop.Platform.Extensions;

/// <summary>
/// Identifies what a condition result applies to.
/// </summary>
public enum ConditionResult
{
	/// <summary>
	/// Numeric values are explicit, so existing members keep their numbers when new ones are added.
	/// </summary>
	Available = 0,
	Enabled = 1
}
