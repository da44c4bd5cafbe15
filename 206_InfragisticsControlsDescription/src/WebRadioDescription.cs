/*
 * Holds the settable state of a radio description: strings, flags, a content array and three event
 * reference strings. Every setter stores the value and then calls MarkDirty with the property's
 * own name. That name can differ from the field's name, as with _change and "ChangeRef".
 */
using System;
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide, DontObfuscate]
	public class WebRadioDescription : Description
	{
		private string _name;
		private string _value;
		private bool _checked;
		private bool _disabled;
		private bool _invalid;
		private string _labelPosition;
		private string _ariaLabelledby;
		/// <summary>
		/// Content keeps the exact array reference it is given, so later edits to that array's
		/// elements do not pass through the setter and do not call MarkDirty.
		/// </summary>
		private object[] _content;
		private string _change;
		private string _focus;
		private string _blur;

		/// <summary>
		/// Returns "WebRadio", the key WebRadioDescriptionMetadata.Register uses; being virtual, it
		/// can be overridden.
		/// </summary>
		public virtual string Type
		{
			get { return "WebRadio"; }
		}

		public WebRadioDescription()
		{
		}

		[ClientName("name")]
		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				MarkDirty("Name");
			}
		}

		[ClientName("value")]
		public string Value
		{
			get { return _value; }
			set
			{
				_value = value;
				MarkDirty("Value");
			}
		}

		[ClientName("checked")]
		public bool Checked
		{
			get { return _checked; }
			set
			{
				_checked = value;
				MarkDirty("Checked");
			}
		}

		[ClientName("disabled")]
		public bool Disabled
		{
			get { return _disabled; }
			set
			{
				_disabled = value;
				MarkDirty("Disabled");
			}
		}

		[ClientName("invalid")]
		public bool Invalid
		{
			get { return _invalid; }
			set
			{
				_invalid = value;
				MarkDirty("Invalid");
			}
		}

		/// <summary>
		/// Kept as a plain string, although the metadata lists Before and After as its names.
		/// </summary>
		[ClientName("labelPosition")]
		public string LabelPosition
		{
			get { return _labelPosition; }
			set
			{
				_labelPosition = value;
				MarkDirty("LabelPosition");
			}
		}

		[ClientName("ariaLabelledby")]
		public string AriaLabelledby
		{
			get { return _ariaLabelledby; }
			set
			{
				_ariaLabelledby = value;
				MarkDirty("AriaLabelledby");
			}
		}

		[ClientName("content")]
		public object[] Content
		{
			get { return _content; }
			set
			{
				_content = value;
				MarkDirty("Content");
			}
		}

		/// <summary>
		/// ClientName gives "changeRef", and the metadata entry for this property is
		/// "EventRef::change"; FocusRef and BlurRef follow the same pattern with focus and blur.
		/// </summary>
		[ClientName("changeRef"), NativeProperty]
		public string ChangeRef
		{
			get { return _change; }
			set
			{
				_change = value;
				MarkDirty("ChangeRef");
			}
		}

		[ClientName("focusRef"), NativeProperty]
		public string FocusRef
		{
			get { return _focus; }
			set
			{
				_focus = value;
				MarkDirty("FocusRef");
			}
		}

		[ClientName("blurRef"), NativeProperty]
		public string BlurRef
		{
			get { return _blur; }
			set
			{
				_blur = value;
				MarkDirty("BlurRef");
			}
		}
	}
}
