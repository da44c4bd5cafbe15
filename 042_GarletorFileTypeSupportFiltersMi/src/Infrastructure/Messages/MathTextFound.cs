#region Using Directives

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages
{
	#region MathTextFound

	/// <summary>
	/// Message passed containing a TextUnit from within an MsMathPara.
	/// </summary>
	class MathTextFound : IMessage
	{
		/// <summary>
		/// Wraps one text item found inside a math paragraph.
		/// </summary>
		public MathTextFound(IText text)
		{
			Text = text;
		}

		/// <summary>
		/// Access to the text.
		/// </summary>
		public IText Text { get; private set; }
	}
	#endregion
}
