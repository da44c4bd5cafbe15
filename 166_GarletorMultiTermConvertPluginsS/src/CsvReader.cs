/*
 * Splits delimited text into arrays of fields for the spreadsheet plugins, one input line per
 * call. Opening a reader guesses the encoding from the byte order mark. Separator must be set
 * before the first line is parsed, because its setter builds the regex that ParseCSVFields matches
 * against. GetNextLine parses the line, optionally drops empty fields, makes an XML-escaped copy,
 * stores the field count in ColumnCount and raises ColumCountChanged; with RespectCurrentColums
 * set, that stored count caps how many fields the next line yields. GetHeaderFields rewinds
 * through Reset and reads the first line as headers.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet
{
	public class CsvReader : ISpreadSheetReader
	{
		/// <summary>
		/// Maps a trimmed header text to the name that replaces it in GetHeaderFields;
		/// SpreadSheetDefinition.FixField writes user renames into this same dictionary.
		/// </summary>
		private Dictionary<string, string> _HeaderMap = new Dictionary<string, string>();
		public Dictionary<string, string> HeaderMap()
		{
			return _HeaderMap;
		}

		public delegate void ColumCountChangedHandler(int columns);

		#region Private Fields
		/// <summary>
		/// {0} becomes the delimiter expression. Group 1 captures an opening quote; when present
		/// the value runs to the closing quote, doubled quotes included, otherwise to the next separator or quote.
		/// </summary>
		string pattern = "(?:^|{0})(?=[^\"]|(\")?)\"?((?(1)(?:[^\"]|\"\")*|(?:(?!{0})[^\"])*))\"?(?={0}|$)";
		Regex csvParser;
		StreamReader reader;
		string fileName;
		char[] separator;
		bool consecutiveAsOne;
		#endregion Private Fields

		#region Constructor
		public CsvReader(string fileName)
		{
			this.fileName = fileName;
			reader = new StreamReader(fileName, GuessEncoding(fileName));
		}

		public CsvReader(Stream fileStream)
		{
			reader = new StreamReader(fileStream, GuessEncoding(fileStream));
			// Rewinds after the four-byte probe so reading starts at the first byte of the stream.
			fileStream.Seek(0, SeekOrigin.Begin);
		}
		#endregion Constructor'

		private Encoding GuessEncoding(string filePath)
		{
			using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return GuessEncoding(file);
			}
		}

		private Encoding GuessEncoding(Stream file)
		{
			// Checks the first four bytes for a byte order mark: EF BB BF gives UTF-8, FF FE
			// little-endian UTF-16, FE FF or 00 00 FE FF big-endian UTF-16, and anything else
			// Encoding.Default. The probe moves the stream position forward.
			Encoding encoding = null;
			// Deterine file Type via BOM bytes
			byte[] bom = new byte[4];

			// Read the first 4 bytes of the file
			file.Read(bom, 0, 4);

			if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf)
			{
				encoding = Encoding.UTF8;
			}
			else if (bom[0] == 0xff && bom[1] == 0xfe)
			{
				encoding = Encoding.Unicode;
			}
			else if (bom[0] == 0xfe && bom[1] == 0xff ||
				(bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff))
			{
				encoding = Encoding.BigEndianUnicode;
			}
			else
			{
				encoding = Encoding.Default;
			}
			return encoding;
		}

		#region ISpreadSheetReader Members

		public void Close()
		{
			reader.Close();
		}

		public string[] GetHeaderFields()
		{
			return GetHeaderFields(true);
		}

		public string[] GetHeaderFields(bool markDuplicates)
		{
			Reset();
			string[] toReturn = GetNextLine();
			// Duplicates are marked before trimming and mapping, so the map is keyed by the marked
			// names.
			if (markDuplicates) Builder.MakeDuplicateMarks(toReturn);
			for (int i = 0; i < toReturn.Length; i++)
			{
				toReturn[i] = toReturn[i].Trim();
				if (_HeaderMap.ContainsKey(toReturn[i]))
				{
					toReturn[i] = _HeaderMap[toReturn[i]];
				}
			}

			return toReturn;
		}
		
		public string [] GetNextLine()
		{
			string[] result;
			
			// args not required
			return GetNextLine(out result);
		}

		public string[] GetNextLine(out string[] escapedFields)
		{
			escapedFields = null;

			string line = reader.ReadLine();

			// End of input gives null and an empty line an empty array; neither updates
			// ColumnCount or raises the event.
			if (line == null)
			{
				return null;
			}
			else if (line.Length == 0)
			{
				return new string[0];
			}

			ArrayList resultList = new ArrayList();
            
			ParseCSVFields(resultList, line);

			if (consecutiveAsOne)
			{
                RemoveEmptyFields(resultList);
			}

			string [] result = (string[])resultList.ToArray(typeof(string));

			escapedFields = new string[resultList.Count];
			for(int r=0; r<resultList.Count; r++)
			{
				escapedFields[r] = XmlUtility.EscapeXmlCharacters(result[r]);
			}

			ColumnCount = result.Length;
			if (ColumCountChanged != null)
			{
				ColumCountChanged(ColumnCount);
			}
            
			return result;
		}

		private void ParseCSVFields(ArrayList results, string data)
		{
			bool leadingDelimitersAsEmpty = false;
			// A line starting with a separator gets a leading space so the first match has
			// content; that first field is then forced to "" so the leading separator yields an
			// empty first column.
			if (data.TrimStart(separator) != data) 
			{
				data = " " + data;
				leadingDelimitersAsEmpty = true;
			}

			foreach (Match m in csvParser.Matches(data))
			{
				// 1.8.1 enhancement to not read more columns than required in some situations
				if (this.RespectCurrentColums && results.Count >= ColumnCount) return;

				// The match includes its leading separator and any quotes; both are stripped and
				// doubled quotes collapse, e.g. the match ,"x""y" becomes x"y.
				string result = m.Groups[0].Value.Trim(separator);
				
				if (result.StartsWith("\""))
					result = result.Substring(1);

				if (result.EndsWith("\""))
					result = result.Substring(0, result.Length - 1);

				if (results.Count == 0 & leadingDelimitersAsEmpty) result = "";
				results.Add(result.Replace("\"\"", "\""));
			}
		}

		public void Reset()
		{
			// Only a reader opened by file name can rewind; one built on a stream keeps its
			// position.
			if (fileName == null) return;
			if (reader != null)
			{
				reader.Close();
				reader = null;
			}
			
			reader = new StreamReader(fileName, GuessEncoding(fileName));
		}

		public char [] Separator
		{
			get { return separator; }
			set 
			{ 
				// Several separators become an escaped alternation, e.g. ',' and ';' give "(?:,|;)".
				// Null or empty falls back to "\n", which ReadLine never returns, so each line is
				// then one field.
				csvParser = null; 
				separator = value;

				string delimiter = "\n";
				if (separator != null && separator.Length != 0)
				{
					if (separator.Length > 1)
					{
						delimiter = "(?:";

						foreach (char c in separator)
						{
							delimiter += Regex.Escape(c.ToString());
							delimiter += "|";
						}
						delimiter = delimiter.TrimEnd("|".ToCharArray()); // remove trailing |
						delimiter += ")";
					}
					else
					{
						delimiter = Regex.Escape(separator[0].ToString());
					}
				}

				csvParser = new Regex
				(
					String.Format(pattern, delimiter),
					RegexOptions.Compiled
				);
			}
		}

		public int ColumnCount { get; set; }

		public string FileName 
		{ 
			get { return fileName; }
		}

		public bool ConsecutiveAsOne
		{
			get { return consecutiveAsOne; }
			set { consecutiveAsOne = value; }
		}

		public event ColumCountChangedHandler ColumCountChanged;

		public bool RespectCurrentColums { get; set; }

		// returns a number from 0 to 100 reflecting the progress of the source file being read.
		public int CurrentPosition
		{
			// Uses the underlying stream position, which counts bytes already buffered by the
			// reader, so it can run ahead of the line last returned.
			get 
			{
				return (int)(reader.BaseStream.Position * 100d / reader.BaseStream.Length);
			}
		}

		private void RemoveEmptyFields(ArrayList fields)
		{
			// Removes every empty entry, not only those between adjacent separators: a,,b and
			// a,"",b both give a and b.
			while (fields.Contains(""))
			{
				fields.Remove("");
			}
		}
		#endregion ISpreadSheetReader Members
	}
}
