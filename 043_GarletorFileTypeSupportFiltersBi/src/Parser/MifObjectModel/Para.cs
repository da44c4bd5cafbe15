/*
 * A paragraph with its format tag, a Pgf format object, its content items in order and the
 * location where it starts in the markup. Contents starts empty.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class Para : IMessage
    {
        public string PgfTag { get; set; }
        public Pgf Pgf { get; set; }
        public List<IParaContent> Contents { get; }
        public EntityLocation StartLocation { get; set; }

        public Para()
        {
            Contents = new List<IParaContent>();
        }
    }
}
