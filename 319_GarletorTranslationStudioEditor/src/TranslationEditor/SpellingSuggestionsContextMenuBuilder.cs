/*
 * Builds the context menu shown at a misspelled word. It finds the spelling-error mark that
 * contains the clicked position, then asks the document's spell checker for suggestions. It fills
 * one shared menu with an action per suggestion, followed by a separator, Ignore All and Add to
 * Dictionary. The menu comes from the provider once and is cached, and the standard editing,
 * review and concordance items are added only on that first fetch. Every later build first
 * unregisters and removes the dynamic items left from the previous build, so suggestions do not
 * pile up between openings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.DesktopEditor.EditorApi;
using Garletor.SpellChecking.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.Editor.SpellChecker;
using Garletor.TranslationStudio.Editor.SpellChecker.Actions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// Used to construct the spellcheck context menu that opens at a spelling error within a text marker.
    /// </summary>
    internal class SpellingSuggestionsContextMenuBuilder    
    {
        private readonly IInternalUIFactory _internalUIFactory;
        private readonly IEditorContextMenuProvider _contextMenuProvider;
        /// <summary>
        /// Null until the first GetContextMenu call, then reused for every later menu.
        /// </summary>
        private IContextMenu _contextMenu;

        public SpellingSuggestionsContextMenuBuilder(IInternalUIFactory internalUIFactory, IEditorContextMenuProvider contextMenuProvider)
        {
            _internalUIFactory = internalUIFactory;            
            _contextMenuProvider = contextMenuProvider;
        }

        public IContextMenu BuildContextMenu(Position nearestPosition, SpellingErrorSegmentTextMarks marks, ITranslatableDocument document)
        {
            var spellingErrorMark = GetSpellingErrorMarkAtPostion(nearestPosition, marks);
            // Returns null when the position is outside any segment, is not in any error mark, or
            // the mark's range is no longer valid.
            if (spellingErrorMark == null || !spellingErrorMark.Range.IsValid)
            {
                return null;
            }
            return BuildContextMenuInternal(spellingErrorMark, document);
        }

        private IContextMenu BuildContextMenuInternal(ITextMark spellingErrorMark, ITranslatableDocument document)
        {
            //Get a context menu and add some standard menu items
            IContextMenu contextMenu = GetContextMenu();
            
            //Get the misspelled word
            string misspeltWord = FilterFrameworkUtilities.GetTextFromRange(spellingErrorMark.Range);
            string errorMessage;
            //Get the suggestions
            IList<string> suggestions = GetSpellingSuggestions(document.SpellChecker, misspeltWord, out errorMessage);
            // If the lookup failed, errorMessage is set and suggestions is null, which makes this
            // call show the message in place of suggestions.
            AddSpellingSuggestionItems(document, spellingErrorMark, contextMenu, suggestions, errorMessage);
            //Add ignore or add to dictionary options
            int position = suggestions?.Count ?? 1;
            var separator = _internalUIFactory.CreateCommandBarSeparator("TranslationEditor_SpellingContextMenu_IgnoreAllAction_Separator");
            // The post-increment inserts at the current index and then moves on by one for the
            // next item.
            contextMenu.Insert(position++, separator); //Add a separator
            
            // Both actions get the word read from the mark's range and the document whose spell
            // checker produced the error.
            var ignoreAction = new IgnoreAllAction(misspeltWord, document);            
            contextMenu.Insert(position++, ignoreAction);
            var addToDictionaryAction = new AddToDictionaryAction(misspeltWord, document);
            contextMenu.Insert(position, addToDictionaryAction);
            return contextMenu;
        }

        /// <summary>
        /// Returns a list of words that are similar to the misspeltWord.
        /// </summary>
        private IList<string> GetSpellingSuggestions(ISpellChecker spellChecker, string misspeltWord, out string errorMessage)
        {
            errorMessage = null;
            // Any exception from the spell checker is swallowed. The method then returns null and
            // sets a localized error message for the caller to display.
            try
            {
                return spellChecker.CheckWord(misspeltWord);
            }
            catch (Exception)
            {
                errorMessage = StringResources.SpellChecking_FailedToObtainSuggestions;
            }
            return null;
        }

        /// <summary>
        /// Creates a new <see cref="ICommandBarAction"/> for every suggestion that we have
        /// and inserts this menu item provided into the <see cref="ICommandBarMenu"/> provided.
        /// </summary>        
        private void AddSpellingSuggestionItems(ITranslatableDocument document, ITextMark spellingErrorMark,
            IContextMenu contextMenu, IList<string> suggestions, string errorMessage)
        {
            // A null list and an empty list are treated alike.
            if (suggestions != null && suggestions.Count > 0)
            {
                for (int i = 0; i < suggestions.Count; i++)
                {
                    // The index suffix gives each suggestion a unique command id.
                    // UnregisterAndRemoveSpecificActions later finds these items by this exact
                    // prefix, so the two strings must stay identical.
                    string commandId = "TranslationEditor_SpellingSuggestionsContextMenuAction_" + i;
                    var spellingSuggestionContextMenuAction = new SpellingSuggestionContextMenuAction(commandId,
                        suggestions[i],document,spellingErrorMark.Range);
                    // Inserting at i puts the suggestions at the top in the order the spell
                    // checker returned them, ahead of the standard items.
                    contextMenu.Insert(i, spellingSuggestionContextMenuAction);
                }
            }
            else
            {
                // Add appends the no-suggestions item. Its text is replaced only when the lookup
                // threw.
                var noSuggestions = contextMenu.Add(SpellingSuggestionContextMenuAction.NoSuggestionsAction);
                if (errorMessage != null)
                {
                    noSuggestions.Text = errorMessage;
                }
            }
        }

    /// <summary>
    /// Identifies the spelling error mark instance( if any ) which is located at the specified nearest position.
    /// </summary>
    private ITextMark GetSpellingErrorMarkAtPostion(Position position, SpellingErrorSegmentTextMarks marks)
    {
        ITextMark spellingErrorMarkAtPosition = null;
        // Marks are stored per segment, so the segment that holds the clicked node is found first.
        // Without one there is nothing to search.
        var segmentContainerNode = FilterFrameworkUtilities.FindParentSegmentContainerNode(position.Node);
        if (segmentContainerNode != null)
        {
            var spellingErrors = marks.GetItems(segmentContainerNode);           
            if (spellingErrors != null)
            {
                foreach (var spellingErrorMark in spellingErrors)
                {
                    // The first mark whose range contains the position wins, and the search stops
                    // there.
                    if (spellingErrorMark.Range.Contains(position))
                    {
                        spellingErrorMarkAtPosition = spellingErrorMark;
                        break;
                    }
                }
            }
        }
        return spellingErrorMarkAtPosition;
    }

    /// <summary>
    /// When calling buildContextMenu opens the spellcheck context menu. Clears <see cref="ICommandBarMenu">relevant sections</see> 
    /// of the contextMenu before repopulating. 
    /// 
    /// <remarks>
    /// There appear to still be <see cref="ICommandBarMenu">dynamic commands</see> remaining in the ActionSystem after we reinitialize the contextMenu.  
    /// </remarks>
    /// Ensures the previous dynamic command is released from the actionSystem before it is cleared from the  <see cref="ICommandBarMenu">contextMenu</see> 
    /// </summary>     
    private IContextMenu GetContextMenu()
    {
        // The provider's menu and its standard items are set up only once. TQA licensing is
        // therefore checked only on the first build of this builder instance.
        if (_contextMenu == null)
        {
            _contextMenu = _contextMenuProvider.DocumentSpellcheckContextMenu;
            AddStandardContextMenuItems(_contextMenu);
        }
        
        // This runs on every call, including the first, so items from the last build are cleared
        // before new ones are inserted.
        UnregisterAndRemoveSpecificActions(_contextMenu);
        
        return _contextMenu;
    }

    private void AddStandardContextMenuItems(IContextMenu contextMenu)
    {
        //Explicitly stated for readability.
        ICommandBarSeparator separator = _internalUIFactory.CreateCommandBarSeparator("TranslationEditor_SpellingContextMenu_CutAction_Separator");
        // The standard items are appended by command id, so they stay below anything later
        // inserted at the top.
        contextMenu.Add(separator);
        contextMenu.Add("Cut");
        contextMenu.Add("Copy");
        contextMenu.Add("Paste");
        separator = _internalUIFactory.CreateCommandBarSeparator("StandardToolBar_TrackChangesActions_Separator");
        contextMenu.Add(separator);
        contextMenu.Add("ReviewAction_TrackChanges_AcceptSelected");
        contextMenu.Add("ReviewAction_TrackChanges_RejectSelected");
        if (LicenseUtils.AllowTQA)
        {
            contextMenu.Add("ReviewAction_TQA_Add");
            contextMenu.Add("ReviewAction_TQA_Edit");
            contextMenu.Add("ReviewAction_TQA_Delete");
        }
        //Explicitly stated for readability.
        separator = _internalUIFactory.CreateCommandBarSeparator("TranslationEditor_SpellingContextMenu_ConcordanceSearchAction_Separator");
        contextMenu.Add(separator);
        contextMenu.Add("ConcordanceSearchAction");
    }

    private void UnregisterAndRemoveSpecificActions(IContextMenu contextMenu)
    {
        // Dynamic actions are unregistered through the active window's action service.
        var actionService = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IActionService>();
        var unregisterAndRemove = new List<string>();
        // Ids are gathered first and removed after the loops, so the menu is never changed while
        // its items are being enumerated.
        var menuItems = contextMenu.Items.ToList();

        foreach (var contextMenuItem in contextMenu.Items)
        {
            // This matches every suggestion item, whatever its index.
            if (contextMenuItem.Id.StartsWith("TranslationEditor_SpellingSuggestionsContextMenuAction_"))
            {
                unregisterAndRemove.Add(contextMenuItem.Id);
            }
        }
        // These fixed ids are added only if present. The separator id is the same one
        // BuildContextMenuInternal creates.
        AddToUnregisterAndRemoveList(menuItems, unregisterAndRemove, "TranslationEditor_SpellingIgnoreAllAction");
        AddToUnregisterAndRemoveList(menuItems, unregisterAndRemove, "TranslationEditor_SpellingAddToDictionaryAction");
        AddToUnregisterAndRemoveList(menuItems, unregisterAndRemove, "TranslationEditor_SpellingContextMenu_IgnoreAllAction_Separator");

        foreach (var commandId in unregisterAndRemove)
        {
            // The action is unregistered before it is removed from the menu, so no dynamic command
            // is left behind in the action system.
            actionService.UnregisterDynamicAction(commandId);
            contextMenu.Remove(commandId);
        }
    }

    private static void AddToUnregisterAndRemoveList(List<ICommandBarItem> menuItems,
        ICollection<string> unregisterAndRemove, string id)
    {
        // Exists keeps ids that are not on the menu, such as on the first build, from being
        // unregistered or removed.
        if (menuItems.Exists(a => a.Id == id))
        {
            unregisterAndRemove.Add(id);
        }
    }
    }
}
