/*
 * Rewrites slide-note XML so that, in each markup-compatibility AlternateContent block, the
 * Fallback paragraphs take the content of the matching Choice paragraphs. Transform runs the
 * inherited setup with a new TransformHelper. ProcessTargetStream loads _TargetStream as an
 * XmlDocument through that helper and applies the rewrite. It then replaces _TargetStream with a
 * new MemoryStream that holds the saved result. Paragraphs that contain equations keep their
 * fallback form.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework.Specialized
{
    class SlideNoteTransformer : AbstractTransformer
    {
        public override void Transform()
        {
            TransformHelper _TransformHelper = new TransformHelper();
            this.InializeTransformResources(_TransformHelper);
        }

        public override void ProcessTargetStream(TransformHelper transformHelper)
        {
            XmlDocument _Document = transformHelper.GetDocument(this._TargetStream);
            this.UpdateAlternateFallbackContentFromChoice(_Document);
            // A fresh stream receives the saved document, so the rewritten XML wholly replaces the
            // stream that was loaded.
            this._TargetStream = new MemoryStream();
            _Document.Save(this._TargetStream);
        }

        private void UpdateAlternateFallbackContentFromChoice(XmlDocument document)
        {            
            XmlNodeList _Alternatecontents = document.GetElementsByTagName("AlternateContent", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            // This cheap check skips building a navigator when there is no AlternateContent to
            // rewrite.
            if (_Alternatecontents.Count == 0)
                return;
            XPathNavigator _Navigator = document.CreateNavigator();
            XmlNamespaceManager _NsManager = TransformHelper.GetNamespaceManager(_Navigator);
            // Prefixes are added only when the returned manager lacks them, so the queries below
            // resolve whatever prefixes the document itself declares.
            if (!_NsManager.HasNamespace("mc"))
                _NsManager.AddNamespace("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            if (!_NsManager.HasNamespace("a"))
                _NsManager.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            if (!_NsManager.HasNamespace("a14"))
                _NsManager.AddNamespace("a14", "http://schemas.microsoft.com/office/drawing/2010/main");

            XPathNodeIterator _AlternateIterator = _Navigator.Select(".//mc:AlternateContent ", _NsManager);
            if (_AlternateIterator.Count == 0)
                return;
            while (_AlternateIterator.MoveNext())
            {
                // Only the first Choice and the first Fallback of each block are used. Both are
                // searched among all descendants, so a nested AlternateContent affects its outer
                // block and is also visited on its own.
                XPathNodeIterator _ChoiceListIterator = _AlternateIterator.Current.Select(".//mc:Choice", _NsManager);
                XPathNodeIterator _FallbackListIterator = _AlternateIterator.Current.Select(".//mc:Fallback", _NsManager);
                if (_ChoiceListIterator.Count != 0 && _FallbackListIterator.Count != 0)
                {
                    _ChoiceListIterator.MoveNext();
                    _FallbackListIterator.MoveNext();
                    XPathNodeIterator _ChoiceParaListIter = _ChoiceListIterator.Current.Select(".//a:p", _NsManager);
                    XPathNodeIterator _FallBackParaListIter = _FallbackListIterator.Current.Select(".//a:p", _NsManager);
                    // Paragraphs are paired by position, so nothing is copied unless both sides
                    // have the same non-zero count. For example, 3 Choice paragraphs and 2
                    // Fallback paragraphs leave the block unchanged.
                    if (_ChoiceParaListIter.Count != 0 && _FallBackParaListIter.Count != 0 &&
                        _ChoiceParaListIter.Count == _FallBackParaListIter.Count)
                    {
                        this.UpdateParagraphsInFallbackfromChoice(_ChoiceParaListIter, _FallBackParaListIter, _NsManager);
                    }
                }
            }
        }

        private void UpdateParagraphsInFallbackfromChoice(XPathNodeIterator choiceParagrphList,
            XPathNodeIterator fallbackParagraphList, XmlNamespaceManager namespaceMgr)
        {
            while (choiceParagrphList.MoveNext())
            {
                // The counts were checked to be equal, so this MoveNext stays in step with the
                // Choice iterator.
                fallbackParagraphList.MoveNext();
                XPathNavigator _ChoiceParaNode = choiceParagrphList.Current;
                // if chioice block has m tag then it is an equation so we should not replace the same -- keep the fallback content.
                XPathNodeIterator _MathListIterator = _ChoiceParaNode.Select(".//a14:m", namespaceMgr);
                // For example, with three paired paragraphs where only the second holds an a14:m
                // element, fallback paragraphs one and three get the Choice markup and the second
                // keeps its own.
                if (_MathListIterator.Count == 0)
                {
                    fallbackParagraphList.Current.InnerXml = _ChoiceParaNode.InnerXml;
                }
            }
        }
    }
}
