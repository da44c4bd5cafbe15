using Garletor.Core.Globalization;

namespace Garletor.Platform.UI.FlagsControls
{
	/// <summary>
	/// The flag of a language as the flag controls show it: its picture and name, in no category.
	/// </summary>
	public class Flag : Garletor.Desktop.Common.Flag
	{
		public Flag(Language language)
			: base(language, null)
		{
		}
	}
}
