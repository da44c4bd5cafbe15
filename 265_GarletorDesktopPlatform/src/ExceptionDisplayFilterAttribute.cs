using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Specifies an extension point in which to register exception display filters.
	/// </summary>
	[ExtensionPointInfo("Exception display filters", ExtensionPointBehavior.Static)]
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public sealed class ExceptionDisplayFilterAttribute : ExtensionAttribute
	{
		#region Constructors
		/*******************************************************************************
         * Name: ExceptionDisplayFilterAttribute 
         *
         * Purpose: Standard Constructor
         *
         * Comments:
         *
         * - This is used to flag classes that filter exceptions for display
         *
        *******************************************************************************/
		public ExceptionDisplayFilterAttribute()
			: base()
		{
		}

		/*******************************************************************************
         * Name: ExceptionDisplayFilterAttribute 
         *
         * Purpose: Overridden Constructor
         *
         * Comments:
         *
         * - This is used to overload the constructor to ensure that the parent attibute
         * is also properly instantiated
         *
        *******************************************************************************/
		public ExceptionDisplayFilterAttribute(string id, string name, string description)
			: base(id, name, description)
		{
		}
		#endregion Constructors
	}
}
