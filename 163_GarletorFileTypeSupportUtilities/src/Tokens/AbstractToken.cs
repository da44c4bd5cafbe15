/*
 * Base for the token types: Content holds the token's text, set only here or by subclasses, and
 * each subclass supplies its own Clone.
 */
using System;

namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.Tokens
{
	public abstract class AbstractToken : ICloneable
	{
		/// <summary>
		/// What is the final content in this token
		/// </summary>
		public string Content { get; protected set; }

		public abstract object Clone();

		protected AbstractToken()
		{
		}

		protected AbstractToken(string content)
		{
			Content = content;
		}

		public override int GetHashCode()
		{
			// Null Content hashes to 0.
			return Content != null ? Content.GetHashCode() : 0;
		}

		public override string ToString()
		{
			// For a TextToken holding "abc" this gives TextToken[abc].
			return GetType().Name + "[" + Content + "]";
		}
	}
}
