/*
 * Packs strings into a fixed-size char array as consecutive '\0'-terminated entries and reads them
 * back through a single shared cursor, `_offset`. Native memory is the exchange point.
 * `AllocCoTaskMem` copies the whole array out. `PutCoTaskMem` copies the same length back in and
 * rewinds the cursor, so reads start at the first string. In multi-select mode, `GetFiles` treats
 * the first string as a directory and each following string as a file name, up to an empty string.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	internal class UnicodeCharBuffer
	{
		public UnicodeCharBuffer(int size, bool allowMultiSelect)
		{
			_buffer   		 = new char[size];
			_allowMultiSelect= allowMultiSelect;
		}

		/// <summary>
		/// Allocates `Length * sizeof(char)` bytes, so a 260-char buffer gives 520 bytes, and
		/// copies every char, including unused ones; the caller owns the returned memory.
		/// </summary>
		public IntPtr AllocCoTaskMem()
		{
			IntPtr ptr = Marshal.AllocCoTaskMem(_buffer.Length * sizeof(char));
			Marshal.Copy(_buffer, 0, ptr, _buffer.Length);
			return ptr;
		}
		
		public string GetString()
		{
			int start = _offset;

			// find '\0' signalling the end of the current string
			while ((_offset < _buffer.Length) && (_buffer[_offset] != Char.MinValue))
				_offset++;

			// copy to string
			string s = new string(_buffer, start, _offset - start);

			// skip '\0' if not at end
			if (_offset < _buffer.Length)
				_offset++;

			return s;
		}
		public void PutCoTaskMem(IntPtr ptr)
		{	
			Marshal.Copy(ptr, _buffer, 0, _buffer.Length);
			_offset = 0;
		}
		
		public void PutString(string s)
		{
			// Truncates `s` to the space left after the cursor, so a write past the end is clipped
			// rather than thrown.
			int len = Math.Min(s.Length, _buffer.Length - _offset);

			// s isn't ended with '\0', String.CopyTo does not add '\0',
			// so we have to do it ourselves
			s.CopyTo(0, _buffer, _offset, len);
			_offset += len;
			
			// add '\0' if not at end
			if (_offset < _buffer.Length) _buffer[_offset++] = Char.MinValue;
		}

        
		public string[] GetFiles()
		{
			return (_allowMultiSelect)?
				GetMultiselectFiles():
				new string[]{GetSingleselectFile()};	
		}

		private string GetSingleselectFile()
		{
			return this.GetString();		
		}
		
		/// <summary>
		/// With a directory followed by names, such as "C:\docs", "a.txt", "", the result is
		/// "C:\docs\a.txt"; a lone first string with an empty second one is returned unchanged.
		/// </summary>
		private string[] GetMultiselectFiles()
		{
			string dir = GetString();
			string fileName = GetString();
			if (fileName.Length == 0)
			{
				// single file returned
				return new string[]{dir};
			}

			if (dir[dir.Length - 1] != '\\') 
				dir += "\\";
			
			ArrayList files = new ArrayList();
			do
			{
				// support full path returns
				if (fileName[0] != '\\' && (fileName.Length <= 3 || fileName[1] != ':' || fileName[2] != '\\'))
				{
					fileName = dir + fileName;
				}

				files.Add(fileName);
				fileName = GetString();
			}
				while(fileName.Length > 0);

			string[] res = new string[files.Count];
			files.CopyTo(res, 0);
			return res;
		}

		private readonly char[] _buffer;
		int _offset;
		readonly bool _allowMultiSelect;
	}
}
