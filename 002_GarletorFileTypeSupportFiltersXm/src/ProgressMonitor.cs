/*
 * Gives stream read progress as a 0–100 byte; Setup must run before ComputeCurrentProgress.
 */
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Xml
{
	public class ProgressMonitor
	{
		private Stream _inputStream;

		public void Setup(Stream inputStream)
		{
			_inputStream = inputStream;
		}

		public byte ComputeCurrentProgress()
		{
			return Convert.ToByte(_inputStream.Position / (float)_inputStream.Length * 100);
		}
	}
}
