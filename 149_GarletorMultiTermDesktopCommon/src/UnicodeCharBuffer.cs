/*
 * Holds a fixed-size char array as a run of null-terminated strings, with offset as a shared
 * read/write cursor, and moves it to and from COM task memory. Strings are written with PutString
 * and copied out with AllocCoTaskMem. PutCoTaskMem reads native memory back and resets the cursor,
 * and GetFiles then parses either one path or a folder followed by file names, ended by an empty
 * string.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Desktop.Common
{
    public class UnicodeCharBuffer
    {
        internal char[] buffer;
        internal int offset;
        private bool _allowMultiSelect;

        public UnicodeCharBuffer(int size, bool allowMultiSelect)
        {
            buffer = new char[size];
            _allowMultiSelect = allowMultiSelect;
        }

        public IntPtr AllocCoTaskMem()
        {
            // Two bytes per UTF-16 char; the caller owns the returned block and frees it with
            // Marshal.FreeCoTaskMem.
            var ptr = Marshal.AllocCoTaskMem(buffer.Length * 2);
            Marshal.Copy(buffer, 0, ptr, buffer.Length);
            return ptr;
        }

        public string GetString()
        {
            int start = offset;
            // Scans to the next null or the buffer end: reading "ab\0cd" from offset 0 returns
            // "ab" and leaves offset at 3, past the terminator.
            while (offset < buffer.Length && buffer[offset] != '\0')
                ++offset;
            string str = new string(buffer, start, offset - start);
            if (offset < buffer.Length)
                ++offset;
            return str;
        }

        public void PutCoTaskMem(IntPtr ptr)
        {
            // Copies the full buffer length, so ptr must hold at least that many chars.
            Marshal.Copy(ptr, buffer, 0, buffer.Length);
            offset = 0;
        }

        public void PutString(string s)
        {
            // Text is cut to the remaining space, and the terminator is written only if room is
            // left, so a buffer filled to the end has no closing null.
            int count = Math.Min(s.Length, buffer.Length - offset);
            s.CopyTo(0, buffer, offset, count);
            offset += count;
            if (offset >= buffer.Length)
                return;
            buffer[offset++] = '\0';
        }

        public string[] GetFiles()
        {
            if (_allowMultiSelect)
                return GetMultiselectFiles();
            return new[] { GetSingleselectFile() };
        }

        private string GetSingleselectFile()
        {
            return GetString();
        }

        private string[] GetMultiselectFiles()
        {
            // Get path.
            string path = GetString();
            // Get filenames.
            string file = GetString();
            // No second string means one selected file, whose full path is the first string.
            if (file.Length == 0)
                return new[] { path };
            // End path with backslash.
            if (path[path.Length - 1] != '\\')
                path += '\\';
            // Accumulate files.
            ArrayList list = new ArrayList();
            // Names starting with a backslash or a drive such as "D:\x" stay as they are; others
            // get the folder prepended, so folder "C:\Docs" with "a.txt" gives "C:\Docs\a.txt".
            // The loop ends at an empty string, which GetString also returns at the buffer end.
            do
            {
                // Allow '\' in filename for ABSOLUTE file path.
                if (file[0] != '\\')
                    // Check if 'X:\' in filename.
                    if (file.Length <= 3 || file[1] != ':' || file[2] != '\\')
                        file = path + file;
                // Add full file path to list.
                list.Add(file);
                // Get next filename.
                file = GetString();
            }
            while (file.Length > 0);
            // Copy file list to an array.
            string[] files = new string[list.Count];
            list.CopyTo(files, 0);
            return files;
        }
    }
}
