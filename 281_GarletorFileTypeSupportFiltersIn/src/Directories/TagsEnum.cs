namespace Garletor.FileTypeSupport.Filters.Inx.Directories
{
	/// <summary>
	/// Each member carries its native text and its partner tag in the Tag attribute. A partner of
	/// None means the tag is handled on its own, without a matching open or close. The text must
	/// stay identical to the matching constant in NativeTags.
	/// </summary>
	public enum TagsEnum
	{
		/// <summary>
		/// Sentinel for "no tag". It also serves as the partner value for every unpaired member.
		/// </summary>
		[Tag("none", TagsEnum.None)]
		None,
		/// <summary>
		/// Used for markup that matches no other member.
		/// </summary>
		[Tag("unknown", TagsEnum.None)]
		Unknown,
		/// <summary>
		/// Character data has no partner entry, so its end marker is not resolved through this
		/// enum.
		/// </summary>
		[Tag("<![CDATA[", TagsEnum.None)]
		CDATA,
		/// <summary>
		/// Start members point to their end member, and end members point back to their start
		/// member. Lookups in either direction depend on both links.
		/// </summary>
		[Tag("<pcnt", TagsEnum.ContentEnd)]
		ContentStart,
		[Tag("</pcnt>", TagsEnum.ContentStart)]
		ContentEnd,
		[Tag("<txsr", TagsEnum.TextStyleRangeEnd)]
		TextStyleRangeStart,
		[Tag("</txsr>", TagsEnum.TextStyleRangeStart)]
		TextStyleRangeEnd,
		[Tag("<cflo", TagsEnum.StoryEnd)]
		StoryStart,
		[Tag("</cflo>", TagsEnum.StoryStart)]
		StoryEnd,
		[Tag("<ctbl", TagsEnum.TableEnd)]
		TableStart,
		[Tag("</ctbl>", TagsEnum.TableStart)]
		TableEnd,
		[Tag("<ccel", TagsEnum.CellEnd)]
		CellStart,
		[Tag("</ccel>", TagsEnum.CellStart)]
		CellEnd,
		[Tag("<Note", TagsEnum.NoteEnd)]
		NoteStart,
		[Tag("</Note>", TagsEnum.NoteStart)]
		NoteEnd,
		[Tag("<FNcl", TagsEnum.FootnoteEnd)]
		FootnoteStart,
		[Tag("</FNcl>", TagsEnum.FootnoteStart)]
		FootnoteEnd,
		[Tag("<docu", TagsEnum.DocumentEnd)]
		DocumentStart,
		[Tag("</docu>", TagsEnum.DocumentStart)]
		DocumentEnd,
		/// <summary>
		/// Character style is matched as a single tag and has no closing partner.
		/// </summary>
		[Tag("<csty", TagsEnum.None)]
		CharacterStyleStart,
		[Tag("<txtf", TagsEnum.TextFrameEnd)]
		TextFrameStart,
		[Tag("</txtf>", TagsEnum.TextFrameStart)]
		TextFrameEnd,
		/// <summary>
		/// Processing instructions are never paired.
		/// </summary>
		[Tag("<?aid", TagsEnum.None)]
		InstructionStart,
		[Tag("<?ACE", TagsEnum.None)]
		Ace,
		/// <summary>
		/// Paragraph style is matched as a single tag, like the character style.
		/// </summary>
		[Tag("<psty", TagsEnum.None)]
		ParagraphStyleStart,
		[Tag("<Chng", TagsEnum.ChangeEnd)]
		ChangeStart,
		[Tag("</Chng>", TagsEnum.ChangeStart)]
		ChangeEnd,
		/// <summary>
		/// Color tag - we do not support this tag
		/// </summary>
		[Tag("<colr", TagsEnum.None)]
		ColorDefinition,
		/// <summary>
		/// Gradient tag - we do not support this tag
		/// </summary>
		[Tag("<grad", TagsEnum.None)]
		GradientDefinition,
		[Tag("<swch", TagsEnum.None)]
		SwatchDefinition,
		/// <summary>
		/// MixedSwatch tag - we do not support this tag
		/// </summary>
		[Tag("<MxSw", TagsEnum.None)]
		MixedSwatch, 
		/// <summary>
		/// Stroke Style Defintion tag - we do not support this tag
		/// </summary>
		[Tag("<StSt", TagsEnum.None)]
		StrokeStyleDefinition, 

		/// <summary>
		/// Pages are not paired, unlike spreads and master spreads.
		/// </summary>
		[Tag("<page", TagsEnum.None)]
		PageStart,
		[Tag("<sprd", TagsEnum.SpreadEnd)]
		SpreadStart,
		[Tag("</sprd>", TagsEnum.SpreadStart)]
		SpreadEnd,
		[Tag("<mspr", TagsEnum.MasterSpreadEnd)]
		MasterSpreadStart,
		[Tag("</mspr>", TagsEnum.MasterSpreadStart)]
		MasterSpreadEnd,
		/// <summary>
		/// Tint tag - we do not support this tag
		/// </summary>
		[Tag("<tint", TagsEnum.None)]
		Tint,
		[Tag("<cpgn", TagsEnum.PolygonEnd)]
		PolygonStart,
		[Tag("</cpgn>", TagsEnum.PolygonStart)]
		PolygonEnd,
		/// <summary>
		/// Hyperlink, cross-reference and bookmark tags are all single tags with no partner.
		/// </summary>
		[Tag("<Bkmk", TagsEnum.None)]
		Bookmark,
		[Tag("<HLOB", TagsEnum.None)]
		Hyperlink,
		[Tag("<HLTd", TagsEnum.None)]
		HyperlinkTextDestination,
		[Tag("<HLTs", TagsEnum.None)]
		HyperlinkTextSource,
		[Tag("<HLUd", TagsEnum.None)]
		HyperlinkUrlDestination,
		[Tag("<HLPd", TagsEnum.None)]
		HyperlinkPageDestination,
		[Tag("<HLEp", TagsEnum.None)]
		HyperlinkExternalPageDestination,
		[Tag("<HLPs", TagsEnum.None)]
		HyperlinkPageItemSources,
		[Tag("<XRSr", TagsEnum.None)]
		XRSource,
		[Tag("<XRFm", TagsEnum.None)]
		XRFormat,
		[Tag("<xBBk", TagsEnum.None)]
		XRFormatElement,
		/// <summary>
		/// The text variable is one of the few definition-like tags that is paired.
		/// </summary>
		[Tag("<SPtv", TagsEnum.TextVariableEnd)]
		TextVariable,
		[Tag("</SPtv>", TagsEnum.TextVariable)]
		TextVariableEnd,
		/// <summary>
		/// TextVariableC3 tag - we do not support this tag
		/// </summary>
		[Tag("<TVc3", TagsEnum.None)]
		TextVariableC3,
		/// <summary>
		/// The metadata block is paired, so its whole extent can be recognised.
		/// </summary>
		[Tag("<cMep", TagsEnum.MetaDataEnd)]
		MetaDataStart,
		[Tag("</cMep>", TagsEnum.MetaDataStart)]
		MetaDataEnd,
		/// <summary>
		/// Tag tag - we do not support this tag
		/// </summary>
		[Tag("<tagX", TagsEnum.None)]
		Tag,
		/// <summary>
		/// XMLElement tag - we do not support this tag
		/// </summary>
		[Tag("<cXML", TagsEnum.None)]
		XMLElement,
		/// <summary>
		/// Layer tag - we do not support this tag
		/// </summary>
		[Tag("<layr", TagsEnum.None)]
		Layer,
		[Tag("<grop", TagsEnum.GroupEnd)]
		GroupStart,
		[Tag("</grop>", TagsEnum.GroupStart)]
		GroupEnd,
		/// <summary>
		/// TextOnPath tag - we do not support this tag
		/// </summary>
		[Tag("<cTOP", TagsEnum.None)]
		TextOnPath,
		[Tag("<covl", TagsEnum.OvalEnd)]
		OvalStart,
		[Tag("</covl>", TagsEnum.OvalStart)]
		OvalEnd,
		[Tag("<crec", TagsEnum.RectangleEnd)]
		RectangleStart,
		[Tag("</crec>", TagsEnum.RectangleStart)]
		RectangleEnd,
		[Tag("<glin", TagsEnum.LineEnd)]
		LineStart,
		[Tag("</glin>", TagsEnum.LineStart)]
		LineEnd,
		[Tag("<imag", TagsEnum.ImageEnd)]
		ImageStart,
		[Tag("</imag", TagsEnum.ImageStart)]
		ImageEnd,
		/// <summary>
		/// MovieStart tag - we do not support this tag
		/// </summary>
		[Tag("<Movi", TagsEnum.None)]
		MovieStart,		
		/// <summary>
		/// SoundStart tag - we do not support this tag
		/// </summary>
		[Tag("<Sndi", TagsEnum.None)]
		SoundStart, 
		
		/// <summary>
		/// PDFStart tag - we do not support this tag
		/// </summary>
		[Tag("<PDF", TagsEnum.None)]
		PDFStart, 
		
		/// <summary>
		/// WMFStart tag - we do not support this tag
		/// </summary>
		[Tag("<WMF", TagsEnum.None)]
		WMFStart, 
		
		/// <summary>
		/// EMFStart tag - we do not support this tag
		/// </summary>
		[Tag("<EMF", TagsEnum.None)]
		EMFStart, 
		
		/// <summary>
		/// ESPStart tag - we do not support this tag
		/// </summary>
		[Tag("<EPS", TagsEnum.None)]
		ESPStart, 
		
		/// <summary>
		/// PictStart tag - we do not support this tag
		/// </summary>
		[Tag("<PICT", TagsEnum.None)]
		PictStart,

		/// <summary>
		/// IndexOptionsStart tag - we do not support this tag
		/// </summary>
		[Tag("<cOpt", TagsEnum.None)]
		IndexOptionsStart, 
		
		/// <summary>
		/// IndexTopicStart tag - we do not support this tag
		/// </summary>
		[Tag("<cTpc", TagsEnum.None)]
		IndexTopicStart, 
		
		/// <summary>
		/// IndexTopicEnd tag - we do not support this tag
		/// </summary>
		[Tag("</cTpc>", TagsEnum.None)]
		IndexTopicEnd, 
		
		/// <summary>
		/// IndexPageRefStart tag - we do not support this tag
		/// </summary>
		[Tag("<PgRf", TagsEnum.None)]
		IndexPageRefStart, 
		
		/// <summary>
		/// IndexRefStart tag - we do not support this tag
		/// </summary>
		[Tag("<CRef", TagsEnum.None)]
		IndexRefStart, 
		
		/// <summary>
		/// PageIndexStart tag - we do not support this tag
		/// </summary>
		[Tag("<pidx", TagsEnum.None)]
		PageIndexStart, 
		
		/// <summary>
		/// PageIndexEnd tag - we do not support this tag
		/// </summary>
		[Tag("</pidx>", TagsEnum.None)]
		PageIndexEnd,
		
		/// <summary>
		/// ConditionStart tag - we do not support this tag
		/// </summary>
		[Tag("<ctTg", TagsEnum.Condition)]
		Condition,		
		[Tag("<hitx", TagsEnum.HiddenTextEnd)]
		HiddenTextStart,
		[Tag("</hitx>", TagsEnum.HiddenTextStart)]
		HiddenTextEnd,
		/// <summary>
		/// Default text formatting is a single tag with no partner.
		/// </summary>
		[Tag("<cTdf", TagsEnum.None)]
		DefaultTextFormatting,
		[Tag("<cTOC", TagsEnum.None)]
		TOCStylesStart,

		/// <summary>
		/// Button Tag - we do not support this tag
		/// </summary>
		[Tag("<Push", TagsEnum.ButtonEnd)]
		ButtonStart,
 
		/// <summary>
		/// Button End Tag - we do not support this tag
		/// </summary>
		[Tag("</Push>", TagsEnum.ButtonStart)]
		ButtonEnd,
 
		/// <summary>
		/// Button State Tag - we do not support this tag
		/// </summary>
		[Tag("<APrc", TagsEnum.ButtonStateEnd)]
		ButtonStateStart,
 
		/// <summary>
		/// Button State End Tag - we do not support this tag
		/// </summary>
		[Tag("</APrc>", TagsEnum.ButtonStateStart)]
		ButtonStateEnd,

		/// <summary>
		/// Button Hyperlink Tag - we do not support this tag
		/// </summary>
		[Tag("<bgur", TagsEnum.None)]
		ButtonHyperlinkStart
	}
}
