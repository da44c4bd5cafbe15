namespace Garletor.Desktop.Platform.Extensions
{
	/// <summary>
	/// A collection of conditions that determines when a particular premium feature is available 
	/// and when it should be displayed to the user
	/// </summary>
	public interface ICondition
	{
		/// <summary>
		/// Representation of ValueChanged event handler
		/// </summary>
		event ConditionValueChangedEventHandler ValueChanged;

		/// <summary>
		/// The value of the Condition instance: true or false
		/// </summary>
		bool Value { get; }
	}

	/// <summary>
	/// Passes the condition itself so that one handler can serve many conditions and read Value.
	/// </summary>
	public delegate void ConditionValueChangedEventHandler( ICondition condition );
}
