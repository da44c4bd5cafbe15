using System.Collections.Generic;
using Garletor.Desktop.Common;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm
{
	/// <summary>
	/// The flags of the languages a view offers, in the order given.
	/// </summary>
	public class FlagsList : List<IFlag>
	{
		public FlagsList()
		{
		}

		public FlagsList(IEnumerable<IFlag> flags)
			: base(flags)
		{
		}
	}
}
