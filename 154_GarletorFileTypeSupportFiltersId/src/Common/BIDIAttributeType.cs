/*
 * Distinguishes a justification attribute from a paragraph justification attribute.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
	public enum BIDIAttributeType { Justification, ParagraphJustification }
}
