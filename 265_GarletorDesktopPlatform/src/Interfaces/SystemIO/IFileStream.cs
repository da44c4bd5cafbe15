/*
 * Wraps a disposable file stream, exposing its underlying Stream and closing it.
 */
using System;
using System.IO;

namespace Garletor.Desktop.Platform.Interfaces.SystemIO
{
	public interface IFileStream : IDisposable
	{
		Stream Content { get; }

		void Close();
	}
}
