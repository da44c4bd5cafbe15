/*
 * Offers right-to-left, left-to-right or default direction, numbered zero to two.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
	public enum TextDirection { RightToLeftDirection, LeftToRightDirection, DefaultDirection }
}
