/*
 * Holds the paragraph line currently being built, so that parsing routes can add content to it.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine
{
    internal class ParaLineCreationContext
    {
        public MifObjectModel.ParaLine ParaLineInProgress { get; private set; }

        /// <summary>
        /// Each call replaces the line in progress with an empty one. The property is null until
        /// the first call.
        /// </summary>
        public void PrepareParaLine()
        {
            ParaLineInProgress = new MifObjectModel.ParaLine();
        }
    }
}
