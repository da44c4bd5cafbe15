/*
 * Wizard page for assigning a locale to each index and each descriptive field of the definition,
 * and for choosing manual field mapping. While the page is shown, Locale values on the builder are
 * held as language display names so they match the combo box items. OnShow converts stored codes
 * to display names, and OnNext or OnBack converts them back. Selecting an index or field shows its
 * locale, and changing a combo writes the choice straight into the selected builder objects.
 * OnNext also enables or disables the manual definition and rename pages.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Plugins.Mt5.Gui
{
	/// <summary>
	/// Summary description for HeaderPluginPage.
	/// </summary>
	[Wizard.Help(105, "MTConvertWizard_AssigningLocales")]
	internal class HeaderPluginPage : Wizard.WizardPage
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox localeCombo;
		private System.Windows.Forms.Panel panel2;
		private Mt5ToMtiX parent;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox indexList;
		/// <summary>
		/// Maps language display name to ISO code; revLocales holds the reverse, and
		/// FillLanguageCombo rebuilds both.
		/// </summary>
		private ListDictionary locales;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox fieldList;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox locale1Combo;
		private System.Windows.Forms.CheckBox manualCheck;
		private ListDictionary revLocales;

		public HeaderPluginPage( Mt5ToMtiX parent )
		{
			this.parent = parent;

			locales = new ListDictionary();
			revLocales = new ListDictionary();

			InitializeComponent();

			Utility.Localization.AddLocalizableForm(this);
		}

		public override void Init()
		{
			base.Init ();

			Title = Utility.Localization.GetString("headerPageTitle");
			Description = Utility.Localization.GetString("headerPageDescription");

			FillLanguageCombo(localeCombo);
			FillLanguageCombo(locale1Combo);
		}

		public override void OnShow()
		{
			base.OnShow ();

			// Locales become display names before the lists are filled, so FindStringExact in the
			// selection handlers can find them among the combo items.
			ReverseLocalesIndex( true );
			ReverseLocalesField( true );

			indexList.Items.Clear();
			fieldList.Items.Clear();

			{
				foreach ( Index index in parent.DefinitionBuilder.Indexes )
				{
					indexList.Items.Add(index.Label);
				}

				foreach ( DescriptiveField field in parent.DefinitionBuilder.DescriptiveFields )
				{
					// The Graphic field is not offered here, so its Locale is changed only by the
					// conversions in ReverseLocalesField.
					if ( field.Label != "Graphic" )
					{
						fieldList.Items.Add(field.Label);
					}
				}

				indexList.SelectedIndex = 0;
				if ( fieldList.Items.Count > 0 )
				{
					fieldList.SelectedIndex = 0;
				}
			}
			
			if ( localeCombo.SelectedIndex == -1 )
			{
				localeCombo.SelectedIndex = 0;
			}

			if ( locale1Combo.SelectedIndex == -1 )
			{
				locale1Combo.SelectedIndex = 0;
			}

			manualCheck.Checked = parent.Definition.Manual;
		}

		public override bool OnNext ()
		{
			ReverseLocalesIndex( false );
			ReverseLocalesField( false );

			parent.Definition.Manual = manualCheck.Checked;

			// The manual definition and rename pages are reachable only when manual mapping is
			// chosen; OnBack stores the flag but leaves these pages as they are.
			WizardController.Pages["DefinitionPluginPage"].Enabled = manualCheck.Checked;
			WizardController.Pages["RenamePluginPage"].Enabled = manualCheck.Checked;

			return true;
		}

		public override bool OnBack ()
		{
			ReverseLocalesIndex( false );
			ReverseLocalesField( false );

			parent.Definition.Manual = manualCheck.Checked;

			return true;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources =
				new System.Resources.ResourceManager(typeof(HeaderPluginPage));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.localeCombo = new System.Windows.Forms.ComboBox();
			this.indexList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.fieldList = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.manualCheck = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.locale1Combo = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.label2,
																				 this.localeCombo,
																				 this.indexList,
																				 this.label1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(14, 7);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(572, 129);
			this.panel1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(248, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(304, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "&Locale:";
			// 
			// localeCombo
			// 
			this.localeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.localeCombo.Items.AddRange(new object[] {
															 "EN",
															 "DE",
															 "FR"});
			this.localeCombo.Location = new System.Drawing.Point(248, 16);
			this.localeCombo.Name = "localeCombo";
			this.localeCombo.Size = new System.Drawing.Size(240, 21);
			this.localeCombo.TabIndex = 3;
			this.localeCombo.SelectedIndexChanged += new System.EventHandler(this.localeCombo_SelectedIndexChanged);
			// 
			// indexList
			// 
			this.indexList.Location = new System.Drawing.Point(0, 16);
			this.indexList.Name = "indexList";
			this.indexList.Size = new System.Drawing.Size(225, 108);
			this.indexList.TabIndex = 1;
			this.indexList.SelectedIndexChanged += new System.EventHandler(this.indexList_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(225, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Indexes:";
			// 
			// fieldList
			// 
			this.fieldList.Location = new System.Drawing.Point(0, 147);
			this.fieldList.Name = "fieldList";
			this.fieldList.Size = new System.Drawing.Size(225, 121);
			this.fieldList.TabIndex = 1;
			this.fieldList.SelectionMode = SelectionMode.MultiExtended;
			this.fieldList.SelectedIndexChanged += new System.EventHandler(this.fieldList_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(0, 130);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(225, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "&Fields:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.manualCheck,
																				 this.label4,
																				 this.locale1Combo,
																				 this.fieldList,
																				 this.label3});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(14, 7);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(572, 271);
			this.panel2.TabIndex = 1;
			// 
			// manualCheck
			// 
			this.manualCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.manualCheck.Location = new System.Drawing.Point(248, 248);
			this.manualCheck.Name = "manualCheck";
			this.manualCheck.Size = new System.Drawing.Size(312, 24);
			this.manualCheck.TabIndex = 5;
			this.manualCheck.Text = "Manual field mapping";
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(248, 132);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(304, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "L&ocale:";
			// 
			// locale1Combo
			// 
			this.locale1Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.locale1Combo.Items.AddRange(new object[] {
															  "EN",
															  "DE",
															  "FR"});
			this.locale1Combo.Location = new System.Drawing.Point(248, 148);
			this.locale1Combo.Name = "locale1Combo";
			this.locale1Combo.Size = new System.Drawing.Size(240, 21);
			this.locale1Combo.TabIndex = 3;
			this.locale1Combo.SelectedIndexChanged += new System.EventHandler(this.locale1Combo_SelectedIndexChanged);
			// 
			// HeaderPluginPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.panel2});
			this.DockPadding.Bottom = 7;
			this.DockPadding.Left = 14;
			this.DockPadding.Right = 14;
			this.DockPadding.Top = 7;
			this.Name = "HeaderPluginPage";
			this.Size = new System.Drawing.Size(600, 285);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void indexList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Index theIndex = parent.DefinitionBuilder.Indexes[indexList.SelectedIndex];

			// Setting the combo raises localeCombo_SelectedIndexChanged, which writes the same
			// value back; when the locale is not in the list, FindStringExact gives -1 and that
			// handler returns without writing.
			localeCombo.SelectedIndex = localeCombo.FindStringExact(theIndex.Locale);
		}

		private void localeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( localeCombo.SelectedIndex == -1 )
			{
				return;
			}

			Index theIndex = parent.DefinitionBuilder.Indexes[indexList.SelectedIndex];
			theIndex.Locale = 
				(string)localeCombo.Items[localeCombo.SelectedIndex];
		}

		private void fieldList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With exactly one field selected the combo shows its locale; with several selected,
			// the combo's current locale is applied to all of them instead.
			if ( fieldList.SelectedIndices.Count == 1 )
			{
				DescriptiveField theField = 
					parent.DefinitionBuilder.DescriptiveFields[
					(string)fieldList.SelectedItem];

				locale1Combo.SelectedIndex = 
					locale1Combo.FindStringExact(theField.Locale);
			}
			else
			{
				SetSelectedFieldsLocale();
			}
		}

		private void locale1Combo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( locale1Combo.SelectedIndex == -1 )
			{
				return;
			}

			SetSelectedFieldsLocale();
		}

		private void SetSelectedFieldsLocale()
		{						 
			if ( locale1Combo.SelectedIndex == -1 )
			{
				return;
			}
			string selLocale = (string)locale1Combo.Items[
				locale1Combo.SelectedIndex];
			foreach ( string label in fieldList.SelectedItems )
			{
				// Fields are looked up by label, which works because the list holds the builder's
				// labels unchanged.
				DescriptiveField theField = 
					parent.DefinitionBuilder.DescriptiveFields[label];
				theField.Locale = selLocale;
			}
		}

		private void FillLanguageCombo( ComboBox localeCombo )
		{
			// Replaces any items the designer put in the combo with the language list. The
			// dictionaries are cleared too, so filling the second combo rebuilds them instead of
			// adding keys twice, which ListDictionary.Add rejects.
			localeCombo.Items.Clear();
			locales.Clear();
			revLocales.Clear();
			foreach ( Utility.DrarovexLanguage lang in 
				Utility.LanguageHelper.Languages) 
			{
				localeCombo.Items.Add(lang.DisplayName);
				string name = lang.IsoCode;
				locales.Add(lang.DisplayName, name);
				revLocales.Add(name, lang.DisplayName);
			}
			// After sorting, item 0, used as a default by OnShow and ReverseLocale, is the
			// alphabetically first display name.
			localeCombo.Sorted = true;
		}

		private void ReverseLocalesIndex( bool reverse )
		{
			foreach ( Index index in parent.DefinitionBuilder.Indexes )
			{
				string locale = index.Locale;
				ReverseLocale( reverse, ref locale, index.Label, localeCombo );
				index.Locale = locale;
			}
		}

		private void ReverseLocalesField( bool reverse )
		{
			foreach ( DescriptiveField field in 
				parent.DefinitionBuilder.DescriptiveFields )
			{
				string locale = field.Locale;
				ReverseLocale( reverse, ref locale, field.Label, locale1Combo );
				field.Locale = locale;
			}
		}

		private void ReverseLocale( bool reverse, ref string locale, string label, 
			System.Windows.Forms.ComboBox localeCombo )
		{
			// Converts one locale in place: reverse true maps an ISO code to its display name,
			// reverse false maps a display name to its ISO code; a value with no dictionary entry
			// is kept unchanged.
			if ( locale != null && locale != "" )
			{
				string mapped = reverse ? (string)revLocales[locale] : 
					(string)locales[locale];
				if ( mapped != null )
				{
					locale = mapped;
				}
			}
			else
			{
				// With no locale yet, FindString picks the first item whose text starts with the
				// label, ignoring case, else item 0. Example: an index labelled English gets the
				// first language name beginning with English.
				int pos = localeCombo.FindString(label);
				locale = (string)localeCombo.Items[(pos!=-1)?pos:0];
			}
		}
	}
}
