using System.Text;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader
{
	internal class MifEntity : RoutesInfrastructure.IMessage
	{
		string _fullTag;
		string _precalculatedValue;

		public string Name { get; set; }

		public string FullTag
		{
			get { return _fullTag; }
			set
			{
				// if we set FullTag, invalidate the cached value of field Value
				_fullTag = value;
				_precalculatedValue = null;
			}
		}

		public EntityType Type { get; set; }

		public EntityLocation Location { get; set; }

		/// <summary>
		/// Only to be used for feeding unknown tags back to the original mif.
		/// This is so we can correctly eradicate &lt;Unique&gt;, &lt;Crossdoc&gt;, etc but re-add it on export &lt;OtherProps&gt;.
		/// </summary>
		public bool IsHandled { get; set; }
		
		/// <summary>
		/// Value of a leaf tag, cached until FullTag changes; null for any other entity type.
		/// </summary>
		public string Value
		{
			get
			{
				if(Type != EntityType.LeafTag)
				{
					return null;
				}

				if(_precalculatedValue != null)
				{
					return _precalculatedValue;
				}

				StringBuilder builder = new StringBuilder();
				string fullTag = FullTag;
				int length = fullTag.Length;
				int pos = 0;
				// skip tag name
				for (; pos < length && fullTag[pos] != '<'; pos++)
				{}
				// skip "<"
				if (pos < length)
				{
					pos++;
				}
				// skip whitespace
				for (; pos < length && char.IsWhiteSpace(fullTag[pos]); pos++)
				{}
				// skip until whitespace or ">"
				for (; pos < length && !char.IsWhiteSpace(fullTag[pos]) && fullTag[pos] != '>'; pos++)
				{}
				// skip whitespace
				for (; pos < length && char.IsWhiteSpace(fullTag[pos]); pos++)
				{}
				// detect "`" and "'"
				bool insideChevrons = false;
				if (pos < length && fullTag[pos] == '`')
				{
					insideChevrons = true;
					pos++;
				}
				// read everything until we find "'" or ">"
				for (; insideChevrons && pos < length && fullTag[pos] != '\''; builder.Append(fullTag[pos++]))
				{}
				for (; !insideChevrons && pos < length && fullTag[pos] != '>'; builder.Append(fullTag[pos++]))
				{}

				return _precalculatedValue = (insideChevrons ? builder.ToString() : builder.ToString().Trim());
			}
		}
	}
}
