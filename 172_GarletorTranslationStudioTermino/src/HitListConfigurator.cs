/*
 * Settings editor for how the hit list is displayed. Checkboxes and font buttons write into a
 * shared IHitListSettings object, and each change rebuilds two preview trees. Both trees show the
 * same sample data: the serial tree puts termbases above their terms, and the parallel tree puts
 * terms at the root with the termbase label as extra text. Assigning Settings copies the values
 * into the checkboxes under the InternalChange guard, then redraws the previews. Both trees render
 * fields through AttachFields, which either writes them inline or adds them as child nodes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.TranslationStudio.Terminology.Scoring;

namespace Garletor.TranslationStudio.Terminology;

internal class HitListConfigurator : UserControl
{
	/// <summary>
	/// Set while UpdateCheckboxes copies settings into the checkboxes, so the CheckedChanged
	/// handlers skip writing back and redrawing. It is static, so every instance of this control
	/// shares it.
	/// </summary>
	private static bool InternalChange;

	private IContainer components;

	private FontDialog fontDialog;

	private Button cmdTermFont;

	private CheckBox chkExpandFields;

	private CheckBox chkShowPlusMinus;

	private ColorDialog colorDialog;

	private Button cmdFieldFont;

	private Button cmdTermbaseFont;

	private Button cmdTargetFont;

	private CheckBox chkShowTranslation;

	private CheckBox chkCompactFields;

	private CheckBox chkShowTermFields;

	private CheckBox chkShowTranslationFields;

	private CheckBox chkShowLanguage;

	private CheckBox chkShowTermbase;

	private Label label6;

	private Button _btnShowFieldSelection;

	private GroupBox _GrpIndexAndTermbase;

	private GroupBox _GrpTerms;

	private GroupBox _GrpFields;

	private Label _LblIndexAndTermbase;

	private Label _LblTerms;

	private Label _LblFields1;

	private Label _LblFields2;

	private TableLayoutPanel tableLayoutPanel1;

	private TableLayoutPanel tableLayoutPanel2;

	private MultiFontTree _TreeParallel;

	private Label _LblParallelPreview;

	private MultiFontTree _TreeSerial;

	private Label _LblSerialPreview;

	private PictureBox _PicIndexAndTermbase;

	private PictureBox _PicTerms;

	private PictureBox _PicFields;

	private TableLayoutPanel tableLayoutPanel3;

	private TableLayoutPanel tableLayoutPanel4;

	/// <summary>
	/// The object every handler changes in place. The font and checkbox handlers change its
	/// properties rather than replacing it, so a caller holding the same reference sees the edits.
	/// </summary>
	private IHitListSettings _settings = new HitListSettings();

	public IHitListSettings Settings
	{
		get
		{
			return _settings;
		}
		set
		{
			// Replacing the object triggers a checkbox sync and a preview rebuild. The checkbox
			// handlers fire during the sync, but InternalChange keeps them from writing back.
			_settings = value;
			UpdateCheckboxes();
			UpdatePreview();
			UpdatePreview();
		}
	}

	public bool IsRightToLeft
	{
		get
		{
			// Reads only the serial tree; the setter always changes it together with the parallel
			// tree.
			return _TreeSerial.RightToLeft == RightToLeft.Yes;
		}
		set
		{
			SetRightToLeft(_TreeSerial, value);
			SetRightToLeft(_TreeParallel, value);
		}
	}

	private static void SetRightToLeft(TreeView tree, bool value)
	{
		// RightToLeftLayout is set as well, so the tree mirrors its layout and not just its text
		// direction.
		tree.RightToLeft = (value ? RightToLeft.Yes : RightToLeft.No);
		tree.RightToLeftLayout = value;
	}

	public HitListConfigurator()
	{
		InitializeComponent();
	}

	private void UpdateCheckboxes()
	{
		// Assigning Checked raises CheckedChanged only when the value actually changes; the flag
		// makes those handlers leave _settings alone and skip the preview.
		InternalChange = true;
		chkExpandFields.Checked = _settings.ExpandFields;
		chkShowPlusMinus.Checked = _settings.ShowPlusMinus;
		chkShowTranslation.Checked = _settings.ShowTranslation;
		chkShowTranslationFields.Checked = _settings.ShowTranslationFields;
		chkShowTermFields.Checked = _settings.ShowTermFields;
		chkShowLanguage.Checked = _settings.ShowLanguage;
		chkShowTermbase.Checked = _settings.ShowTermbase;
		chkCompactFields.Checked = _settings.CompactFields;
		InternalChange = false;
	}

	private void _btnShowFieldSelection_Click(object sender, EventArgs e)
	{
		// The dialog receives the current settings object. On OK, the dialog's Settings replaces
		// _settings, and the checkboxes and previews are not refreshed here. On cancel, the
		// current object is kept.
		FieldSelectionDialog fieldSelectionDialog = new FieldSelectionDialog();
		fieldSelectionDialog.Settings = _settings;
		FieldSelectionDialog fieldSelectionDialog2 = fieldSelectionDialog;
		if (DialogResult.OK == fieldSelectionDialog2.ShowDialog())
		{
			_settings = fieldSelectionDialog2.Settings;
		}
	}

	/// <summary>
	/// The shared fontDialog is loaded with this font and colour pair and writes back only on OK,
	/// after which both previews are rebuilt. The other three font buttons follow the same pattern
	/// for their own pair.
	/// </summary>
	private void cmdTermFont_Click(object sender, EventArgs e)
	{
		fontDialog.ShowColor = true;
		fontDialog.Font = _settings.TermFont;
		fontDialog.Color = _settings.TermColor;
		if (DialogResult.OK == fontDialog.ShowDialog())
		{
			_settings.TermFont = fontDialog.Font;
			_settings.TermColor = fontDialog.Color;
			UpdatePreview();
		}
	}

	private void cmdTermbaseFont_Click(object sender, EventArgs e)
	{
		fontDialog.ShowColor = true;
		fontDialog.Font = _settings.TermbaseFont;
		fontDialog.Color = _settings.TermbaseColor;
		if (DialogResult.OK == fontDialog.ShowDialog())
		{
			_settings.TermbaseFont = fontDialog.Font;
			_settings.TermbaseColor = fontDialog.Color;
			UpdatePreview();
		}
	}

	private void cmdFieldFont_Click(object sender, EventArgs e)
	{
		fontDialog.ShowColor = true;
		fontDialog.Font = _settings.FieldFont;
		fontDialog.Color = _settings.FieldColor;
		if (DialogResult.OK == fontDialog.ShowDialog())
		{
			_settings.FieldFont = fontDialog.Font;
			_settings.FieldColor = fontDialog.Color;
			UpdatePreview();
		}
	}

	private void cmdTargetFont_Click(object sender, EventArgs e)
	{
		fontDialog.ShowColor = true;
		fontDialog.Font = _settings.TranslationFont;
		fontDialog.Color = _settings.TranslationColor;
		if (DialogResult.OK == fontDialog.ShowDialog())
		{
			_settings.TranslationFont = fontDialog.Font;
			_settings.TranslationColor = fontDialog.Color;
			UpdatePreview();
		}
	}

	/// <summary>
	/// Does nothing during UpdateCheckboxes. Otherwise it stores the new value and rebuilds both
	/// previews, as the other checkbox handlers do.
	/// </summary>
	private void chkExpandFields_CheckedChanged(object sender, EventArgs e)
	{
		if (!InternalChange)
		{
			_settings.ExpandFields = ((CheckBox)sender).Checked;
			UpdatePreview();
		}
	}

	private void chkShowPlusMinus_CheckedChanged(object sender, EventArgs e)
	{
		if (!InternalChange)
		{
			_settings.ShowPlusMinus = ((CheckBox)sender).Checked;
			UpdatePreview();
		}
	}

	private void chkShowTranslation_CheckedChanged(object sender, EventArgs e)
	{
		// This runs before the guard, so it also follows values pushed in by UpdateCheckboxes:
		// translation fields can be toggled only while translations are shown.
		chkShowTranslationFields.Enabled = ((CheckBox)sender).Checked;
		if (!InternalChange)
		{
			_settings.ShowTranslation = ((CheckBox)sender).Checked;
			UpdatePreview();
		}
	}

	private void chkShowTranslationFields_CheckedChanged(object sender, EventArgs e)
	{
		if (!InternalChange)
		{
			_settings.ShowTranslationFields = ((CheckBox)sender).Checked;
			UpdatePreview();
		}
	}

	private void chkShowTermFields_CheckedChanged(object sender, EventArgs e)
	{
		if (!InternalChange)
		{
			_settings.ShowTermFields = ((CheckBox)sender).Checked;
			UpdatePreview();
		}
	}

	private void chkShowLanguage_CheckedChanged(object sender, EventArgs e)
	{
		if (!InternalChange)
		{
			_settings.ShowLanguage = ((CheckBox)sender).Checked;
			UpdatePreview();
		}
	}

	private void chkShowTermbase_CheckedChanged(object sender, EventArgs e)
	{
		if (!InternalChange)
		{
			_settings.ShowTermbase = ((CheckBox)sender).Checked;
			UpdatePreview();
		}
	}

	private void chkCompactFields_CheckedChanged(object sender, EventArgs e)
	{
		// This also runs during UpdateCheckboxes. Compact fields are drawn inline, so the expand
		// option is disabled whenever compact is checked.
		chkExpandFields.Enabled = !((CheckBox)sender).Checked;
		if (!InternalChange)
		{
			_settings.CompactFields = ((CheckBox)sender).Checked;
			UpdatePreview();
		}
	}

	public void ClearPreview()
	{
		_TreeSerial.Nodes.Clear();
		_TreeParallel.Nodes.Clear();
	}

	/// <summary>
	/// Both trees are rebuilt in Normal draw mode and switched back to OwnerDrawText afterwards.
	/// </summary>
	public void UpdatePreview()
	{
		_TreeParallel.DrawMode = TreeViewDrawMode.Normal;
		_TreeSerial.DrawMode = TreeViewDrawMode.Normal;
		UpdateSerial();
		UpdateParallel();
		_TreeParallel.DrawMode = TreeViewDrawMode.OwnerDrawText;
		_TreeSerial.DrawMode = TreeViewDrawMode.OwnerDrawText;
	}

	/// <summary>
	/// Builds two termbase roots, each with two term nodes. A term's fields go under a separate
	/// Fields child only when translations are shown and CompactFields is off; otherwise they
	/// attach to the term itself. Example, with ShowTermFields, ShowTranslation and
	/// ShowTranslationFields on and CompactFields off: Term 1 gets a Fields child holding Field 1
	/// and Field 2, plus a Translation child with its own two field nodes.
	/// </summary>
	private void UpdateSerial()
	{
		_TreeSerial.Nodes.Clear();
		_TreeSerial.Font = _settings.LargestFont;
		_TreeSerial.ForeColor = _settings.TermColor;
		_TreeSerial.ShowPlusMinus = _settings.ShowPlusMinus;
		string[] array = new string[2] { "Termbase 1", "Termbase 2" };
		string[] array2 = new string[2] { "Term 1", "Term 2" };
		string[] array3 = new string[1] { "Translation" };
		foreach (string text in array)
		{
			string text2 = HitList.CreateTermbaseLabel(_settings, text, "Language (Country)", preview: true);
			TreeNode treeNode = new TreeNode(text2);
			treeNode.NodeFont = _settings.TermbaseFont;
			treeNode.ForeColor = _settings.TermbaseColor;
			TreeNode node = treeNode;
			_TreeSerial.Nodes.Add(node);
			string[] array4 = array2;
			foreach (string text3 in array4)
			{
				TreeNode treeNode2 = new TreeNode(text3);
				treeNode2.NodeFont = _settings.TermFont;
				treeNode2.ForeColor = _settings.TermColor;
				TreeNode treeNode3 = treeNode2;
				node.Nodes.Add(treeNode3);
				TreeNode treeNode4 = treeNode3;
				if (_settings.ShowTermFields)
				{
					if (_settings.ShowTranslation && !_settings.CompactFields)
					{
						TreeNode treeNode5 = new TreeNode("Fields");
						treeNode5.NodeFont = _settings.FieldFont;
						treeNode5.ForeColor = _settings.FieldColor;
						TreeNode treeNode6 = treeNode5;
						treeNode3.Nodes.Add(treeNode6);
						treeNode4 = treeNode6;
						treeNode3.Expand();
					}
					// treeNode4 is either the term or its Fields child, and the later ExpandFields
					// check expands that same node.
					AttachFields(_TreeSerial, treeNode4);
				}
				if (!_settings.ShowTranslation)
				{
					continue;
				}
				string[] array5 = array3;
				foreach (string text4 in array5)
				{
					TreeNode treeNode7 = new TreeNode(text4);
					treeNode7.NodeFont = _settings.TranslationFont;
					treeNode7.ForeColor = _settings.TranslationColor;
					TreeNode node2 = treeNode7;
					treeNode3.Nodes.Add(node2);
					if (!_settings.ShowTranslationFields)
					{
						continue;
					}
					AttachFields(_TreeSerial, node2);
					if (_settings.ExpandFields)
					{
						node2.Expand();
					}
				}
				if (_settings.ExpandFields)
				{
					treeNode4.Expand();
				}
			}
			node.Expand();
		}
		// The height is adjusted from the built nodes before every root is fully expanded.
		_TreeSerial.AdjustHeight();
		foreach (TreeNode node3 in _TreeSerial.Nodes)
		{
			node3.ExpandAll();
		}
	}

	/// <summary>
	/// Puts terms at the root, so two terms for each of two termbases gives four root nodes: Term 1
	/// for Termbase 1, Term 1 for Termbase 2, Term 2 for Termbase 1, Term 2 for Termbase 2. The
	/// termbase label is built with preview set to false and drawn as extra text on each term node
	/// instead of as a parent.
	/// </summary>
	private void UpdateParallel()
	{
		_TreeParallel.Nodes.Clear();
		_TreeParallel.Font = _settings.LargestFont;
		_TreeParallel.ForeColor = _settings.TermColor;
		_TreeParallel.ShowPlusMinus = _settings.ShowPlusMinus;
		string[] array = new string[2] { "Termbase 1", "Termbase 2" };
		string[] array2 = new string[2] { "Term 1", "Term 2" };
		string[] array3 = new string[1] { "Translation" };
		string[] array4 = array2;
		foreach (string text in array4)
		{
			string[] array5 = array;
			foreach (string text2 in array5)
			{
				TreeNode treeNode = new TreeNode(text);
				treeNode.NodeFont = _settings.TermFont;
				treeNode.ForeColor = _settings.TermColor;
				_TreeParallel.Nodes.Add(treeNode);
				string text3 = HitList.CreateTermbaseLabel(_settings, text2, "Language (Country)", preview: false);
				_TreeParallel.AddAdditionalText(treeNode, text3, _settings.TermbaseFont, _settings.TermbaseColor);
				TreeNode treeNode2 = treeNode;
				if (_settings.ShowTermFields)
				{
					if (_settings.ShowTranslation && !_settings.CompactFields)
					{
						TreeNode treeNode3 = new TreeNode("Fields");
						treeNode3.NodeFont = _settings.FieldFont;
						treeNode3.ForeColor = _settings.FieldColor;
						TreeNode treeNode4 = treeNode3;
						treeNode.Nodes.Add(treeNode4);
						treeNode2 = treeNode4;
						treeNode.Expand();
					}
					AttachFields(_TreeParallel, treeNode2);
				}
				if (!_settings.ShowTranslation)
				{
					continue;
				}
				string[] array6 = array3;
				foreach (string text4 in array6)
				{
					TreeNode treeNode5 = new TreeNode(text4);
					treeNode5.NodeFont = _settings.TranslationFont;
					treeNode5.ForeColor = _settings.TranslationColor;
					TreeNode node = treeNode5;
					treeNode.Nodes.Add(node);
					if (!_settings.ShowTranslationFields)
					{
						continue;
					}
					AttachFields(_TreeParallel, node);
					if (_settings.ExpandFields)
					{
						node.Expand();
					}
				}
				if (_settings.ExpandFields)
				{
					treeNode2.Expand();
				}
			}
		}
		_TreeParallel.AdjustHeight();
		foreach (TreeNode node2 in _TreeParallel.Nodes)
		{
			node2.ExpandAll();
		}
	}

	/// <summary>
	/// In compact mode the fields become extra text on root. The loop builds "  value 1" and then
	/// appends ", value 2", comparing against the two-space start so the comma is skipped the first
	/// time, and a two-space spacer is added before the result. Otherwise root gets two child
	/// nodes, Field 1: value 1 and Field 2: value 2, and is expanded when ExpandFields is set.
	/// </summary>
	private void AttachFields(MultiFontTree tree, TreeNode root)
	{
		if (_settings.CompactFields)
		{
			string text = "  ";
			for (int j = 1; j < 3; j++)
			{
				if ("  " != text)
				{
					text += ", ";
				}
				text = text + "value " + j;
			}
			tree.AddAdditionalText(root, "  ", _settings.FieldFont, _settings.FieldColor);
			tree.AddAdditionalText(root, text, _settings.FieldFont, _settings.FieldColor);
			return;
		}
		for (int i = 1; i < 3; i++)
		{
			string text2 = "Field " + i + ": value " + i;
			TreeNode treeNode = new TreeNode(text2);
			treeNode.NodeFont = _settings.FieldFont;
			treeNode.ForeColor = _settings.FieldColor;
			TreeNode node = treeNode;
			root.Nodes.Add(node);
		}
		if (_settings.ExpandFields)
		{
			root.Expand();
		}
	}

	protected override void Dispose(bool disposing)
	{
		// components is disposed only on explicit disposal and only when it is not null; base
		// disposal always follows.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout. Controls take their resources from the resource manager, several checkboxes
	/// start checked, and both preview trees start in OwnerDrawText mode with lines hidden and
	/// full-row selection. The outer table puts the three option groups in its first column and the
	/// previews in its second, with each preview tree below its label.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(HitListConfigurator));
		fontDialog = new System.Windows.Forms.FontDialog();
		cmdTermFont = new System.Windows.Forms.Button();
		chkExpandFields = new System.Windows.Forms.CheckBox();
		chkShowPlusMinus = new System.Windows.Forms.CheckBox();
		colorDialog = new System.Windows.Forms.ColorDialog();
		cmdTermbaseFont = new System.Windows.Forms.Button();
		cmdFieldFont = new System.Windows.Forms.Button();
		cmdTargetFont = new System.Windows.Forms.Button();
		chkShowTranslation = new System.Windows.Forms.CheckBox();
		chkCompactFields = new System.Windows.Forms.CheckBox();
		chkShowTermFields = new System.Windows.Forms.CheckBox();
		chkShowTranslationFields = new System.Windows.Forms.CheckBox();
		chkShowLanguage = new System.Windows.Forms.CheckBox();
		chkShowTermbase = new System.Windows.Forms.CheckBox();
		label6 = new System.Windows.Forms.Label();
		_btnShowFieldSelection = new System.Windows.Forms.Button();
		_GrpIndexAndTermbase = new System.Windows.Forms.GroupBox();
		tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
		_PicIndexAndTermbase = new System.Windows.Forms.PictureBox();
		_LblIndexAndTermbase = new System.Windows.Forms.Label();
		_GrpTerms = new System.Windows.Forms.GroupBox();
		_PicTerms = new System.Windows.Forms.PictureBox();
		_LblTerms = new System.Windows.Forms.Label();
		_GrpFields = new System.Windows.Forms.GroupBox();
		_PicFields = new System.Windows.Forms.PictureBox();
		_LblFields2 = new System.Windows.Forms.Label();
		_LblFields1 = new System.Windows.Forms.Label();
		tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		_TreeParallel = new Garletor.TranslationStudio.Terminology.MultiFontTree();
		_LblParallelPreview = new System.Windows.Forms.Label();
		_TreeSerial = new Garletor.TranslationStudio.Terminology.MultiFontTree();
		_LblSerialPreview = new System.Windows.Forms.Label();
		tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
		tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
		_GrpIndexAndTermbase.SuspendLayout();
		tableLayoutPanel4.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)_PicIndexAndTermbase).BeginInit();
		_GrpTerms.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)_PicTerms).BeginInit();
		_GrpFields.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)_PicFields).BeginInit();
		tableLayoutPanel1.SuspendLayout();
		tableLayoutPanel2.SuspendLayout();
		tableLayoutPanel3.SuspendLayout();
		SuspendLayout();
		componentResourceManager.ApplyResources(cmdTermFont, "cmdTermFont");
		cmdTermFont.Name = "cmdTermFont";
		cmdTermFont.UseVisualStyleBackColor = true;
		cmdTermFont.Click += new System.EventHandler(cmdTermFont_Click);
		componentResourceManager.ApplyResources(chkExpandFields, "chkExpandFields");
		chkExpandFields.Checked = true;
		chkExpandFields.CheckState = System.Windows.Forms.CheckState.Checked;
		chkExpandFields.Name = "chkExpandFields";
		chkExpandFields.UseVisualStyleBackColor = true;
		chkExpandFields.CheckedChanged += new System.EventHandler(chkExpandFields_CheckedChanged);
		componentResourceManager.ApplyResources(chkShowPlusMinus, "chkShowPlusMinus");
		chkShowPlusMinus.Name = "chkShowPlusMinus";
		chkShowPlusMinus.UseVisualStyleBackColor = true;
		chkShowPlusMinus.CheckedChanged += new System.EventHandler(chkShowPlusMinus_CheckedChanged);
		componentResourceManager.ApplyResources(cmdTermbaseFont, "cmdTermbaseFont");
		cmdTermbaseFont.Name = "cmdTermbaseFont";
		cmdTermbaseFont.UseVisualStyleBackColor = true;
		cmdTermbaseFont.Click += new System.EventHandler(cmdTermbaseFont_Click);
		componentResourceManager.ApplyResources(cmdFieldFont, "cmdFieldFont");
		cmdFieldFont.Name = "cmdFieldFont";
		cmdFieldFont.UseVisualStyleBackColor = true;
		cmdFieldFont.Click += new System.EventHandler(cmdFieldFont_Click);
		componentResourceManager.ApplyResources(cmdTargetFont, "cmdTargetFont");
		cmdTargetFont.Name = "cmdTargetFont";
		cmdTargetFont.UseVisualStyleBackColor = true;
		cmdTargetFont.Click += new System.EventHandler(cmdTargetFont_Click);
		componentResourceManager.ApplyResources(chkShowTranslation, "chkShowTranslation");
		chkShowTranslation.Checked = true;
		chkShowTranslation.CheckState = System.Windows.Forms.CheckState.Checked;
		chkShowTranslation.Name = "chkShowTranslation";
		chkShowTranslation.UseVisualStyleBackColor = true;
		chkShowTranslation.CheckedChanged += new System.EventHandler(chkShowTranslation_CheckedChanged);
		componentResourceManager.ApplyResources(chkCompactFields, "chkCompactFields");
		chkCompactFields.Checked = true;
		chkCompactFields.CheckState = System.Windows.Forms.CheckState.Checked;
		chkCompactFields.Name = "chkCompactFields";
		chkCompactFields.UseVisualStyleBackColor = true;
		chkCompactFields.CheckedChanged += new System.EventHandler(chkCompactFields_CheckedChanged);
		componentResourceManager.ApplyResources(chkShowTermFields, "chkShowTermFields");
		chkShowTermFields.Checked = true;
		chkShowTermFields.CheckState = System.Windows.Forms.CheckState.Checked;
		chkShowTermFields.Name = "chkShowTermFields";
		chkShowTermFields.UseVisualStyleBackColor = true;
		chkShowTermFields.CheckedChanged += new System.EventHandler(chkShowTermFields_CheckedChanged);
		componentResourceManager.ApplyResources(chkShowTranslationFields, "chkShowTranslationFields");
		chkShowTranslationFields.Checked = true;
		chkShowTranslationFields.CheckState = System.Windows.Forms.CheckState.Checked;
		chkShowTranslationFields.Name = "chkShowTranslationFields";
		chkShowTranslationFields.UseVisualStyleBackColor = true;
		chkShowTranslationFields.CheckedChanged += new System.EventHandler(chkShowTranslationFields_CheckedChanged);
		componentResourceManager.ApplyResources(chkShowLanguage, "chkShowLanguage");
		chkShowLanguage.Name = "chkShowLanguage";
		chkShowLanguage.UseVisualStyleBackColor = true;
		chkShowLanguage.CheckedChanged += new System.EventHandler(chkShowLanguage_CheckedChanged);
		componentResourceManager.ApplyResources(chkShowTermbase, "chkShowTermbase");
		chkShowTermbase.Checked = true;
		chkShowTermbase.CheckState = System.Windows.Forms.CheckState.Checked;
		chkShowTermbase.Name = "chkShowTermbase";
		chkShowTermbase.UseVisualStyleBackColor = true;
		chkShowTermbase.CheckedChanged += new System.EventHandler(chkShowTermbase_CheckedChanged);
		componentResourceManager.ApplyResources(label6, "label6");
		label6.ForeColor = System.Drawing.SystemColors.ControlDark;
		label6.Name = "label6";
		componentResourceManager.ApplyResources(_btnShowFieldSelection, "_btnShowFieldSelection");
		_btnShowFieldSelection.Name = "_btnShowFieldSelection";
		_btnShowFieldSelection.UseVisualStyleBackColor = true;
		_btnShowFieldSelection.Click += new System.EventHandler(_btnShowFieldSelection_Click);
		componentResourceManager.ApplyResources(_GrpIndexAndTermbase, "_GrpIndexAndTermbase");
		_GrpIndexAndTermbase.Controls.Add(tableLayoutPanel4);
		_GrpIndexAndTermbase.Controls.Add(_PicIndexAndTermbase);
		_GrpIndexAndTermbase.Controls.Add(_LblIndexAndTermbase);
		_GrpIndexAndTermbase.Controls.Add(chkShowLanguage);
		_GrpIndexAndTermbase.Controls.Add(cmdTermbaseFont);
		_GrpIndexAndTermbase.Name = "_GrpIndexAndTermbase";
		_GrpIndexAndTermbase.TabStop = false;
		componentResourceManager.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
		tableLayoutPanel4.Controls.Add(chkShowTermbase, 0, 0);
		tableLayoutPanel4.Controls.Add(label6, 1, 0);
		tableLayoutPanel4.Name = "tableLayoutPanel4";
		componentResourceManager.ApplyResources(_PicIndexAndTermbase, "_PicIndexAndTermbase");
		_PicIndexAndTermbase.Name = "_PicIndexAndTermbase";
		_PicIndexAndTermbase.TabStop = false;
		componentResourceManager.ApplyResources(_LblIndexAndTermbase, "_LblIndexAndTermbase");
		_LblIndexAndTermbase.Name = "_LblIndexAndTermbase";
		componentResourceManager.ApplyResources(_GrpTerms, "_GrpTerms");
		_GrpTerms.Controls.Add(_PicTerms);
		_GrpTerms.Controls.Add(_LblTerms);
		_GrpTerms.Controls.Add(cmdTermFont);
		_GrpTerms.Controls.Add(chkShowTranslation);
		_GrpTerms.Controls.Add(cmdTargetFont);
		_GrpTerms.Name = "_GrpTerms";
		_GrpTerms.TabStop = false;
		componentResourceManager.ApplyResources(_PicTerms, "_PicTerms");
		_PicTerms.Name = "_PicTerms";
		_PicTerms.TabStop = false;
		componentResourceManager.ApplyResources(_LblTerms, "_LblTerms");
		_LblTerms.Name = "_LblTerms";
		componentResourceManager.ApplyResources(_GrpFields, "_GrpFields");
		_GrpFields.Controls.Add(_PicFields);
		_GrpFields.Controls.Add(_LblFields2);
		_GrpFields.Controls.Add(_LblFields1);
		_GrpFields.Controls.Add(_btnShowFieldSelection);
		_GrpFields.Controls.Add(chkShowPlusMinus);
		_GrpFields.Controls.Add(chkExpandFields);
		_GrpFields.Controls.Add(chkShowTranslationFields);
		_GrpFields.Controls.Add(chkShowTermFields);
		_GrpFields.Controls.Add(chkCompactFields);
		_GrpFields.Controls.Add(cmdFieldFont);
		_GrpFields.Name = "_GrpFields";
		_GrpFields.TabStop = false;
		componentResourceManager.ApplyResources(_PicFields, "_PicFields");
		_PicFields.Name = "_PicFields";
		_PicFields.TabStop = false;
		componentResourceManager.ApplyResources(_LblFields2, "_LblFields2");
		_LblFields2.Name = "_LblFields2";
		componentResourceManager.ApplyResources(_LblFields1, "_LblFields1");
		_LblFields1.Name = "_LblFields1";
		componentResourceManager.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
		tableLayoutPanel1.Controls.Add(_TreeParallel, 0, 3);
		tableLayoutPanel1.Controls.Add(_LblParallelPreview, 0, 2);
		tableLayoutPanel1.Controls.Add(_TreeSerial, 0, 1);
		tableLayoutPanel1.Controls.Add(_LblSerialPreview, 0, 0);
		tableLayoutPanel1.Name = "tableLayoutPanel1";
		componentResourceManager.ApplyResources(_TreeParallel, "_TreeParallel");
		_TreeParallel.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
		_TreeParallel.FullRowSelect = true;
		_TreeParallel.HideSelection = false;
		_TreeParallel.Name = "_TreeParallel";
		_TreeParallel.ShowLines = false;
		componentResourceManager.ApplyResources(_LblParallelPreview, "_LblParallelPreview");
		_LblParallelPreview.Name = "_LblParallelPreview";
		componentResourceManager.ApplyResources(_TreeSerial, "_TreeSerial");
		_TreeSerial.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
		_TreeSerial.FullRowSelect = true;
		_TreeSerial.HideSelection = false;
		_TreeSerial.Name = "_TreeSerial";
		_TreeSerial.ShowLines = false;
		componentResourceManager.ApplyResources(_LblSerialPreview, "_LblSerialPreview");
		_LblSerialPreview.Name = "_LblSerialPreview";
		componentResourceManager.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
		tableLayoutPanel2.Controls.Add(_GrpIndexAndTermbase, 0, 0);
		tableLayoutPanel2.Controls.Add(_GrpTerms, 0, 1);
		tableLayoutPanel2.Controls.Add(_GrpFields, 0, 2);
		tableLayoutPanel2.Name = "tableLayoutPanel2";
		componentResourceManager.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
		tableLayoutPanel3.Controls.Add(tableLayoutPanel2, 0, 0);
		tableLayoutPanel3.Controls.Add(tableLayoutPanel1, 1, 0);
		tableLayoutPanel3.Name = "tableLayoutPanel3";
		componentResourceManager.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(tableLayoutPanel3);
		Name = "HitListConfigurator";
		_GrpIndexAndTermbase.ResumeLayout(false);
		_GrpIndexAndTermbase.PerformLayout();
		tableLayoutPanel4.ResumeLayout(false);
		tableLayoutPanel4.PerformLayout();
		((System.ComponentModel.ISupportInitialize)_PicIndexAndTermbase).EndInit();
		_GrpTerms.ResumeLayout(false);
		_GrpTerms.PerformLayout();
		((System.ComponentModel.ISupportInitialize)_PicTerms).EndInit();
		_GrpFields.ResumeLayout(false);
		_GrpFields.PerformLayout();
		((System.ComponentModel.ISupportInitialize)_PicFields).EndInit();
		tableLayoutPanel1.ResumeLayout(false);
		tableLayoutPanel1.PerformLayout();
		tableLayoutPanel2.ResumeLayout(false);
		tableLayoutPanel2.PerformLayout();
		tableLayoutPanel3.ResumeLayout(false);
		tableLayoutPanel3.PerformLayout();
		ResumeLayout(false);
	}
}
