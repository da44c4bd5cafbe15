/*
 * Pairs a style name with a TagProperty. ToString shows only the style name. The parameterless
 * constructor allows the properties to be set afterwards.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    public class NonTranslatableStyleMappingRule
    {
        public NonTranslatableStyleMappingRule(string styleName, TagProperty tagProperty)
        {
            StyleName = styleName;
            TagProperty = tagProperty;
        }


        public NonTranslatableStyleMappingRule()
        {
        }

        public string StyleName { get; set; }

        public TagProperty TagProperty { get; set; }

        public override string ToString()
        {
            return StyleName;
        }

        public object Clone()
        {
            // Builds a new rule by assigning both properties. TagProperty is assigned as it stands
            // and is not cloned itself.
            var clone = new NonTranslatableStyleMappingRule() {StyleName = StyleName, TagProperty = TagProperty};
            return clone;
        }
    }
}
