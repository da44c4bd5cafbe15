/*
 * Builds If, ElseIf and Else statements inside the context format rule being parsed. A start tag
 * creates the statement and adds it to the current rule's statement list. It then pushes an
 * appender, so rules parsed before the matching end tag go into that statement's contents; the end
 * tag pops that appender. Both tags are then forwarded to the active-routes provider with this
 * dispatcher.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
	internal class IfElseStatementDispatchRoute : DispatchRoute<MifEntity>
	{
		//  Fields --------------------------------------------------------------

		private static readonly ICollection<string> EntitiesToHandle = new[] { "If", "ElseIf", "Else" };

		private readonly IComponentContext _diContainer;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
		private readonly ElementDefParsingContext _elementDefParsingContext;


		//  Constructors --------------------------------------------------------

		public IfElseStatementDispatchRoute(IComponentContext diContainer)
			: base(diContainer)
		{
			_diContainer = diContainer;
			_entityScopeContext = diContainer.Resolve<EntityScopeContext>();
			_activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
			_elementDefParsingContext = diContainer.Resolve<ElementDefParsingContext>();
		}


		//  Methods -------------------------------------------------------------

		protected override bool CanHandle(MifEntity message)
		{
			// Matching uses the current scope name, so start and end tags of all three statement
			// kinds are claimed.
			return (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag) &&
				   EntitiesToHandle.Contains(_entityScopeContext.CurrentScope.Name);
		}

		protected override void Handle(MifEntity message)
		{
			if (message.Type == EntityType.CollectionStartTag)
			{
				// The type defaults to If, and only the names ElseIf and Else change it. For
				// example, an ElseIf start tag yields an ElseIf statement, and a rule appended
				// before its end tag lands in that statement's Contents.
				var statementType = IfElseStatementType.If;
				if (message.Name == "ElseIf")
					statementType = IfElseStatementType.ElseIf;
				else if (message.Name == "Else")
					statementType = IfElseStatementType.Else;

				var statement = new IfElseStatement { Type = statementType };
				// An open context format rule must be on the stack; otherwise the Peek behind
				// CurrentContextFormatRule throws.
				_elementDefParsingContext.CurrentContextFormatRule.Statements.Add(statement);
				// The lambda captures this statement. Each nested statement pushes its own target,
				// and popping restores the outer one.
				_elementDefParsingContext.PushRuleListAppender(rule => { statement.Contents.Add(rule); });
			}
			else
				_elementDefParsingContext.PopRuleListAppender();

			_activeRoutesConfigurationProvider.Process(message.Type, this);
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<ElementAffixRoute>());
			this.AddRoute(_diContainer.Resolve<ContextFormatRuleDispatchRoute>());
		}
	}
}
