/*
 * Declares file operations for checking existence, opening text readers, detecting encoding,
 * reading write time and size, and creating text writers.
 */
using System;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;
using IOPath = System.IO.Path;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure
{
    public interface IFileService
    {
        bool Exists( string path );

        System.IO.TextReader Open( string path );

        System.IO.TextReader Open( string path, Codepage suggestedCodepage );

        /// <summary>
        /// Returns the detected codepage paired with a detection level, given the file path plus a
        /// suggested source language and codepage.
        /// </summary>
        Framework.Pair<Codepage, DetectionLevel> DetectEncoding( string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage );

        DateTime GetLastWriteTimeUtc( string nativeFilePath );

        System.IO.TextWriter Write( string outputFilePath, Encoding encoding );

        long GetFileSize( string inputFilePath );
    }
}
