/*
 * Tracks the stack of XML elements the parser is inside: EnterScope pushes a parsed node and
 * ExitScope pops the newest, so calls must be paired, and ExitScope on an empty stack throws.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
	internal class ProcessingScope
	{
		private readonly List<XmlNodeParsed> _scopes;

		public ProcessingScope()
		{
			_scopes = new List<XmlNodeParsed>();
		}

		public virtual void EnterScope(XmlNodeParsed currentScope)
		{
			_scopes.Add(currentScope);
		}

		public virtual void ExitScope()
		{
			_scopes.RemoveAt(_scopes.Count - 1);
		}

		/// <summary>
		/// Checks the innermost entries, outermost first: with scopes xliff, file, body,
		/// trans-unit, IsInScope("body", "trans-unit") is true; no arguments gives true.
		/// </summary>
		public virtual bool IsInScope(params string[] parentScopes)
		{
			if (_scopes.Count < parentScopes.Length)
			{
				return false;
			}

			var currentItem = _scopes.Count - parentScopes.Length;
			for (var i = 0; i < parentScopes.Length; i++)
			{
				var scope = _scopes[currentItem + i];
				var parentScope = parentScopes[i];

				if (scope.LocalName != parentScope)
				{
					return false;
				}
			}

			return true;
		}

		public XmlNodeParsed PreviousScope(string name)
		{
			// Returns the outermost node with that qualified Name, or null.
			return _scopes.FirstOrDefault(scope => scope.Name == name);
		}
	}
}
