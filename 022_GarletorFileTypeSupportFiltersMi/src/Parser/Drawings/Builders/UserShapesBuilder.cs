/*
 * Collects illustrations in the order added and wraps them in a UserShapesCollection. Unlike the
 * other builders here, it does not derive from IllustrationBuilder.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings.Builders
{
    internal class UserShapesBuilder
    {
        private readonly List<Illustration> _illustrations;

        public UserShapesBuilder()
        {
            _illustrations = new List<Illustration>();
        }

        public UserShapesBuilder AddIllustration(Illustration illustration)
        {
            _illustrations.Add(illustration);
            return this;
        }

        public UserShapesCollection Build()
        {
            // ToList copies the list, so illustrations added after Build do not reach a collection
            // built earlier, and Build can be called again.
            return new UserShapesCollection(_illustrations.ToList());
        }
    }
}
