using System.Collections.Generic;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// What the writer's consumers share: the node writer, the target encoding and languages, the
	/// writer settings, where in the target the writer stands, and whether the open elements are
	/// inline.
	/// </summary>
	public class XmlWriterContext
	{
		private readonly Stack<INodeIdentifier> _targetPositions = new Stack<INodeIdentifier>();
		private readonly Stack<RuleTagType> _elementInlineInfo = new Stack<RuleTagType>();

		public XmlWriterContext()
		{
			WriterSettings = new XmlWriterSettings();
		}

		public IXmlNodeWriterService XmlNodeWriterService { get; set; }

		public Encoding TargetEncoding { get; set; }

		public Language SourceLanguage { get; set; }

		public Language TargetLanguage { get; set; }

		public XmlWriterSettings WriterSettings { get; set; }

		/// <summary>
		/// Where in the target the last write ended (line from 1, column from 0).
		/// </summary>
		public INodeIdentifier CurrentTargetLocation { get; private set; }

		public void UpdateTargetLocation(INodeIdentifier targetLocation)
		{
			CurrentTargetLocation = targetLocation;
		}

		/// <summary>
		/// Remembers where in the target the element now starting begins.
		/// </summary>
		public void PushCurrentTargetPosition()
		{
			_targetPositions.Push(CurrentTargetLocation);
		}

		public INodeIdentifier PopCurrentTargetLocation()
		{
			return _targetPositions.Count > 0 ? _targetPositions.Pop() : null;
		}

		public void PushElementInlineInfo(RuleTagType tagType)
		{
			_elementInlineInfo.Push(tagType);
		}

		public void PopElementInlineInfo()
		{
			if (_elementInlineInfo.Count > 0)
			{
				_elementInlineInfo.Pop();
			}
		}

		/// <summary>
		/// Structure when no element is open.
		/// </summary>
		public RuleTagType GetCurrentElementInlineInfo()
		{
			return _elementInlineInfo.Count > 0 ? _elementInlineInfo.Peek() : RuleTagType.Structure;
		}
	}
}
