using System;
using System.Collections.Generic;
using System.Linq;
using Flee.PublicTypes;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;
using BoolCondition = Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional.BoolCondition;
using Condition = Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional.Condition;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine.Tables
{
    using Conditional = Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional.Conditional;

    /// <summary>
    /// Walks one table: the title first, then each heading and body section row by row. Every level
    /// is wrapped in a pushed context that is popped in reverse order.
    /// </summary>
    internal class ProcessTableContentRoute : FilterRoute<Table>
    {
        private readonly ContextInfoManager _contextInfoManager;
        private readonly IDispatcher _dispatcher;
        private readonly MifObjectModelProcessingContext _mifModelProcessingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly MifObjectModelContext _mifObjectModelContext;
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;

        public ProcessTableContentRoute(IDispatcher dispatcher, GarletorFrameworkService garletorFrameworkService,
                                        MifObjectModelProcessingContext mifModelProcessingContext, ContextInfoManager contextInfoManager, 
                                        MifObjectModelContext mifObjectModelContext, FrameMakerSettingsContext frameMakerSettingsContext)
        {
            _dispatcher = dispatcher;
            _garletorFrameworkService = garletorFrameworkService;
            _mifModelProcessingContext = mifModelProcessingContext;
            _contextInfoManager = contextInfoManager;
            _mifObjectModelContext = mifObjectModelContext;
            _frameMakerSettingsContext = frameMakerSettingsContext;
        }

        protected override bool CanHandle(Table message)
        {
            return true;
        }

        protected override void Handle(Table message)
        {
            _contextInfoManager.PushContextAndStructureInfo("garletor:table");
            // The direction is pushed before any paragraph is dispatched, so the title and cells
            // inherit it. It is popped before the outer table context.
            _mifModelProcessingContext.PushTextDirection(EvaluateTableDirection(message));
            _mifModelProcessingContext.AddFootnotes(message.Footnotes);

            DispatchTitle(message);

            foreach (var messageContent in message.Content)
            {
                _contextInfoManager.PushContextAndStructureInfo(GetTableContentContext(messageContent));
                foreach (var tableRow in messageContent.TableRows)
                {
                    ProcessTableRow(message, tableRow);
                }
                _contextInfoManager.PopContextAndStructureInfo();
            }

            _mifModelProcessingContext.PopTextDirection();
            _contextInfoManager.PopContextAndStructureInfo();
        }

        /// <summary>
        /// Cells are visited by index, because the same index selects the matching column
        /// conditional.
        /// </summary>
        private void ProcessTableRow(Table message, TableRow tableRow)
        {
            _contextInfoManager.PushContextAndStructureInfo("garletor:table-row");
            for (int i = 0; i < tableRow.TableCells.Count; i++)
            {
                //Table content is dominated by the RowConditional
                //TableColumns[cellIndex] may be null if the row is a table title
                if (DisplayIfHiddenConditional(message, tableRow, i)) 
                {
                    foreach (var para in tableRow.TableCells[i].Paragraphs)
                    {
                        DispatchParas(para);
                    }
                }
            }
            _contextInfoManager.PopContextAndStructureInfo();
        }

        /// <summary>
        /// Decides whether a cell's paragraphs are output. When both a row and a column conditional
        /// exist, both must be shown.
        /// </summary>
        private bool DisplayIfHiddenConditional(Table table, TableRow tableRow, int cellIndex)
        {
            if (_frameMakerSettingsContext.CommonSettings.ProcessHiddenConditionalText)
            {
                return true; //All table text should be displayed, do not override it
            }
            else
            {
                //Make sure the index is valid to access TableColumns, check if index == Count since 
                //all the columns may not be defined (trailing undefined columns are inheriting the count of - say - 5 columns 
                //from row1 when row2 only defines 4 columns however, because the first 4 columns are identical to row1, only
                //column5 will be undefined in this case)
                int tableColumnsAmount = table.TableColumns.Count;
                // An index past the defined columns gets no column conditional, so only the row
                // conditional decides.
                Conditional tableColumnConditional = (cellIndex < tableColumnsAmount) ? table.TableColumns[cellIndex].ColumnConditional : null;
                Conditional rowConditional = tableRow.RowConditional;

                //Of all the active boolean conditions we need to find the last one
                var lastBoolCondition = _mifObjectModelContext.BoolConditions.LastOrDefault(x => x.Active == true);
                if (lastBoolCondition != null)
                {
                    // This overwrites Shown on the shared row and column objects, so later checks
                    // see the evaluated value instead of the value parsed from the file.
                    UpdateConditionalShown(rowConditional, lastBoolCondition);
                    UpdateConditionalShown(tableColumnConditional, lastBoolCondition);
                }

                if (rowConditional != null && tableColumnConditional != null)
                {
                    //Although not as specified in MIF spec, FM used default values for Shown if not explicitly set,
                    //using (rowConditional.Shown || tableColumnConditional.Shown) produced incorrect results for 
                    //some documents
                    return rowConditional.Shown && tableColumnConditional.Shown;
                }
                else if (rowConditional != null)
                {
                    return rowConditional.Shown;
                }
                else if (tableColumnConditional != null)
                {
                    return tableColumnConditional.Shown;
                }
                return true; //None of the conditionals exist, do not hide
            }
        }

        /// <summary>
        /// Evaluates the boolean condition expression with Flee. Tags in the conditional are set to
        /// true, and every other known condition tag is set to false.
        /// </summary>
        private void UpdateConditionalShown(Conditional conditional, BoolCondition boolCondition)
        {
            if (conditional == null)
                return;

            var context = new ExpressionContext();

            // The conditional's own tags are added first. AddConditions never overwrites an
            // existing name, so these stay true when the full list is added.
            AddConditions(conditional.InConditions, context, true);
            //Out conditions are defined with values 0 and 1, not with true and false. Get all the out 
            //conditions to determine the value
            var allConditions = _mifObjectModelContext.Conditions.Select(x => x.Tag).ToList(); 
            AddConditions(allConditions, context, false);

            //FM replaces double quotes in the original string with space characters 
            var boolExpressionString = boolCondition.Expression.Replace("\"", " ");

            try
            {
                //Compile the boolean expression, Generic<bool> specifies that the resulting expression will 
                //evaluate to a boolean value
                var expr = context.CompileGeneric<bool>(boolExpressionString); 
                // Any compile or evaluate failure, for example a tag name that is not a valid
                // identifier, falls back to showing the content.
                conditional.Shown = expr.Evaluate();
            }
            catch
            {
                //If there is an error, show the content
                conditional.Shown = true;
            }
        }

        /// <summary>
        /// The first value added for a name wins, and duplicate names are skipped.
        /// </summary>
        private static void AddConditions(List<string> conditions, ExpressionContext context, bool value)
        {
            foreach (var condition in conditions)
            {
                var name = condition;
                if (!context.Variables.ContainsKey(name))
                {
                    context.Variables.Add(name, value);
                }
            }
        }

        /// <summary>
        /// The local table format takes precedence, then the named table format, then the direction
        /// currently in effect. A format whose direction is inherited falls through to the next
        /// level.
        /// </summary>
        private string EvaluateTableDirection(Table table)
        {
            if (table.LocalTableFormat != null && !_mifModelProcessingContext.IsDirectionInherited(table.LocalTableFormat.Direction))
            {
                return table.LocalTableFormat.Direction;
            }
            
            var tableFormat = _mifObjectModelContext.TableFormats.FirstOrDefault(f => f.Name == table.TableTag);
            if (tableFormat != null && !_mifModelProcessingContext.IsDirectionInherited(tableFormat.Direction))
            {
                return tableFormat.Direction;
            }

            return _mifModelProcessingContext.TextDirection;
        }

        private void DispatchParas(Para para)
        {
            _contextInfoManager.PushContextAndStructureInfo("x-tm-table-cell");
            _dispatcher.Publish(para);
            _contextInfoManager.PopContextAndStructureInfo();
        }

        private void DispatchTitle(Table message)
        {
            _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.TableTitle);
            foreach (var messageTableTitleParagraph in message.TableTitleParagraphs)
            {
                _dispatcher.Publish(messageTableTitleParagraph);            
            }
            _contextInfoManager.PopContextAndStructureInfo();
        }

        /// <summary>
        /// Heading sections use the framework's table-heading context, and body sections use the
        /// filter's custom body context.
        /// </summary>
        private IContextInfo GetTableContentContext(TableContent messageContent)
        {
            switch (messageContent.Type)
            {
                case TableContentType.Header:
                    return _garletorFrameworkService.CreateContextInfo("x-tm-table-heading");
                case TableContentType.Body:
                    return _garletorFrameworkService.CreateCustomContextInfo(FilterConstants.CustomContextInfos.TableBody);
            }

            return null;
        }
    }
}
