// Stand-in for a license that the FileCheck engine hands out. The engine never hands one out, so none is made.
using System;

namespace Garletor.Core.FileCheck
{
	public class License
	{
		private License()
		{
		}

		public string Mode { get; private set; }

		public string ModeDetails { get; private set; }

		public bool Authorize()
		{
			return false;
		}

		public string GetHostName()
		{
			return string.Empty;
		}

		public DateTime GetDemoExpirationDate()
		{
			throw new FileCheckException(Product.NoEngineMessage, FileCheckCode.NoEngine);
		}
	}
}
