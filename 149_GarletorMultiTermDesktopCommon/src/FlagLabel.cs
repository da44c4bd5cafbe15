using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Core.Globalization;

namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
	/// A user control consisting of a country flag image and the name of a language.
	/// </summary>
	/// <remarks>
	/// NOTE: This class has designer support. Make sure to rebuild after modifying both the project (in VS) and its designer.
	/// If you do not rebuild after modifying it nothing will work and there is no indication as to why.
	/// </remarks>
	/// <example>
	/// <code>
	///public class Presenter
	///{
	///   private IView _view;
	///   public Presenter(IView view)
	///   {
	///      _view = view;
	///      Init();
	///   }
	/// 
	///   private void Init()
	///   {
	///      _view.FlagLabel.Language = Language.Default;
	///   }
	///}
	/// </code>
	/// </example>
	public class FlagLabel : UserControl
	{
		private Label _flagLabel;
		private Label _textLabel;
		private System.ComponentModel.Container components;
		private Language _language;

		/// <summary>
		/// Initializes a new instance of the FlagLabel class.
		/// </summary>
		public FlagLabel()
		{
			// The child labels must exist before Init, because the Language setter writes to them.
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Sets the language displayed by the control.
		/// </summary>
		/// <remarks>The flag is determined from the language by the FlagResources class.</remarks>
		/// /// <example>
		/// <code>
		/// _view.FlagLabel.Language = Language.Default;
		/// </code>
		/// </example>
		public Language Language
		{
			get
			{
				return _language;
			}
			set
			{
				// The value must not be null, since DisplayName and FlagResources are read at
				// once.
				_language = value;
				_textLabel.Text = _language.DisplayName;
				_flagLabel.Image = new FlagResources(_language).Image;
				// 2 px of padding around the flag. A 16x11 image gives an 18x13 label, and the
				// text starts 2 px past its right edge, at y = 2.
				_flagLabel.Size = new Size(_flagLabel.Image.Size.Width + 2, _flagLabel.Image.Size.Height + 2);
				_textLabel.Location = new Point(_flagLabel.Location.X + _flagLabel.Size.Width + 2, 2);
				// The width is the sum of the two labels and does not change when ShowText hides
				// the text.
				Width = _flagLabel.Width + _textLabel.Width;
			}
		}

		/// <summary>
		/// Specifies whether the language name text is displayed.
		/// </summary>
		public bool ShowText
		{
			get
			{
				return _textLabel.Visible;
			}
			set
			{
				_textLabel.Visible = value;
			}
		}

		/// <summary>
		/// Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlagLabel));
			this._flagLabel = new System.Windows.Forms.Label();
			this._textLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _flagLabel
			// 
			resources.ApplyResources(this._flagLabel, "_flagLabel");
			this._flagLabel.Name = "_flagLabel";
			// 
			// _textLabel
			// 
			resources.ApplyResources(this._textLabel, "_textLabel");
			this._textLabel.Name = "_textLabel";
			// 
			// FlagLabel
			// 
			this.Controls.Add(this._textLabel);
			this.Controls.Add(this._flagLabel);
			this.Name = "FlagLabel";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void Init()
		{
			// A default language means the control never appears without a flag and name.
			Language = new Language("en-us");
		}
	}
}
