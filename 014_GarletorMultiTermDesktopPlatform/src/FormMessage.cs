using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// FormMessage Encapsulates the message to be drawn onto a form.
	/// </summary>
	public class FormMessage
	{
		/// <summary>
		/// Only the text changes after construction; location and font are fixed, so only text
		/// needs the lock.
		/// </summary>
		private string _text;
		private readonly Point _location;
		/// <summary>
		/// May be null when the two-argument constructor is used; drawing code must pick a default
		/// font.
		/// </summary>
		private readonly Font _font;
		private readonly object _syncLock = new object();

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="location"></param>
		/// <param name="font"></param>
		public FormMessage(string text, Point location, Font font)
		{
			_text = text;
			_location = location;
			_font = font;
		}

		/// <summary>
		/// The overload constructor.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="location"></param>
		public FormMessage(string text, Point location)
			: this(text, location, null)
		{
		}

		/// <summary>
		/// Display message accessor or mutator.
		/// </summary>
		public string Text
		{
			get
			{
				// The lock keeps reads and writes of the text under one monitor for callers on
				// other threads.
				lock (_syncLock)
				{
					return _text;
				}
			}

			set
			{
				lock (_syncLock)
				{
					_text = value;
				}
			}
		}

		/// <summary>
		/// Location accessor.
		/// </summary>
		public Point Location
		{
			get { return _location; }
		}

		/// <summary>
		/// Font accessor.
		/// </summary>
		public Font Font
		{
			get { return _font; }
		}
	}
}
