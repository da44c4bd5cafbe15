/*
 * Specializes the inherited OdfSniffer by returning OdfType.Odp from the overridden OdfType
 * property and leaving all other behaviour to the base class.
 */
using Garletor.FileTypeSupport.Filters.FileProcessingCore.Sniffer;using Garletor.FileTypeSupport.Filters.Odf.Common;namespace Garletor.FileTypeSupport.Filters.Odf.Sniffer
{
	public class OdpSniffer : OdfSniffer
	{
		protected override OdfType OdfType => OdfType.Odp;
	}
}
