/*
 * Walks a document depth-first, first the document, then each file, then each paragraph unit of
 * that file, and hands each element to the rules the registry says apply, collecting whatever they
 * return. A stack of "Kind: Id" labels follows the walk so rules can record where a fault is,
 * while CurrentFile and CurrentParagraphUnit on the shared context track the position. After each
 * file every rule gets ValidateContextEnd, and after all files ValidateEnd, so rules can report on
 * state kept across elements.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.Core.Bcm.BcmValidation
{
    /// <summary>
    /// Validates documents: gives each file and paragraph unit to the rules that apply to it, and tells the rules
    /// when a file and when the document are done.
    /// </summary>
    public class Validator : IValidator
    {
        private readonly IValidationRuleRegistry _registry;

        /// <summary>
        /// The cast picks the IValidationRuleRegistry overload, since the default registry
        /// implements both interfaces and the call would otherwise be ambiguous.
        /// </summary>
        public Validator() : this((IValidationRuleRegistry)ValidationRuleRegistry.CreateDefault())
        {
        }

        public Validator(IValidationRuleRegistryProvider registryProvider) : this(registryProvider.GetRegistry())
        {
        }

        public Validator(IValidationRuleRegistry registry)
        {
            _registry = registry;
        }

        public ValidationResult Validate(Document document)
        {
            var context = new ValidationContext(document);
            var errors = new List<ValidationError>();
            context.ValidationStack.Push("Document: " + document.Id);
            Apply(document, context, errors);
            foreach (var file in document.Files)
            {
                context.CurrentFile = file;
                context.ValidationStack.Push("File: " + file.Id);
                Apply(file, context, errors);
                foreach (var paragraphUnit in file.ParagraphUnits)
                {
                    context.CurrentParagraphUnit = paragraphUnit;
                    context.ValidationStack.Push("ParagraphUnit: " + paragraphUnit.Id);
                    Apply(paragraphUnit, context, errors);
                    context.ValidationStack.Pop();
                }
                // Cleared before the file-end hooks run, so they do not see the file's last
                // paragraph unit as current.
                context.CurrentParagraphUnit = null;
                foreach (var rule in _registry.GetAllRules())
                {
                    AddErrors(errors, rule.ValidateContextEnd(context));
                }
                context.ValidationStack.Pop();
            }
            context.CurrentFile = null;
            foreach (var rule in _registry.GetAllRules())
            {
                AddErrors(errors, rule.ValidateEnd(context));
            }
            context.ValidationStack.Pop();
            return new ValidationResult(errors);
        }

        private void Apply<T>(T element, ValidationContext context, List<ValidationError> errors)
        {
            foreach (var rule in _registry.GetRulesForElement(element))
            {
                AddErrors(errors, rule.Validate(element, context));
            }
        }

        private static void AddErrors(List<ValidationError> errors, IEnumerable<ValidationError> found)
        {
            // Rules return null when they find nothing, so null is skipped rather than passed to
            // AddRange.
            if (found != null)
            {
                errors.AddRange(found);
            }
        }
    }
}
