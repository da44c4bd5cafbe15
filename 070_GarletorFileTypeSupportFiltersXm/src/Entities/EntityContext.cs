using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Entities
{
	/// <summary>
	/// What the entity references of the document stand for: the entities the entity settings
	/// convert when reading, and those the document's DOCTYPE declares.
	/// </summary>
	public class EntityContext
	{
		private readonly Dictionary<string, string> _dtdEntities = new Dictionary<string, string>(StringComparer.Ordinal);

		public EntityContext()
		{
			EntitySettings = new UniqueEntitySettings();
		}

		public UniqueEntitySettings EntitySettings { get; set; }

		/// <summary>
		/// A value of digits is the decimal code of the character the entity stands for; any other
		/// value is the entity's text.
		/// </summary>
		public void AddDtdEntity(string name, string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			_dtdEntities[name] = value.All(char.IsDigit)
				? char.ConvertFromUtf32(int.Parse(value, CultureInfo.InvariantCulture))
				: value;
		}

		/// <summary>
		/// The text a reference (the name between '&amp;' and ';') stands for: a character
		/// reference, an entity the settings convert when reading, or a DOCTYPE entity.
		/// </summary>
		public bool TryResolve(string reference, out string text)
		{
			text = null;
			if (reference.StartsWith("#", StringComparison.Ordinal))
			{
				var isHex = reference.StartsWith("#x", StringComparison.OrdinalIgnoreCase);
				if (int.TryParse(reference.Substring(isHex ? 2 : 1), isHex ? NumberStyles.HexNumber : NumberStyles.None, CultureInfo.InvariantCulture, out var code)
					&& code > 0 && code <= 0x10FFFF)
				{
					text = char.ConvertFromUtf32(code);
				}
				return text != null;
			}

			var mapping = EntitySettings.ActiveMappings(false).FirstOrDefault(entity => entity.Name == reference);
			if (mapping != null)
			{
				text = mapping.Character.ToString();
				return true;
			}
			return _dtdEntities.TryGetValue(reference, out text);
		}

		/// <summary>
		/// The entity name a character is written as, or null when it is written as itself.
		/// </summary>
		public string GetEntityToWrite(char character)
		{
			return EntitySettings.ActiveMappings(true)
				.Where(mapping => !IsXmlEntity(mapping.Name))
				.FirstOrDefault(mapping => mapping.Character == character)?.Name;
		}

		/// <summary>
		/// The five entities of XML are written only where XML needs them.
		/// </summary>
		private static bool IsXmlEntity(string name)
		{
			return name == "amp" || name == "lt" || name == "gt" || name == "quot" || name == "apos";
		}
	}
}
