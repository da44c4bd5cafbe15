/*
 * Copies a text stream to an output stream one character at a time. Each & and ; is replaced with
 * the opening or closing entity marker, and each piece is encoded with the given encoding as it is
 * written.
 */
using System;
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Entities.Helpers
{
    internal class GarletorEntityRefEscapeOperation
    {
        public virtual void WriteEscapedStreamToOutput(StreamReader streamReader, Stream outputStream, Encoding encoding)
        {
            String expression;
            while ((expression = ReadCharacterOrSurrogatePair(streamReader)) != null)
            {
                this.WriteToOutputStream(GetEscapedExpression(expression), outputStream, encoding);
            }
        }

        /// <summary>
        /// Virtual so the pair-only subclass can decide per character what to write.
        /// </summary>
        protected virtual string GetEscapedExpression(String expression)
        {
            if (expression == "&")
            {
                return "[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[";
            }
            if (expression == ";")
            {
                return "]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]";
            }

            return expression;
        }


        private string ReadCharacterOrSurrogatePair(StreamReader streamReader)
        {
            int currentCharValue = streamReader.Read();
            // A value of -1 means end of stream, and the null returned here ends the loop in
            // WriteEscapedStreamToOutput.
            if (currentCharValue == -1) { return null; }

            char currentChar = (char)currentCharValue;

            // A high surrogate is returned together with the following char, so the encoder gets
            // the whole pair instead of a lone half.
            if (Char.IsHighSurrogate(currentChar))
            {
                int nextCharValue = streamReader.Read();
                if (nextCharValue == -1) { return null; }

                return currentChar.ToString() + ((char)(nextCharValue)).ToString();
            }

            return currentChar.ToString();
        }

        private void WriteToOutputStream(String text, Stream outputStream, Encoding encoding)
        {
            var bytes = encoding.GetBytes(text);
            outputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
