namespace Garletor.Desktop.Platform.Extensions;

/// <summary>
/// Use this optional interface on an implementation of ICondition or IDataSourceCondition 
/// to be notified when a condition object instance is created.  This removes the 
/// need for you to create a constructor for the implementing condition class just so you 
/// can react to the condition being constructed.
/// </summary>
/// <remarks>
/// <see cref="IConditionInitializer"/> implementations are instantiated only once 
/// for the lifetime of the Studio.
/// </remarks>
public interface IConditionInitializer
{
	/// <summary>
	/// Inititalize the condition.
	/// </summary>
	/// <param name="condition">Condition instance.</param>
	void InitializeCondition(ICondition condition);
}
