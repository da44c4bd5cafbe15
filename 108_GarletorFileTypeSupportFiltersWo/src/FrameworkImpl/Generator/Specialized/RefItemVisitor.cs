using System;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Word.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Word.FrameworkImpl.Generator.Specialized
{
	internal class RefItemVisitor : AbstractBuildVisitor
	{
		private Garletor.FileTypeSupport.Filters.Word.Common.IDualVisitor _VerifyVisitor;
		private PageItemVisitor _PageItemVisitor;
		private System.Collections.IEnumerator _CurrentContentList;
		private bool _ReachedEndOfList;
		
		public RefItemVisitor() : base() 
		{
		}

		public override Garletor.FileTypeSupport.Filters.Word.Common.VisitorType Type 
		{
			get { return Garletor.FileTypeSupport.Filters.Word.Common.VisitorType.RefItemVisitor;}		
		}	
	
		#region IVisitor Members

		/// <summary>
		/// Initialize from settings file.
		/// </summary>
		/// <param name="settings"></param>
		public override void Initialize(Garletor.FileTypeSupport.Filters.Word.Factories.IFilterFactory factory, Garletor.FileTypeSupport.Filters.Word.Common.IVisitable sourceDocument, 
			Garletor.FileTypeSupport.Filters.Word.Common.Settings settings) 
		{
			_VerifyVisitor = (Garletor.FileTypeSupport.Filters.Word.Common.IDualVisitor)factory.GetInstanceByName("VerifyVisitor");
			_VerifyVisitor.Factory = factory;
			this.Factory = factory;
			this.Settings = settings;
		}

		/// <summary>
		/// A translatable paragraph.
		/// </summary>
		/// <param name="paragraph"></param>
		public override void VisitParagraph(Garletor.FileTypeSupport.Filters.Word.Common.IVisitable paragraph) 
		{
			//Check if there is contents in the localized file.
			AbstractResource res = (AbstractResource)_CurrentContentList.Current;
			// Skips translated items that have no child items. _ReachedEndOfList holds the last
			// MoveNext result, so false means Current is past the end. Then the paragraph gets no
			// new target XML.
			while(res.GetItems() == null || res.GetItems().Count == 0)
			{
				//There can be empty ref items in the trans file. We need to skip these ref items.
				if(!_ReachedEndOfList)
					return;

				// Advance first, then reread Current. Reading Current before MoveNext would test
				// the same empty item again.
				_ReachedEndOfList = _CurrentContentList.MoveNext();
				if(!_ReachedEndOfList)
					return;
				res = (AbstractResource)_CurrentContentList.Current;
			} 
		
			((AbstractResource)this.TargetDocument).Parent.AddActiveContainerToStack(paragraph);
			
			//Copy the selected translatable status.
			IVisitable tgtPara = (IVisitable)_CurrentContentList.Current;
			tgtPara.ApplySetting(Settings);

			// The source and target paragraphs are checked against each other before any page
			// items or contents are built from the target.
			_VerifyVisitor.VisitParagraph(paragraph, tgtPara);
						
			//Handle the sytemdefined contents in the reference item for a paragraph.
			EnumeratePageItem(Util.GetSpecificResourceList(paragraph.GetRefItems(), "PageItem"), 
				Util.GetSpecificResourceList(tgtPara.GetRefItems(), "PageItem"));

			AbstractResource targetContent = (AbstractResource)tgtPara;
			if(targetContent.GetRefItems() != null)
			{
				//Handle the contents in the reference item for a paragraph.
				EnumerateContents(targetContent.GetRefItems());
			}
										
			// The output for this paragraph is the translated paragraph's XML, built against the
			// source document.
			_TargetContent = tgtPara.GetXml(SourceDocument);
			
			//Move to the next translatable paragraph/sentence templates.
			if(_ReachedEndOfList)
				_ReachedEndOfList = _CurrentContentList.MoveNext();

			((AbstractResource)this.TargetDocument).Parent.RemoveActiveContainerFromStack();
		}
		
		//The beginning of a footnote.
		public override void VisitStartOfFootnote(Garletor.FileTypeSupport.Filters.Word.Common.IVisitable footnote)
		{			
			// Footnotes, endnotes and comments go through PreProcessReferenceItem with their own
			// table name ("fn", "en", "comment").
			PreProcessReferenceItem(footnote, "fn");
		}
		
		//The end of a footnote.
		public override void VisitEndOfFootnote(Garletor.FileTypeSupport.Filters.Word.Common.IVisitable footnote)
		{
			// Clears the output once the note ends, so its last paragraph's XML is not carried
			// into what follows.
			_TargetContent = "";
		}

		//The beginning of an endnote
		public override void VisitStartOfEndnote(Garletor.FileTypeSupport.Filters.Word.Common.IVisitable endnote)
		{			
			PreProcessReferenceItem(endnote, "en");
		}
		
		//The end of an endnote.
		public override void VisitEndOfEndnote(Garletor.FileTypeSupport.Filters.Word.Common.IVisitable endnote)
		{
			_TargetContent = "";
		}
				
		//The beginning of an comment.
		public override void VisitStartOfComment(Garletor.FileTypeSupport.Filters.Word.Common.IVisitable comment)
		{			
			PreProcessReferenceItem(comment, "comment");
		}
		
		//The end of a comment.
		public override void VisitEndOfComment(Garletor.FileTypeSupport.Filters.Word.Common.IVisitable comment)
		{
			_TargetContent = "";
		}
		
		private void EnumerateContents(IEnumerable tgtContentCollection)
		{			
			IEnumerator tgtContentEnum = tgtContentCollection.GetEnumerator();
			while (tgtContentEnum.MoveNext()) 
			{
				((AbstractResource)tgtContentEnum.Current).Accept((Garletor.FileTypeSupport.Filters.Word.Common.IVisitor)this);
			}		
		}

		private void EnumeratePageItem(System.Collections.IList refItems, IList transledContent)
		{
			// A paragraph with no page items on either side has nothing to pair.
			if(refItems == null || transledContent == null)
			{
				return;
			}

			IEnumerator refItemEnum = refItems.GetEnumerator(); 						
			IEnumerator transContentEnum = transledContent.GetEnumerator(); 
			
			// A new PageItemVisitor is fetched for each paragraph and given the full translated
			// list.
			this._PageItemVisitor = (PageItemVisitor)this.Factory.GetInstanceByName("PageItemVisitor");
			_PageItemVisitor.TranslatableContent = transledContent;
			_PageItemVisitor.Settings = Settings;

			while (refItemEnum.MoveNext()) 
			{
				// The translated list moves in step with the source list, so items pair by
				// position. A non-PageItem entry still uses up one translated entry.
				transContentEnum.MoveNext();
				if(refItemEnum.Current is Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized.PageItem)
				{
					_PageItemVisitor.CurrentTargetPageItem = (Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized.PageItem)transContentEnum.Current;
					if(_PageItemVisitor.CurrentTargetPageItem.GetItems() != null && _PageItemVisitor.CurrentTargetPageItem.GetItems().Count > 0)
					{
						// Only the first child of the translated page item is used as the current
						// target.
						_PageItemVisitor.CurrentTargetItem = (AbstractResource)_PageItemVisitor.CurrentTargetPageItem.GetItems()[0];
						_PageItemVisitor.Factory = this.Factory;
						_PageItemVisitor.TargetDocument = this.TargetDocument;

						((Garletor.FileTypeSupport.Filters.Word.Common.IVisitable)refItemEnum.Current).Accept((Garletor.FileTypeSupport.Filters.Word.Common.IVisitor)_PageItemVisitor);
					}
				}
			}		
		}
		
		/// <summary>
		/// Update temp variables.
		/// </summary>
		/// <param name="resource"></param>
		/// <param name="collectionType"></param>
		private void PreProcessReferenceItem(IVisitable resource, string collectionType)
		{			
			//Currently the target doc is the source doc.
			this.TargetDocument = ((AbstractResource)SourceDocument).GetTableCollectionByName(collectionType)[resource.GetAttributeValueByName("Id")];
						
			// Walks this note's items in order. Each VisitParagraph, bookmark or restrict-editing
			// visit takes the next one.
			_CurrentContentList = TargetDocument.GetItems().GetEnumerator();

			// MoveNext runs only for a non-empty list. For an empty list, _ReachedEndOfList keeps
			// the value left by the previous note.
			if(TargetDocument.GetItems().Count > 0)
				_ReachedEndOfList = _CurrentContentList.MoveNext();

			// Sets an empty string only when no content exists yet. XML left by an earlier note is
			// kept.
			if(_TargetContent == null)
				_TargetContent = "";
		}

		#endregion

		#region IFilter Members
		//Not apply in the target file.
		public override void VisitField(IVisitable fieldInfo) {}

		//Not apply in the target file.
		public override void VisitTranslatable(IVisitable translatableTemplate)	{}

		//Not apply in the target file.
		public override void VisitFormControls(IVisitable formControl) {}

		public override void VisitBookmark(IVisitable bookmark)
		{
			// Moves past the bookmark only when the current translated entry is one. This keeps
			// the list in line with the source order.
			if(_CurrentContentList.Current is Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized.Bookmark)
                _CurrentContentList.MoveNext();
		}

		public override void VisitRestrictEditing(IVisitable restrict)
		{
			// Same rule as bookmarks: move past the entry only when it matches.
			if(_CurrentContentList.Current is Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized.RestrictEditing)
				_CurrentContentList.MoveNext();
		}
		#endregion
	}
}
