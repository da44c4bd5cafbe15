using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Settings;

/// <summary>
/// Allows for conditions that require a DataSource to be passed into them. When a condition that 
/// implements this interface is created, it will be returned as a condition that has a Settings 
/// page associated with it.
/// Any settings page can then find all available <see cref="IDataSourceCondition"/> classes, 
/// set a data source object on them, and display their settings. The condition can then 
/// use the data source to determine it's value when it's <see cref="ICondition.Check"/> 
/// method is called.
/// </summary>
/// <remarks>
/// The INotifyPropertyChanged can be used so that when the data source changes (for example 
/// due to a user changing some values in a related settings page), the condition can recalculate 
/// whether it's condition is true or false.
/// </remarks>
/// <example>
/// public class MyDataSourceConditionIncomplete : IDataSourceCondition
/// {
///     public MyDataSourceConditionIncomplete( SomeDatsSource someDataSource )
///     {
///         DataSource = someDataSource;
///     }
/// 
///     public bool Check(object context)
///     {
///         return ((SomeDatasource)DataSource).DataItem1 == false;
///     }
/// }
/// </example>
public interface IDataSourceCondition : ICondition
{
	/// <summary>
	/// The datasource object. This property may be set by the Condition Factory that instansiates 
	/// this condition, or may be set by some other system.
	/// </summary>
	object DataSource { get; set; }
}
