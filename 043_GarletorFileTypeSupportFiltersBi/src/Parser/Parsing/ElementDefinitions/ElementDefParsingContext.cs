/*
 * Shared state for parsing element definitions: the element and attribute definitions in progress,
 * plus two stacks that follow nesting. The rule-list appender stack decides where a parsed rule
 * goes, so AppendToCurrentRuleList always targets the innermost open list. Context format rules
 * are stacked the same way, and every push needs a matching pop.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;


namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
	internal class ElementDefParsingContext
	{
		//  Fields --------------------------------------------------------------

		private readonly Stack<RuleListAppender> _ruleListAppenders = new Stack<RuleListAppender>();
		private readonly Stack<ContextFormatRule> _contextFormatRules = new Stack<ContextFormatRule>();


		//  Auto properties -----------------------------------------------------

		public ElementDef CurrentElementDef { get; set; }
		/// <summary>
		/// Peek on an empty Stack throws InvalidOperationException, so this property is valid only
		/// between a push and its pop.
		/// </summary>
		public ContextFormatRule CurrentContextFormatRule => _contextFormatRules.Peek();
		public EdAttrDef CurrentAttributeDef { get; set; }


		//  Methods -------------------------------------------------------------

		public void PushRuleListAppender(RuleListAppender appender)
		{
			_ruleListAppenders.Push(appender);
		}

		public void PopRuleListAppender()
		{
			_ruleListAppenders.Pop();
		}

		public void AppendToCurrentRuleList(IFormattingStatementRule rule)
		{
			// The top appender is a delegate; invoking it adds the rule wherever that appender's
			// owner chose. An empty stack throws here too.
			_ruleListAppenders.Peek().Invoke(rule);
		}

		public void PushContextFormatRule(ContextFormatRule rule)
		{
			_contextFormatRules.Push(rule);
		}

		public void PopContextFormatRule()
		{
			_contextFormatRules.Pop();
		}
	}
}
