/*
 * A positioned graphic object that holds an equation's full-form data; its offsets let it be
 * ordered among other graphic objects.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class MathContainer : IGraphicObject, IMessage
    {
        public MathFullForm MathFullForm { get; set; }
        public double TopOffset { get; set; }
        public double LeftOffset { get; set; }
    }
}
