/*
 * Acts as the per-decoder buffer in the System.Text fallback protocol. Fallback receives the
 * undecodable bytes and their index, and the decoder then takes the substitute characters through
 * GetNextChar, Remaining and MovePrevious.
 */
using System;
using System.Text;

namespace Garletor.FileTypeSupport.Native.Xml
{
    class CharReferenceDecoderFallbackBuffer : DecoderFallbackBuffer
    {
        public override bool Fallback(byte[] bytesUnknown, int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override char GetNextChar()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool MovePrevious()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int Remaining
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
    }
}
