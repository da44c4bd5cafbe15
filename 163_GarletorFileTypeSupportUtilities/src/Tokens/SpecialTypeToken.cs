/*
 * Token that wraps an OpenXml element rather than text; its equality and hash come from that
 * element.
 */
using System;
using DocumentFormat.OpenXml;

namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.Tokens
{
	public class SpecialTypeToken:AbstractToken
	{
		public SpecialTypeToken(OpenXmlElement specialContent)
		{
			SpecialContent = specialContent;
		}

		public OpenXmlElement SpecialContent { get; set; }

		public override object Clone()
		{
			// The clone refers to the same element instance, not to a copy of it.
			return new SpecialTypeToken(SpecialContent);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as SpecialTypeToken);
		}

		public bool Equals(SpecialTypeToken other)
		{
			if(other == null)
			{
				return false;
			}

			if(SpecialContent.Equals(other.SpecialContent))
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Content is never set here, so the base hash is 0 and the result reduces to the
				// element's hash.
				return (base.GetHashCode() * 397) ^ (SpecialContent != null ? SpecialContent.GetHashCode() : 0);
			}
		}
	}
}
