/*
 * Builds target XML for user shapes by walking the target document's item list in step with the
 * source visits. VisitStartOfUserShapes must run first, since it opens the cursor over the target
 * items. Each paragraph visit takes the current target item's XML into _TargetContent and advances
 * the cursor. A shape group descends into its item's children and saves the outer cursor on a
 * stack, which the group's end restores and advances.
 */
using System;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Word.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Word.FrameworkImpl.Generator.Specialized
{
	/// <summary>
	/// Turn user shapes into xml.
	/// </summary>
	internal class UserShapeVisitor : AbstractBuildVisitor
	{
		private Garletor.FileTypeSupport.Filters.Word.Common.IDualVisitor _CopyVisitor;
		/// <summary>
		/// Holds the cursors of the enclosing levels while a group's children are walked; it is
		/// created on the first group.
		/// </summary>
		private Stack _PreviousItem;
		/// <summary>
		/// Cursor into the target items at the current nesting level, read in source order by
		/// paragraph and group visits.
		/// </summary>
		private IEnumerator _CurrentItem;

		public UserShapeVisitor():base()
		{
		}

		public override Garletor.FileTypeSupport.Filters.Word.Common.VisitorType Type
		{
			get { return Garletor.FileTypeSupport.Filters.Word.Common.VisitorType.UserShapeVisitor;}
		}

		#region IVisitor Members

		/// <summary>
		/// Initialize from settings file.
		/// </summary>
		/// <param name="factory"></param>
		/// <param name="sourceDocument"></param>
		/// <param name="settings"></param>
		public override void Initialize(Garletor.FileTypeSupport.Filters.Word.Factories.IFilterFactory factory, Garletor.FileTypeSupport.Filters.Word.Common.IVisitable sourceDocument, 
			Garletor.FileTypeSupport.Filters.Word.Common.Settings settings) 
		{
			base.Initialize(factory, sourceDocument, settings);
			// Used in VisitStartOfShapeGroup to visit the source shape together with its matching
			// target item.
			_CopyVisitor = (Garletor.FileTypeSupport.Filters.Word.Common.IDualVisitor)factory.GetInstanceByName("VerifyVisitor");
			_CopyVisitor.Factory = factory;
			Settings = settings;
			Factory = factory;
		}

		/// <summary>
		/// A paragraph.
		/// </summary>
		/// <param name="paragraph"></param>
		public override void VisitParagraph(Garletor.FileTypeSupport.Filters.Word.Common.IVisitable paragraph) 
		{
			AbstractResource tgtPara = (AbstractResource)_CurrentItem.Current;
			((AbstractResource)this.TargetDocument).Parent.AddActiveContainerToStack(paragraph);

			// With no target item, the container pushed above is still popped, so the active
			// container stack stays balanced.
			if(tgtPara == null)
			{
				((AbstractResource)this.TargetDocument).Parent.RemoveActiveContainerFromStack();
				return;
			}

			_TargetContent = tgtPara.GetXml(TargetDocument);
			_CurrentItem.MoveNext();													

			((AbstractResource)this.TargetDocument).Parent.RemoveActiveContainerFromStack();			
		}
		
		//The beginning of a shape group.
		public override void VisitStartOfShapeGroup(IVisitable shape)
		{			
			if(_PreviousItem == null)
				_PreviousItem = new Stack();

			AbstractResource curItem = _CurrentItem.Current as AbstractResource;
			if(curItem != null)
				curItem.Preprocess(SourceDocument, this);

			shape.Accept(_CopyVisitor, (IVisitable)_CurrentItem.Current);

			// The outer cursor is saved before switching; if the group item has no child list, the
			// same cursor stays current.
			_PreviousItem.Push(_CurrentItem);								
			if(((AbstractResource)_CurrentItem.Current).GetItems() != null)
			{
				_CurrentItem = ((AbstractResource)_CurrentItem.Current).GetItems().GetEnumerator();
				_CurrentItem.MoveNext();
			}
			
			ResetContent();
		}
		
		//The end of a shape group.
		public override void VisitEndOfShapeGroup(IVisitable shape)
		{
			// Restoring moves the outer cursor past the group, e.g. items [A, G, B]: after G ends,
			// Current becomes B.
			_CurrentItem = (IEnumerator)_PreviousItem.Pop();
			_CurrentItem.MoveNext();
		
			ResetContent();
		}
        
        //The start of all userShapes
        public override void VisitStartOfUserShapes(IVisitable userShapes)
		{
			//Currently the target doc is the source doc.
			_CurrentItem = TargetDocument.GetItems().GetEnumerator();

			// Moves onto the first user shape, if the list has one.
			if(_CurrentItem.MoveNext())
			{
				AbstractResource curItem = _CurrentItem.Current as AbstractResource;
				if(curItem != null)
					curItem.Preprocess(SourceDocument, this);
			}

			ResetContent();
		}
        
		//The end of all userShapes
		public override void VisitEndOfUserShapes(IVisitable userShapes)
		{
			// Clearing drops any cursors left by unmatched group starts before the next user-shape
			// block.
			if(_PreviousItem != null)
				_PreviousItem.Clear();
			this.ResetContent();
		}
				
		public override void ResetContent()
		{
			_TargetContent = "";
		}

		#endregion

	}
}
