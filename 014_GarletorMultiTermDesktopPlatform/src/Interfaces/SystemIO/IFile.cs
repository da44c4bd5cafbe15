/*
 * File system operations exposed as instance methods: existence, delete, copy, move, last write
 * time, reading and writing bytes or text, and opening streams. Some methods return the
 * IFileStream wrapper, while GetFileStream and OpenRead hand back a FileStream directly.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Garletor.MultiTerm.Desktop.Platform.Interfaces.SystemIO
{
    public interface IFile
    {
        bool Exists(string path);

        void Delete(string path);

        void Copy(string sourceFileName, string targetFileName);

        /// <summary>
        /// The two Copy overloads differ only by the overwrite flag.
        /// </summary>
        void Copy(string sourceFileName, string targetFileName, bool overwrite);

        void Move(string sourceFileName, string targetFileName);

        DateTime GetLastWriteTime(string path);

        void WriteAllBytes(string path, byte[] bytes);

        byte[] ReadAllBytes(string path);

        void WriteAllText(string path, string contents);

        string ReadAllText(string path);

        IFileStream Create(string path);

        /// <summary>
        /// Open defaults to FileMode.Open and FileAccess.Read, so Open(path) asks for an existing
        /// file, opened read-only.
        /// </summary>
        IFileStream Open(string path, FileMode mode = FileMode.Open, FileAccess access = FileAccess.Read);
        FileStream GetFileStream(string path);

        FileStream OpenRead(string path);

        IFileStream Create(string path, FileMode mode, FileAccess access);

        IFileInfo FileInfo(string path);
    }

    /// <summary>
    /// A disposable wrapper that exposes the underlying stream as Content.
    /// </summary>
    public interface IFileStream : IDisposable
    {
        Stream Content { get; }

        void Close();
    }
}
