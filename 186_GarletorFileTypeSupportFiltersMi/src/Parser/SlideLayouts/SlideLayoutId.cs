/*
 * Pairs a relationship id with a short index within the master.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    class SlideLayoutId
    {
        public string RelationId { get; set; }
        public short IndexInMaster { get; set; }
    }
}
