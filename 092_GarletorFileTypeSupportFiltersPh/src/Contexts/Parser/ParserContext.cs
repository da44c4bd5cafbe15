/*
 * Holds per-parse state shared by the parser consumers: source language, settings, current layer
 * index and a stack of group visibility flags.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Photoshop.Settings;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Parser
{
    internal class ParserContext
    {
        private readonly Stack<bool> _groupVisibilityStack;

        public ParserContext()
        {
            _groupVisibilityStack = new Stack<bool>();
            // Settings starts as a default CommonSettings instance, so it is non-null until a
            // caller replaces it.
            Settings = new CommonSettings();
        }

        public Language SourceLanguage { get; set; }

        public CommonSettings Settings { get; set; }

        public int CurrentLayerIndex { get; set; }

        public void EnterGroupVisibility(bool isVisible)
        {
            _groupVisibilityStack.Push(isVisible);
        }

        public void LeaveGroupVisibility()
        {
            if (_groupVisibilityStack.Any())
            {
                _groupVisibilityStack.Pop();
            }
        }

        public bool CurrentGroupVisibility
        {
            get
            {
                // A layer counts as visible only when every enclosing group is visible. For
                // example, the stack true, false, true gives false, and an empty stack at top
                // level gives true.
                return _groupVisibilityStack.Any() ? _groupVisibilityStack.All(groupVisibility => groupVisibility) : true;
            }
        }
    }
}
