/*
 * Declares the sink for parsed content. Markup, tag pairs and end-tag properties go into a current
 * container, with CurrentContextProps as the settable context. Segments and whole paragraph units
 * are written out, and the current paragraph can be closed and replaced.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
	public interface IOutputContainer
	{
		IContextProperties CurrentContextProps { get; set; }

		void AddTagToCurrentContainer (IAbstractMarkupData tagToBeAdded);

		void AddTagPairToCurrentContainer(ITagPair tagPair);

		void AddEndTagPropertiesToCurrentContainer(IEndTagProperties endTagProperties);

		void OutputParagraphUnit (IParagraphUnit paragraphUnit);

	    /// <summary>
	    /// Takes a single formatting group alongside the source and target segments.
	    /// </summary>
	    void WriteSourceAndTarget (ISegment sourceSegmet,
	        ISegment targetSegment, IFormattingGroup actualFormatting);

		void WriteCurrentParagraphIfNotEmptyAndCreateNewOne ();

		void WriteLastParagraphUnitIfNotEmpty ();

		void UpdateFormattingForCurrentText (IAbstractMarkupData tagToBeAdded, IFormattingGroup actualFormatting);

		void SwitchUntranslatedToTranslatedIfNecessary ();
	}
}
