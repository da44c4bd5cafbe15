/*
 * Reads master spreads with the inherited ReadSpread logic: IsMasterSpread reports true, and each
 * child of the MasterSpread element goes to Content after the PageItems list is selected.
 */
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using System.Xml.XPath;


namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Extractor
{
    internal sealed class ReadMasterSpread : ReadSpread
    {
        protected override bool IsMasterSpread { get { return true; }}
		
        public ReadMasterSpread(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }

        protected override void MainProcessing(XPathNavigator navigator)
        {
			Processor.RefLstContext("PageItems");
			ForEach(navigator, "idPkg:MasterSpread/MasterSpread/child::*", Content, null);
		}
	}
}
