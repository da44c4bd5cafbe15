/*
 * Illustration that holds other illustrations as a group and hands them back sorted by position,
 * with the direction of the sort chosen by the right-to-left flag.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal class Group : Illustration
    {
        private readonly IEnumerable<Illustration> _innerIllustrations;

        public Group(IEnumerable<Illustration> innerIllustrations)
        {
            _innerIllustrations = innerIllustrations;
        }
 
        public IEnumerable<Illustration> GetOrderedIllustrations(bool rightToLeft)
        {
            var comparer = new IllustrationPositionComparer(rightToLeft);
            // OrderBy is deferred and stable, so sorting happens on each enumeration and
            // illustrations at equal positions keep their original order.
            return _innerIllustrations.OrderBy(i => i.Position, comparer);
        }

        public override void AcceptVisitor(SheetVisitor visitor)
        {
            visitor.VisitGroup(this);
        }
    }
}
