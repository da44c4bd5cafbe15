using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	/// <summary>
	/// The replacement the find and replace dialog asks for; the range is the one replaced, once it is.
	/// </summary>
	public class ReplaceEventArgs : EventArgs, IReplaceEventArgs
	{
		public ReplaceEventArgs(string replacement)
		{
			Replacement = replacement;
		}

		public ContentRange Range { get; set; }

		public string Replacement { get; set; }
	}
}
