/*
 * Walks a context format rule's if/else-if/else statements in order. Each statement's contents are
 * published back to the dispatcher under nested context entries. The rule-level context is pushed
 * first and popped last. Each statement pushes and pops its own context around its contents, so
 * every published item sees both levels.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ElementDefinitions
{
	internal class ProcessContextFormatRuleRoute : FilterRoute<ContextFormatRule>
	{
		private readonly IDispatcher _dispatcher;
		private readonly ContextInfoManager _contextInfoManager;

		public ProcessContextFormatRuleRoute(
			IDispatcher dispatcher,
			ContextInfoManager contextInfoManager)
		{
			_dispatcher = dispatcher;
			_contextInfoManager = contextInfoManager;
		}

		protected override bool CanHandle(ContextFormatRule message)
		{
			return true;
		}

		protected override void Handle(ContextFormatRule message)
		{
			_contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.ContextFormatRule);

			foreach (var statement in message.Statements)
			{
				ProcessStatement(statement);
			}
			
			_contextInfoManager.PopContextAndStructureInfo();
		}

		private void ProcessStatement(IfElseStatement statement)
		{
			// Any statement type other than Else or ElseIf falls through to the If context.
			var contextTypeInfo = statement.Type == IfElseStatementType.Else ?
				FilterConstants.CustomContextInfos.Else :
				statement.Type == IfElseStatementType.ElseIf ?
					FilterConstants.CustomContextInfos.ElseIf :
					FilterConstants.CustomContextInfos.If;

			// Push and pop are paired around the publishing loop, so anything the dispatched
			// handlers push must be popped before they return or the stack stays unbalanced.
			_contextInfoManager.PushContextAndStructureInfo(contextTypeInfo);

			foreach (var statementRule in statement.Contents)
			{
				_dispatcher.Publish(statementRule);
			}

			_contextInfoManager.PopContextAndStructureInfo();
		}

	}
}
