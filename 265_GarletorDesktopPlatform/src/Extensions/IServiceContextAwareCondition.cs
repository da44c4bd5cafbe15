using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Extensions;

/// <summary>
/// Conditions that use AssemblyBuilder attributes to define a dependency on ViewServices can implement this
/// interface to obtain the correct instance of the ViewService from the WindowServiceContext used by the 
/// condition (this is also applicable in multiwindow environments).
/// </summary>
public interface IServiceContextAwareCondition : ICondition
{
	/// <summary>
	/// The ServiceContext object of ICondition context.
	/// </summary>
	IServiceContext ServiceContext { get; set; }
}
