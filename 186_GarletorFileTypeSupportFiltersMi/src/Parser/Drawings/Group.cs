/*
 * Represents a group shape that holds other illustrations. It keeps a chart-user-shape flag in
 * step across them and returns them in position order.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    using System.Collections.Generic;
    using System.Linq;
    using Core.Illustrations;
    using Slides;

    internal class Group : PowerPointIllustration
    {
        private readonly IEnumerable<PowerPointIllustration> _innerIllustrations;
        private bool _isChartUserShape;

        public override bool IsChartUserShape
        {
            get { return _isChartUserShape; }

            set
            {
                _isChartUserShape = value;

                // Setting the flag copies it to every inner illustration, and on to their children
                // when an inner one is itself a Group; the getter reads only this group's own
                // field.
                foreach (var innerIllustration in _innerIllustrations)
                {
                    innerIllustration.IsChartUserShape = value;
                }
            }
        }

        public Group(IEnumerable<PowerPointIllustration> innerIllustrations)
        {
            _innerIllustrations = innerIllustrations;
        }

        public IEnumerable<PowerPointIllustration> GetOrderedIllustrations(bool rightToLeft)
        {
            var illustrationPositionComparer = new IllustrationPositionComparer(rightToLeft);

            // Sorting is lazy: OrderBy runs each time the result is enumerated, using the position
            // comparer built for the given direction.
            return _innerIllustrations.OrderBy(i => i.Position, illustrationPositionComparer);
        }

        public override void AcceptVisitor(SlideContentVisitor visitor)
        {
            visitor.VisitGroup(this);
        }
    }
}
