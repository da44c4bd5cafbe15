/*
 * Supplies the System.Text encoder with a CharReferenceEncoderFallbackBuffer for characters the
 * target encoding cannot represent.
 */
using System.Text;

namespace Garletor.FileTypeSupport.Native.Xml
{
    class CharReferenceEncoderFallback : EncoderFallback
    {
        /// <summary>
        /// Returns a new buffer on every call, so buffers are never shared between encoders.
        /// </summary>
        public override EncoderFallbackBuffer CreateFallbackBuffer()
        {
            return new CharReferenceEncoderFallbackBuffer();
        }

        public override int MaxCharCount
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
    }
}
