using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// A strip that shows a source and a target language, each by its flag and name; a language missing is named as
	/// such. <see cref="UpdateUI"/> shows the languages the subclass gives now.
	/// </summary>
	public abstract class SourceTargetLanguageFlagsControl : UserControl
	{
		private const int FlagSize = 16;
		private readonly PictureBox _sourceFlag;
		private readonly Label _sourceName;
		private readonly PictureBox _targetFlag;
		private readonly Label _targetName;

		protected SourceTargetLanguageFlagsControl()
		{
			_sourceFlag = new PictureBox { Size = new Size(FlagSize, FlagSize), Name = "sourceFlag" };
			_sourceName = new Label { AutoSize = true, Name = "sourceLanguage" };
			_targetFlag = new PictureBox { Size = new Size(FlagSize, FlagSize), Name = "targetFlag" };
			_targetName = new Label { AutoSize = true, Name = "targetLanguage" };
			var strip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoSize = true };
			strip.Controls.AddRange(new Control[] { _sourceFlag, _sourceName, new Label { AutoSize = true, Text = "\u2192" }, _targetFlag, _targetName });
			Controls.Add(strip);
			Height = FlagSize + 8;
		}

		protected abstract Language SourceLanguage { get; }

		protected abstract Language TargetLanguage { get; }

		/// <summary>
		/// Shows the languages the subclass gives now.
		/// </summary>
		protected virtual void UpdateUI()
		{
			Show(SourceLanguage, _sourceFlag, _sourceName, StringResources.SourceTargetLanguageFlagsControl_NoSourceLanguage);
			Show(TargetLanguage, _targetFlag, _targetName, StringResources.SourceTargetLanguageFlagsControl_NoTargetLanguage);
		}

		private static void Show(Language language, PictureBox flag, Label name, string noLanguage)
		{
			bool valid = language != null && language.IsValid;
			flag.Image = valid ? language.GetFlagImage(true, 1f, FlagSize) : null;
			name.Text = valid ? language.DisplayName : noLanguage;
		}
	}
}
