/*
 * Turns a column letter name into a one-based number by reading its letters left to right as
 * base-26 digits, where A is 1 and Z is 26.
 */
using System.Text;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    internal class ColumnIndexMapperService : IColumnIndexMapperService
    {
        private const int NumberOfLettersInAlphabet = 26;
        /// <summary>
        /// Subtracting 64 maps code 65 ('A') to 1, so uppercase letters run from 1 to 26 and none
        /// of them gives zero.
        /// </summary>
        private const int AsciiCodeForLetterA = 64;

        public int ComputeIndexForColumn(string columnName)
        {
            byte[] characters = Encoding.ASCII.GetBytes(columnName);
            int columnIndex = 0;
            foreach (byte character in characters)
            {
                // The running total moves up one base-26 place before each letter is added, so
                // "AB" gives 1*26 + 2 = 28.
                columnIndex *= NumberOfLettersInAlphabet;
                int convertedCharacter = ComputeAsciiCodeToLetterIndex(character);
                columnIndex += convertedCharacter;
            }

            return columnIndex;
        }

        private int ComputeAsciiCodeToLetterIndex(byte asciiCode)
        {
            return asciiCode - AsciiCodeForLetterA;
        }
    }
}
