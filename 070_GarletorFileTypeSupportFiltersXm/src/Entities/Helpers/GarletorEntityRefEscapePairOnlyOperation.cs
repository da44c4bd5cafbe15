/*
 * Escapes like its base class, but treats ; as an entity end only when an & opened one, so a stray
 * ; is left as is. A > straight after such an ending becomes a gt entity in markers: &x;> gives
 * the opening marker, x, the closing marker, then the marker-wrapped gt.
 */
using System;
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Entities.Helpers
{
    internal class GarletorEntityRefEscapePairOnlyOperation : GarletorEntityRefEscapeOperation
    {
        private bool _isGarletorEntityRefEscapeOpened = false;
        private bool _lastItemWasEntityEnding = false;
        
        public override void WriteEscapedStreamToOutput(StreamReader streamReader, Stream outputStream, Encoding encoding)
        {
            // State is reset on each call so an entity left open in one stream does not carry into
            // the next.
            this._isGarletorEntityRefEscapeOpened = false;
            this._lastItemWasEntityEnding = false;
            base.WriteEscapedStreamToOutput(streamReader, outputStream, encoding);
        }

        protected override string GetEscapedExpression(String expression)
        {
            if (this._lastItemWasEntityEnding && expression.Equals(">", StringComparison.Ordinal))
            {
                return "[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[gt]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]";
            }

            if (expression == "&")
            {
                this._lastItemWasEntityEnding = false;
                this._isGarletorEntityRefEscapeOpened = true;
                return "[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[";
            }
            if (expression == ";" && this._isGarletorEntityRefEscapeOpened)
            {
                this._lastItemWasEntityEnding = true;
                this._isGarletorEntityRefEscapeOpened = false;
                return "]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]";
            }

            // Any other character, including a ; with no open &, clears the ending flag.
            this._lastItemWasEntityEnding = false;
            return expression;
        }
    }
}
