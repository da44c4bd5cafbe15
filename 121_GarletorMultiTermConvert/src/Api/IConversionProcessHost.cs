using System;

using Garletor.MultiTerm.Convert.Plugins;


namespace Garletor.MultiTerm.Convert.Api
{
	/// <summary>
	/// Reports the progress of a conversion process.
	/// </summary>
	public delegate void ConversionProgressHandler(int percentage, ProcessStages processStage);

	/// <summary>
	/// Summary description for IConversionProcessHost.
	/// </summary>
	public interface IConversionProcessHost
	{
		void Process(ConversionDefinition definition);

		void Analyse(ConversionDefinition definition);

		void Rollback(ConversionDefinition definition);
		
		event ConversionProgressHandler Progress;

        ProcessStyles ProcessStyle {get; set;}
	}

}
