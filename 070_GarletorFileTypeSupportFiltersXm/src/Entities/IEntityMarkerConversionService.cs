/*
 * Defines a two-value Parser or Writer enum and a service that converts entity markers in text,
 * forward and backward.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Entities
{
	public enum EntityRule
	{
		Parser,
		Writer		
	}
	
	
	public interface IEntityMarkerConversionService
	{
		string ForwardEntityMarkersConversion(string inputText);
		string BackwardEntityMarkersConversion(string inputText);
	}
}
