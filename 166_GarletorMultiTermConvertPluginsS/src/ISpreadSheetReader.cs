using System;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet
{
	/// <summary>
	/// Reads the header fields and records of a spreadsheet.
	/// </summary>
	public interface ISpreadSheetReader
	{
        /// <summary>
        /// resets the position to the first line
        /// </summary>
        void Reset();

        /// <summary>
        /// Closes the stream, frees the resources
        /// </summary>
        void Close();


        /// <summary>
        /// Builds a map of all header fields
        /// </summary>
        /// <returns>header map</returns>
        Dictionary<string, string> HeaderMap();

        /// <summary>
        /// Returns a list of all the fields in the header.
        /// </summary>
        /// <returns>Array of fields</returns>
        string[] GetHeaderFields();

        /// <summary>
        /// Returns a list of all the fields in the header.
        /// </summary>
        /// <param name="markDuplicates">true if duplicates should be marked</param>
        /// <returns>Array of fields</returns>
        string[] GetHeaderFields(bool markDuplicates);

        /// <summary>
        /// Returns the next record in the Spreadsheet as a string array
        /// </summary>
        /// <returns>array of string records</returns>
        string[] GetNextLine();

        /// <summary>
        /// the same as the method above, but also returns un-escaped fields
        /// </summary>
        /// <param name="escapedFields">the original un-escaped fields</param>
        /// <returns>array of string records</returns>
        string[] GetNextLine(out string[] escapedFields);

        /// <summary>
        /// Returns the name of the file from which the text is currently being read.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Returns the current position in the excel text
        /// </summary>
        int CurrentPosition { get; }
        
     }
}
