/*
 * Splits a sequence of header or footer elements into runs. Each run carries the formatting active
 * when it began, followed by the text and code elements that come after it. Initialize must run
 * before any Visit method, because it creates the run list with one empty run and also the
 * active-formatting list. Consecutive formatting elements collect in the same run. The first
 * formatting element after text or code starts a new run that copies the active formatting.
 * GetIntermediateContent hands the run list itself, not a copy, to IntermediateMarginalContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent
{
    internal class MarginalElementsVisitor
    {
        private List<MarginalRun> _intermediateMarginalContents;
        private List<IFormattingElement> _activeFormattingElements;
        /// <summary>
        /// True when the last visited element was formatting. This lets a following formatting
        /// element join the current run instead of opening a new one.
        /// </summary>
        private bool _lastVisitedIsFormattingElement;

        private MarginalRun CurrentRun => _intermediateMarginalContents.Last();

        public void Initialize()
        {
            _intermediateMarginalContents = new List<MarginalRun> { new MarginalRun() };
            _activeFormattingElements = new List<IFormattingElement>();
            _lastVisitedIsFormattingElement = false;
        }


        public void VisitTextElement(TextElement textElement)
        {
            AddMarginalElement(textElement);
            _lastVisitedIsFormattingElement = false;
        }

        public void VisitCodeElement(CodeElement codeElement)
        {
            AddMarginalElement(codeElement);
            _lastVisitedIsFormattingElement = false;
        }

        public void VisitFontTypeCode(FontTypeCode fontTypeCode)
        {
            // Font type codes toggle. Example: text a, code B, text b, code B gives the runs [a],
            // {B}[b], and then an empty run from which B has been removed, ready for the text that
            // follows.
            if (IsFontTypeCodeActive(fontTypeCode))
            {
                DeactivateFontTypeCode(fontTypeCode);
            }
            else
            {
                JoinConsecutiveFormattingOrAddNewIntermediateContent(fontTypeCode);
            }

            _lastVisitedIsFormattingElement = true;
        }

        public void VisitFontSpecifier(FontSpecifier fontSpecifier)
        {
            VisitNonFontTypeCodeElement(fontSpecifier);
        }

        public void VisitFontColorCode(FontColorCode fontColorCode)
        {
            VisitNonFontTypeCodeElement(fontColorCode);
        }

        public void VisitFontSizeCode(FontSizeCode fontSizeCode)
        {
            VisitNonFontTypeCodeElement(fontSizeCode);
        }

        private void VisitNonFontTypeCodeElement<T>(T formattingElement) where T : IFormattingElement
        {
            // Size, colour and font specifiers do not toggle. The last active element of the same
            // type is dropped and the new one is added, so later runs inherit only the newest of
            // that type.
            DeactivateFormattingElement<T>();
            JoinConsecutiveFormattingOrAddNewIntermediateContent(formattingElement);
            _lastVisitedIsFormattingElement = true;
        }

        public IntermediateMarginalContent GetIntermediateContent()
        {
            return new IntermediateMarginalContent(_intermediateMarginalContents);
        }


        private void DeactivateFontTypeCode(FontTypeCode fontTypeCode)
        {
            if (!_lastVisitedIsFormattingElement)
            {
                // Text written since the last formatting element is first closed into its own run.
                // The new run copies B, and B is then removed from it below.
                AddNewIntermediateContentIfCurrentIsNotEmpty();
            }

            RemoveActiveFontTypeCode(fontTypeCode);
        }

        private void JoinConsecutiveFormattingOrAddNewIntermediateContent(IFormattingElement formattingElement)
        {
            if (!_lastVisitedIsFormattingElement)
            {
                AddNewIntermediateContentIfCurrentIsNotEmpty();
            }

            CurrentRun.AddFormattingElement(formattingElement);
            _activeFormattingElements.Add(formattingElement);
        }

        private void AddMarginalElement(IMarginalElement element)
        {
            CurrentRun.AddMarginalElement(element);
        }

        private void AddNewIntermediateContentIfCurrentIsNotEmpty()
        {
            // An empty current run is reused, so no empty run is left behind, for example when
            // formatting opens the content.
            if (CurrentRun.IsEmpty())
            {
                return;
            }

            var content = new MarginalRun();

            _activeFormattingElements.ForEach((e) =>
            {
                content.AddFormattingElement(e);
            });

            _intermediateMarginalContents.Add(content);
        }

        private void DeactivateFormattingElement<T>() where T : IFormattingElement
        {
            var lastActiveOccurrenceOfFormattingElement = _activeFormattingElements.LastOrDefault((e) => e is T);
            _activeFormattingElements.Remove(lastActiveOccurrenceOfFormattingElement);
        }

        private void RemoveActiveFontTypeCode(FontTypeCode fontTypeCode)
        {
            CurrentRun.RemoveFormattingElement(fontTypeCode);
            _activeFormattingElements.Remove(fontTypeCode);
        }

        private bool IsFontTypeCodeActive(FontTypeCode fontTypeCode)
        {
            return _activeFormattingElements.Contains(fontTypeCode);
        }
    }
}
