/*
 * Plugs into System.Text decoding as a DecoderFallback: an Encoding calls CreateFallbackBuffer
 * when it meets bytes it cannot decode, and reads MaxCharCount to size its output.
 */
using System;
using System.Text;

namespace Garletor.FileTypeSupport.Native.Xml
{
    class CharReferenceDecoderFallback : DecoderFallback
    {
        public override DecoderFallbackBuffer CreateFallbackBuffer()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int MaxCharCount
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
    }
}
