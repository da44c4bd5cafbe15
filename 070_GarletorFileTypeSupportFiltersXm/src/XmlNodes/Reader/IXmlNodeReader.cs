/*
 * A disposable reader that returns one XML node from each Read call.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader
{
	public interface IXmlNodeReader : IDisposable
	{
		XmlNode Read();
	}
}
