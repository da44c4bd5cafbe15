// Stand-in for Infragistics' Infragistics.Win.UIElement: the element tree a control builds for its parts.
// Elements keep their parent, children, rectangle and context; no layout or painting engine fills them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract class UIElement : IDisposable
	{
		private UIElementsCollection _childElements;
		private Rectangle _rect;

		protected UIElement(UIElement parent)
		{
			Parent = parent;
		}

		public UIElement Parent { get; set; }

		public UIElementsCollection ChildElements => _childElements ?? (_childElements = new UIElementsCollection());

		public Rectangle Rect
		{
			get { return _rect; }
			set { _rect = value; }
		}

		public virtual Rectangle RectInsideBorders => Rect;

		/// <summary>Moves the element and its children by the given amounts.</summary>
		public void Offset(int deltaX, int deltaY)
		{
			_rect.Offset(deltaX, deltaY);
			if (_childElements != null)
			{
				foreach (UIElement child in _childElements)
					child.Offset(deltaX, deltaY);
			}
		}

		public virtual bool Enabled { get; set; } = true;

		public bool IsHotTracked { get; protected set; }

		/// <summary>The control the element tree belongs to: the nearest element that holds one.</summary>
		public virtual Control Control => Parent?.Control;

		/// <summary>The object the element stands for (a row, a column, a pane, …).</summary>
		public object PrimaryContext { get; set; }

		public virtual IToolTipItem ToolTipItem { get; set; }

		/// <summary>The root element of the control the element is in.</summary>
		public UIElement ControlElement
		{
			get
			{
				var element = this;
				while (element.Parent != null)
					element = element.Parent;
				return element;
			}
		}

		public event UIElementEventHandler ElementClick;

		/// <summary>Raises ElementClick with the control as sender, as a click on the element does.</summary>
		protected virtual void OnClick()
		{
			ElementClick?.Invoke(Control, new UIElementEventArgs(this));
		}

		/// <summary>Finds the context of the given type on this element or one of its ancestors.</summary>
		public object GetContext(Type type)
		{
			for (var element = this; element != null; element = element.Parent)
			{
				if (element.PrimaryContext != null && type.IsInstanceOfType(element.PrimaryContext))
					return element.PrimaryContext;
			}
			return null;
		}

		public object GetContext() => GetContext(typeof(object));

		/// <summary>The context of the type, looked for up the element's ancestors when searchParents is set.</summary>
		public object GetContext(Type type, bool searchParents)
		{
			if (searchParents)
				return GetContext(type);
			return PrimaryContext != null && type.IsInstanceOfType(PrimaryContext) ? PrimaryContext : null;
		}

		public UIElement GetAncestor(Type type)
		{
			for (var element = Parent; element != null; element = element.Parent)
			{
				if (type.IsInstanceOfType(element))
					return element;
			}
			return null;
		}

		public UIElement GetDescendant(Type type)
		{
			if (_childElements == null)
				return null;
			foreach (UIElement child in _childElements)
			{
				if (type.IsInstanceOfType(child))
					return child;
				var found = child.GetDescendant(type);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The deepest element whose rectangle holds the point.</summary>
		public UIElement ElementFromPoint(Point point)
		{
			if (!Rect.Contains(point))
				return null;
			if (_childElements != null)
			{
				foreach (UIElement child in _childElements)
				{
					var found = child.ElementFromPoint(point);
					if (found != null)
						return found;
				}
			}
			return this;
		}

		public virtual void Invalidate()
		{
			Control?.Invalidate(Rect);
		}

		/// <summary>Repaints the element's area; the control then paints the child elements too.</summary>
		public void Invalidate(bool invalidateChildren)
		{
			Invalidate();
		}

		/// <summary>Brings the child elements up to date; they are kept as callers set them.</summary>
		public void VerifyChildElements()
		{
		}

		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		protected virtual void DrawImage(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>Draws the element with the system theme; false when it was not drawn that way.</summary>
		protected virtual bool DrawTheme(ref UIElementDrawParams drawParams) => false;

		protected virtual void OnMouseHover()
		{
		}

		protected virtual void PositionChildElements()
		{
		}

		protected virtual void OnDispose()
		{
		}

		public void Dispose()
		{
			OnDispose();
			if (_childElements != null)
			{
				foreach (UIElement child in _childElements)
					child.Dispose();
				_childElements.Clear();
			}
		}
	}
}
