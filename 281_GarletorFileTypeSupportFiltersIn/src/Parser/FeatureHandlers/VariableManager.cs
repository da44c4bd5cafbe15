/*
 * Gathers text-variable definitions while a tag parser walks the document, then emits them all as
 * one "text-variables" structure block. ProcessContent must be called with the parser on a
 * TextVariable tag, and it advances the parser past that tag. OutputVariables writes the variables
 * in the order they were recorded, each in its own context.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
	public class VariableManager
	{
		/// <summary>
		/// A list of pairs keeps insertion order for output and, unlike a dictionary, accepts
		/// repeated ids.
		/// </summary>
		private IList<KeyValuePair<string, TextVariableFormat>> variables = new List<KeyValuePair<string, TextVariableFormat>>();
		
		public VariableManager()
		{
		}
		
		public void ProcessContent(ITagParser tagParser)
		{
			// Precondition: the parser must be positioned on a TextVariable start tag.
			if (tagParser.TagID != TagsEnum.TextVariable)
			{
				throw new ArgumentException("Tag parser should point to the valid text variable tag.");
			}
			
			// Returns without recording anything when StringHelper.IsClosedTag is true for the tag
			// text.
			if (StringHelper.IsClosedTag(tagParser.ParsedText))
			{
				return;
			}
			
			string id = StringHelper.AttributeValue(tagParser.ParsedText, "Self", true);
			string contextTrackingModifier = StringHelper.AttributeValue(tagParser.ParsedText, "pnam", true);
			string typeDescription = StringHelper.AttributeValue(tagParser.ParsedText, "TVbt", true);
			
			// Steps past the variable tag. When the next tag starts with "<TVPc", the parser moves
			// on until a CDATA tag. If the variable's end tag is reached first, nothing is
			// recorded.
			tagParser.Next();
			if (tagParser.ParsedText.StartsWith("<TVPc", StringComparison.Ordinal))
			{
				while(tagParser.TagID != TagsEnum.CDATA)
				{
					tagParser.Next();
					if (tagParser.TagID == TagsEnum.TextVariableEnd)
					{
						return;
					}
				}
			}
			
			// An end tag right after the start tag means no content, so nothing is recorded.
			if (tagParser.TagID == TagsEnum.TextVariableEnd)
			{
				// empty variable tag
				return;
			}
			
			// The parser now sits on the tag after the variable start, or on the CDATA tag after a
			// TVPc tag. Its text becomes the variable's format.
			TextVariableFormat format = new TextVariableFormat(tagParser.ParsedText, contextTrackingModifier, typeDescription);
			variables.Add(new KeyValuePair<string, TextVariableFormat>(id, format));
		}
		
		public void OutputVariables(IInxParser parser)
		{
			IStructureInfo structureInfo = Common.Helper.CreateStructureInfo(parser.PropertiesFactory, 
                                                                            "text-variables", "Text Variables", 
                                                                            true);
			// One properties object is reused for every variable and keeps the shared structure
			// info. Its contexts are cleared each pass so every variable carries only its own
			// context.
			IContextProperties contextProperties = parser.PropertiesFactory.CreateContextProperties();
            contextProperties.StructureInfo = structureInfo;
			
			IStructureTagProperties tag = parser.PropertiesFactory.CreateStructureTagProperties("<text-variables>");
			parser.Output.StructureTag(tag);
			
			foreach (KeyValuePair<string, TextVariableFormat> variableData in variables)
			{
				IContextInfo variableContextInfo = variableData.Value.GetContextInfo(parser);
				
				contextProperties.Contexts.Clear();
				contextProperties.Contexts.Add(variableContextInfo);
                parser.Output.ChangeContext(contextProperties);
                
				IStructureTagProperties variableTag = parser.PropertiesFactory.CreateStructureTagProperties("<text-variable>");
				// The id and type description go onto the tag as metadata.
				variableTag.SetMetaData("id", variableData.Key);
				variableTag.SetMetaData("typeDescription", variableData.Value.TypeDescription);
				parser.Output.StructureTag(variableTag);
				
				variableData.Value.Output(parser);
				
				IStructureTagProperties variableEndTag = parser.PropertiesFactory.CreateStructureTagProperties("</text-variable>");
				parser.Output.StructureTag(variableEndTag);
			}
			
			IStructureTagProperties endTag = parser.PropertiesFactory.CreateStructureTagProperties("</text-variables>");
			parser.Output.StructureTag(endTag);
		}
	}
}
