// Stand-in for the FileCheck engine's exception: why a licensing request failed, with its code.
using System;

namespace Garletor.Core.FileCheck
{
	public class FileCheckException : Exception
	{
		public FileCheckException(string message, FileCheckCode checkCode)
			: base(message)
		{
			CheckCode = checkCode;
		}

		public FileCheckCode CheckCode { get; }
	}
}
