using System;

using Garletor.MultiTerm.Convert.Plugins;


namespace Garletor.MultiTerm.Convert.Api
{
	/// <summary>
	/// The interface for all conversion plugins.
	/// </summary>
	public interface IConversionPlugin : IPlugin
		{
		/// <summary>
		/// Assigned by ConversionDefinition when the plugin is set on it.
		/// </summary>
		ConversionDefinition ConversionDefinition
			{
			get;
			set;
			}

		string InputFileFilter
			{
			get;
			}

		string OutputFileFilter
			{
			get;
			}
	}

}
