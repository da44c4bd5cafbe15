/*
 * Maps a field type name to the strategy that will rewrite its instruction text, resolving each
 * strategy from the container. Simple and complex fields use separate chains of checks that run in
 * order, so the first matching rule wins. A type that matches none gets the strategy that leaves
 * the text unchanged.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
	internal class InstrTextUpdateStrategyFactory
	{
		private readonly Container _container;

		public InstrTextUpdateStrategyFactory(Container container)
		{
			_container = container;
		}

		public IInstrTextUpdateStrategy SelectStrategyForSimpleFields(string fieldType)
		{
			// This runs before the user information and document property checks, so for simple
			// fields a type found in several lists takes this strategy. The key is looked up in
			// upper case.
			if (FieldConstants.FieldsWithTranslatableArgumentAndSwitches.ContainsKey(
					fieldType.ToUpper()))
			{
				return _container.Resolve<UpdateFieldWithTranslatableSwitchesStrategy>();
			}

			if (FieldHelpers.IsUserInformationField(fieldType))
			{
				return _container.Resolve<UpdateSimpleFieldStrategy>();
			}

			if (FieldConstants.DocumentPropertiesFields.Contains(fieldType, StringComparer.OrdinalIgnoreCase))
			{
				return _container.Resolve<UpdateDocInfoInstrTextStrategy>();
			}

			return _container.Resolve<NoInstrTextUpdateStrategy>();
		}

		public IInstrTextUpdateStrategy SelectStrategyForComplexFields(string fieldType)
		{
			// The order differs for complex fields: button-style, user information and document
			// property checks come before translatable switches. A type in both the switch and
			// property lists therefore gets the document info strategy here.
			if (FieldConstants.FieldsWithPlaceholderValueTextTakenFromInstructionText.Contains(
				fieldType, StringComparer.InvariantCultureIgnoreCase))
			{
				return _container.Resolve<UpdateButtonInstrTextStrategy>();
			}

			if (FieldHelpers.IsUserInformationField(fieldType))
			{
				return _container.Resolve<UpdateUserInfoComplexFieldStrategy>();
			}

			if (FieldConstants.DocumentPropertiesFields.Contains(fieldType, StringComparer.OrdinalIgnoreCase))
			{
				return _container.Resolve<UpdateDocInfoInstrTextStrategy>();
			}

			if (FieldConstants.FieldsWithTranslatableArgumentAndSwitches.ContainsKey(fieldType.ToUpper()))
			{
				return _container.Resolve<UpdateFieldWithTranslatableSwitchesStrategy>();
			}

			if (string.Equals(fieldType, "IF", StringComparison.OrdinalIgnoreCase))
			{
				return _container.Resolve<UpdateIfInstrTextStrategy>();
			}

			if (FieldHelpers.IsAskField(fieldType))
			{
				return _container.Resolve<UpdateAskInstrTextStrategy>();
			}

			// Unlike the earlier checks, this comparison is case-sensitive, so only the exact
			// string SET selects this strategy.
			if ("SET" == fieldType)
			{
				return _container.Resolve<UpdateSetFieldInstrTextStrategy>();
			}

			return _container.Resolve<NoInstrTextUpdateStrategy>();
		}
	}
}
