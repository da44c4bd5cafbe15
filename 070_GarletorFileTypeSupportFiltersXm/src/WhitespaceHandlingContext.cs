using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Common.WhitespaceProcessing;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core
{
	/// <summary>
	/// The whitespace handling of the open elements, innermost on top.
	/// </summary>
	public class WhitespaceHandlingContext
	{
		private readonly Stack<EntityWhitespaceSetting> _settings = new Stack<EntityWhitespaceSetting>();

		/// <summary>
		/// The file type's setting, which applies where no element says otherwise.
		/// </summary>
		public string DefaultWhitespaceSetting { get; set; } = XmlWhitespaceHandlingSettings.NormalizeWithXmlSpaceOverride;

		public bool NormalizeWhitespaceInsideAttributeValue { get; set; }

		public int WhitespaceHandlingCount => _settings.Count;

		public EntityWhitespaceSetting CurrentWhitespaceHandling => _settings.Peek();

		public void Push(EntityWhitespaceSetting whitespaceSetting)
		{
			_settings.Push(whitespaceSetting);
		}

		public void Pop()
		{
			if (_settings.Count > 0)
			{
				_settings.Pop();
			}
		}

		/// <summary>
		/// The setting of the innermost open element, or the file type's when none is open.
		/// </summary>
		public EntityWhitespaceSetting InheritWhitespaceSetting()
		{
			if (_settings.Count > 0)
			{
				return _settings.Peek();
			}
			return new EntityWhitespaceSetting { WhitespaceSetting = DefaultWhitespaceSetting, HasXmlSpaceAttribute = false };
		}
	}
}
