/*
 * Specializes the inherited OdfSniffer by returning OdfType.Ods from the overridden OdfType
 * property and leaving all other behaviour to the base class.
 */
using Garletor.FileTypeSupport.Filters.FileProcessingCore.Sniffer;using Garletor.FileTypeSupport.Filters.Odf.Common;namespace Garletor.FileTypeSupport.Filters.Odf.Sniffer
{
	public class OdsSniffer : OdfSniffer
	{
		protected override OdfType OdfType => OdfType.Ods;
	}
}
