/*
 * Provides file system helpers: one lists every file below a folder, and the other packs a whole
 * folder tree into a zip file. Zip entry names are the file paths relative to the zipped folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure
{
  internal static class DirectoryHelpers
  {
    public static List<string> GetAllFilesRecursively(string directoryPath)
    {
      var paths = new List<string>();
      // The folder's own files come before those of its subfolders, and the walk is depth-first.
      foreach (var filePath in Directory.GetFiles(directoryPath))
      {
        paths.Add(filePath);
      }
      foreach (var nestedDir in Directory.GetDirectories(directoryPath))
      {
        paths.AddRange(GetAllFilesRecursively(nestedDir));
      }
      return paths;
    }

    public static void Zip(string folderName, string outputPath)
    {
      using (var outputFileStream = File.Create(outputPath))
      using (var zipOutputStream = new ZipOutputStream(outputFileStream))
      {
        // Level 9 is the strongest compression that SharpZipLib offers.
        zipOutputStream.SetLevel(9);
        // Number of characters to cut from each full path to get its entry name. For "C:\tmp\x"
        // (length 7) it is 8, so "C:\tmp\x\a.html" becomes "a.html". For "C:\tmp\x\" it is also 8,
        // because the separator is already counted.
        var folderOffset = folderName.Length + (folderName.EndsWith("\\", StringComparison.Ordinal) ? 0 : 1);
        AddFolderToZip(folderName, zipOutputStream, folderOffset);
      }
    }

    /// <summary>
    /// Reuses the same folderOffset at every depth, so nested files keep their subfolder path in
    /// the entry name.
    /// </summary>
    private static void AddFolderToZip(string path, ZipOutputStream zipStream, int folderOffset)
    {
      foreach (var filePath in Directory.GetFiles(path))
      {
        FileInfo fi = new FileInfo(filePath);
        var newEntry = new ZipEntry(ZipEntry.CleanName(filePath.Substring(folderOffset)))
        {
          DateTime = fi.LastWriteTime,
          Size = fi.Length
        };
        zipStream.PutNextEntry(newEntry);
        byte[] buffer = new byte[4096];
        using (var streamReader = File.OpenRead(filePath))
        {
          StreamUtils.Copy(streamReader, zipStream, buffer);
        }
        // Each entry must be closed before PutNextEntry is called for the next file.
        zipStream.CloseEntry();
      }
      foreach (var nestedDirectoryPath in Directory.GetDirectories(path))
      {
        AddFolderToZip(nestedDirectoryPath, zipStream, folderOffset);
      }
    }
  }
}
