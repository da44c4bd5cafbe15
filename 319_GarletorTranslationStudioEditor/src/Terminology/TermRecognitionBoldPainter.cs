using System.Drawing;
using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// Bracket painter used to highlight recognized terms.
	/// </summary>
	internal class TermRecognitionBoldPainter : BracketPainter
	{
	    #region Constructors (1) 

		/// <summary>
		/// Initializes a new instance of the <see cref="TermRecognitionBoldPainter"/> class.
		/// </summary>
        public TermRecognitionBoldPainter()
        {
			// A width of 3 with red makes recognized terms stand out from ordinary text in the
			// translation view.
			PenWidth = 3;
			Color = Color.Red;
        }

		#endregion Constructors 
	}
}
