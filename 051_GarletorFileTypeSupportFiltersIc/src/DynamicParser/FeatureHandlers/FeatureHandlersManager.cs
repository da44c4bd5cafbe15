/*
 * Builds every parser feature handler over one shared list of IcmlParts and forwards the parser's
 * calls to them. Three lists fix which handlers take part in each call and in what order: all
 * eight get CheckState, six get MoveTags, and six decide NeedDelay. Handlers run in list order and
 * each may insert or rewrite items in the shared list, so a later handler sees what earlier ones
 * changed. The hyperlinks and cross-reference handlers are also kept as fields for IsEmpty and
 * CheckBuildingBlocks.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    internal sealed class FeatureHandlersManager
    {
        #region Private members
                        
        /// <summary>
        /// Handlers whose MoveTags runs; the cross-reference and paragraph handlers are not in it.
        /// </summary>
        private readonly List<IParserFeatureHandler> moveTagsList; 
        private readonly List<IParserFeatureHandler> checkStateList;
        /// <summary>
        /// Handlers consulted by NeedDelay; the hyperlinks and conditions handlers are not in it.
        /// </summary>
        private readonly List<IParserFeatureHandler> needDelayList;
        private readonly HyperlinksHandler hyperlinksHandler;
        private readonly CrossRefHandler crossRefHandler;
        
        #endregion
        
        #region Constructors
        
        /// <summary>
        /// Every handler gets the same list instance, so their edits affect one another.
        /// </summary>
        public FeatureHandlersManager(List<IcmlParts> list, StylesManager styleManager, CommonSettings settings, TagParser tagParser)
        {
            InlineVariablesHandler inlineVariablesHandler = new InlineVariablesHandler(list);
            FootnotesHandler footnotesHandler = new FootnotesHandler(list, styleManager);
            NotesHandler notesHandler = new NotesHandler(list);
            hyperlinksHandler = new HyperlinksHandler(list, styleManager);
            HiddenTextHandler hiddenTextHandler = new HiddenTextHandler(list, settings);
            crossRefHandler = new CrossRefHandler(list, tagParser);
            ParagraphHandler paragraphHandler = new ParagraphHandler();
            ConditionsHandler conditionsHandler = new ConditionsHandler(list);


            moveTagsList = new List<IParserFeatureHandler>();
            moveTagsList.Add(inlineVariablesHandler);
            moveTagsList.Add(footnotesHandler);
            moveTagsList.Add(notesHandler);
            moveTagsList.Add(hyperlinksHandler);
            moveTagsList.Add(hiddenTextHandler);
            moveTagsList.Add(conditionsHandler);
            
            checkStateList = new List<IParserFeatureHandler>();
            checkStateList.Add(inlineVariablesHandler);
            checkStateList.Add(footnotesHandler);
            checkStateList.Add(notesHandler);
            checkStateList.Add(hyperlinksHandler);
            checkStateList.Add(hiddenTextHandler);
            checkStateList.Add(crossRefHandler);
            checkStateList.Add(conditionsHandler);
            checkStateList.Add(paragraphHandler);

            needDelayList = new List<IParserFeatureHandler>();
            needDelayList.Add(footnotesHandler);
            needDelayList.Add(notesHandler);
            needDelayList.Add(inlineVariablesHandler);
            needDelayList.Add(hiddenTextHandler);
            needDelayList.Add(crossRefHandler);
            needDelayList.Add(paragraphHandler);
        }
             
        #endregion
        
        #region Public members

        public bool NeedDelay
        {
            get
            {
                bool result = false;
                foreach (var handler in needDelayList)
                {
                    // True if any listed handler needs a delay. Once result is true, || skips
                    // reading the remaining handlers.
                    result = result || handler.NeedDelay;
                }
                return result;
            }
        }

        public bool IsEmpty
        {
            // Reflects only the hyperlinks handler's state.
            get { return hyperlinksHandler.IsEmpty; }
        }

        public void CheckState(IcmlParts item)
        {
            foreach (var handler in checkStateList)
            {
                handler.CheckState(item);
            }
        }
      
        public void MoveTags(bool isEnded)
        {
            foreach (var handler in moveTagsList)
            {
                handler.MoveTags(isEnded);
            }
        }

        /// <summary>
        /// Lets the caller close a pending &lt;buildingblocks&gt; range outside CheckState.
        /// </summary>
        public void CheckBuildingBlocks()
        {
            crossRefHandler.CheckBuildingBlocks();
        }
        #endregion
    }
}
