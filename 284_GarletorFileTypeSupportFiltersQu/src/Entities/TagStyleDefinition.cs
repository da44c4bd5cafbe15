/*
 * Treats a style definition as structure, not content: IsContentTag is always false, and Parse
 * emits one structure tag built from the whole tag text.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	public class TagStyleDefinition:BasicTag
	{
		public TagStyleDefinition(string text)
			: base(text)
		{
		}

		public override bool IsContentTag
		{
			get
			{
				return false;
			}
		}

		public override void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			var stProps = propertiesFactory.CreateStructureTagProperties(TagContent);
			output.StructureTag(stProps);
		}
	}
}
