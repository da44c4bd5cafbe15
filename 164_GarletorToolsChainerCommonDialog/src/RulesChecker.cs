/*
 * Runs a setup wizard step that checks a rules XML file against a schema and shows one list row
 * per applicable rule group. Run drives the order: InitialiseUI resets buttons and the failure
 * flag, then CheckRules loads the file. BeforeRules fills the list and the group map, TestRules
 * evaluates each rule and collects failure messages, and CheckResults either unlocks navigation or
 * builds an HTML summary. The summary comes from a template file whose bracketed names are
 * replaced with data store values, with failing groups and their messages appended. The Details
 * button shows that summary in a help browser, and any exception in Run ends the step with an
 * error result.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using Garletor.Tools.Chainer;
using Garletor.Tools.Chainer.DataCollection;
using Garletor.Tools.Chainer.Customisation;
using Garletor.Tools.Common;

namespace Garletor.Tools.Chainer.CommonDialogs
{
 
    ///*******************************************************************************
    ///<!-- RulesChecker: UI element for Rules stage - runs through a set of rules and
    ///     displays the results. Rules can test environment settings, check the
    ///     setup options and check minimum system requirements. They are style
    ///     specific and are loaded from an XML file.
    ///******************************************************************************/
    public class RulesChecker : CollectorControl
    {
        /// <summary>
        /// Used for accessing the xml schema file.
        /// </summary>
        private const string RULES_NAMESPACE = "http://www.garletor.com/chainer/rules.xsd";
        private const string REPORT_VALIDATION_ERROR = "The rules file is invalid according to the XSD";
        /// <summary>
        /// Maps each rule group name to its list row so BeforeRule and AfterRule can change its
        /// icon and text. Only groups whose condition held are added. A repeated group name makes
        /// Dictionary.Add throw, which Run turns into an error result.
        /// </summary>
        readonly System.Collections.Generic.IDictionary<string, ListViewItem> listViewItemMap = new System.Collections.Generic.Dictionary<string,
            ListViewItem>();
        /// <summary>
        /// Maps a group name to the messages of its failing rules, in evaluation order. TestRules
        /// clears it and CreateRulesSummary reads it.
        /// </summary>
        readonly System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<string>> ruleErrorMap = new System.Collections.Generic.Dictionary<string,
            List<string>>();

        /// <summary>
        /// Stays empty until CreateRulesSummary runs after a failure; DisplayRulesSummary shows its
        /// OuterXml.
        /// </summary>
        private XmlDocument xmlRulesSummary = new XmlDocument();
        private XmlNamespaceManager nsManager;
        /// <summary>
        /// Set by LoadRulesXML, which must run before BeforeRules or TestRules query it.
        /// </summary>
        private XPathNavigator rootNode;
        private string rulesSummaryTitle;
        /// <summary>
        /// Any failing test sets this true; InitialiseUI resets it for each run.
        /// </summary>
        private bool RulesFailed;

        private IContainer components;
        private ListView listView;
        private ImageList imageList;
        private Label descriptionLabel;
        private Button buttonDetails;
        private TableLayoutPanel tableLayoutPanel1;
        private CollectorFooter footer;
        private CollectorHeader collectorHeader1;

        public RulesChecker()
        {
            InitializeComponent();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Forward finishes the step; the footer only enables Next when no rule failed.
            OnFinished(new FinishedEventArgs(WorkflowDirection.Forward));
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            OnFinished(new FinishedEventArgs(WorkflowDirection.Reverse));
        }

        /// <summary>
        /// Any exception from loading, validation, expression evaluation or a missing data store
        /// key ends the step through the catch below rather than escaping.
        /// </summary>
        public override void Run(int stepNumber, WorkflowDirection direction)
        {
            try
            {
                InitialiseUI();
                CheckRules(direction);
            }
            catch (Exception ex)
            {
                OnFinished(new FinishedEventArgs(new TaskResult(new Error(ex))));
            }
        }

        /// <summary>
        /// Initialise the elements of the user interface.
        /// </summary>
        protected virtual void InitialiseUI()
        {
            
            // The title is read here so it is ready when the summary is displayed later.
            rulesSummaryTitle = ChainerServices.DataStore["RulesSummaryTitle"].ToString();
            buttonDetails.Visible = false;
            // Both footer buttons stay disabled while rules run; CheckResults decides which to
            // re-enable.
            footer.BackEnabled = false;
            footer.NextEnabled = false;
            RulesFailed = false;
        }

        /// <summary>
        /// Initialise and run through the rules
        /// </summary>
        /// <param name="direction"></param>
        private void CheckRules(WorkflowDirection direction)
        {
            // Loading comes first because both BeforeRules and TestRules navigate rootNode. A
            // validation failure throws here, so no rows are built.
            LoadRulesXML();

            //pre-rules step
            if (!BeforeRules()) { OnFinished(new FinishedEventArgs(direction)); return; }

            // The list is hidden in the designer and shown only once at least one group applies.
            // With no applicable group, the step finishes straight away in the direction it was
            // entered, so it is passed through.
            listView.Visible = true;

            TestRules();

            // CheckResults reads RulesFailed, which TestRules has just set.
            CheckResults();
        }

        /// <summary>
        /// Load the Rules information from the XML rule file into a DOM document format in memory.
        /// </summary>
        private void LoadRulesXML()
        {
            Trace.WriteLine("In Rules.LoadRulesXML");

            //Load the XML Schema
            XmlSchemaSet schemaSet = new XmlSchemaSet();
            // Schema read problems go through the same callback, which throws, so Run ends the step
            // with an error.
            XmlSchema schema = XmlSchema.Read(Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.Tools.Chainer.CommonDialogs.Resources.rules.xsd"), ValidationCallBack);
            // The embedded schema is what the reader settings below validate the rules file
            // against.
            schemaSet.Add(schema);

            //Validate the XML File
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;
            // With Schema validation every element is checked as it is read, so the whole file is
            // validated before rootNode exists.
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(schemaSet);
            // A schema error makes the callback throw, which stops reading and ends the step once
            // through the handler in Run.
            settings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);

            //Create the XmlReader object.
            using (XmlReader reader = XmlReader.Create(ChainerServices.DataStore["RulesFile"].ToString(), settings))
            {

                //Parse the file and get the RuleTree root node.
                XPathDocument rulesDoc = new XPathDocument(reader);
                // XPathDocument holds the whole parsed tree in memory, so the navigator stays
                // usable after the reader is disposed.
                rootNode = rulesDoc.CreateNavigator();
            }

            // Built on the loaded document's name table so the "chn" prefix resolves against names
            // in that document.
            nsManager = new XmlNamespaceManager(rootNode.NameTable);
            nsManager.AddNamespace("chn", RULES_NAMESPACE);

            Trace.WriteLine("Out Rules.LoadRulesXML");
        }

        /// <summary>
        /// Pre-rules procedure (set-up).  Returns true if at least one rule group applies
        /// </summary>
        /// <returns></returns>
        public bool BeforeRules()
        {
            Trace.WriteLine("In Rules.BeforeRules");

            bool splashExists = false;

            listView.Items.Clear();
            listViewItemMap.Clear();

            //Get the XMLNodeList of rule groups.
            foreach (XPathNavigator ruleGroupExpression in rootNode.Select("/Rules/RuleGroup"))
            {

                //Record info for the rule group.
                XPathNavigator nameGroupExpression = ruleGroupExpression.SelectSingleNode("./Name");
                XPathNavigator cond1Expression = ruleGroupExpression.SelectSingleNode("./Condition", nsManager);
                XPathNavigator errorMessageExpression = ruleGroupExpression.SelectSingleNode("./ErrorMsg", nsManager);

                // The condition text is wrapped in a TokenString and evaluated as a bool
                // Expression; a group only gets a row when it evaluates true.
                if (new Expression<bool>(new TokenString(cond1Expression.Value.ToString())).Evaluate())
                {
                    //name
                    ListViewItem item = listView.Items.Add(" " + nameGroupExpression.Value.ToString());
                    item.IndentCount = 1;
                    // The key is the untrimmed group name, while the row text carries a leading
                    // space; lookups in BeforeRule and AfterRule use the same untrimmed name.
                    listViewItemMap.Add(nameGroupExpression.Value.ToString(), item);

                    // One applicable group is enough for BeforeRules to return true.
                    splashExists = true;
                }
            }
            Trace.WriteLine("Out Rules.BeforeRules");
            return splashExists;
        }

        /// <summary>
        /// Check each of the rules
        /// </summary>
        public void TestRules()
        {
            Trace.WriteLine("In Rules.TestRules");

            ruleErrorMap.Clear();

            //Get the XMLNodeList of rule groups.
            foreach (XPathNavigator ruleGroupExpression in rootNode.Select("/Rules/RuleGroup"))
            {
                //Record info for the rule group.
                XPathNavigator nameGroupExpression = ruleGroupExpression.SelectSingleNode("./Name");
                XPathNavigator cond1Expression = ruleGroupExpression.SelectSingleNode("./Condition", nsManager);

                XPathNavigator errorMessageExpression = ruleGroupExpression.SelectSingleNode("./ErrorMsg", nsManager);

                // Set the error message
                if (new Expression<bool>(new TokenString(cond1Expression.Value.ToString())).Evaluate())
                {
                    // Starts true and turns false on any failed test. The loop still evaluates
                    // every remaining rule, so every failure message for the group is collected.
                    bool ruleGroupResult = true;
                    string ruleGroupName = nameGroupExpression.Value.ToString();
                    string ruleGroupErrorMsg = errorMessageExpression.Value.ToString();
                    // BeforeRules and TestRules evaluate the same group condition, so the groups
                    // processed here match the rows created there.
                    BeforeRule(ruleGroupName);

                    //Get the XMLNodeList of rules
                    foreach (XPathNavigator ruleExpression in ruleGroupExpression.Select("./Rules/Rule"))
                    {
                        //Record info for each rule.
                        XPathNavigator nameExpression = ruleExpression.SelectSingleNode("./Name");
                        XPathNavigator condExpression = ruleExpression.SelectSingleNode("./Condition", nsManager);
                        XPathNavigator testExpression = ruleExpression.SelectSingleNode("./Test", nsManager);
                        XPathNavigator ruleErrMsgExpression = ruleExpression.SelectSingleNode("./ErrorMsg", nsManager);


                        // A rule without a Condition element always applies.
                        bool conditionTest = true;
                        if (condExpression != null)
                        {
                            conditionTest = new Expression<bool>(new TokenString(condExpression.Value.ToString())).Evaluate();
                        }

                        // Skip rules that are not applicable to this instance e.g.: style versions will have different rules, use conditions to specify when a rule will be checked.
                        // Condition tests are optional eg no condition for system requirements
                        if (conditionTest)
                        {
                            // A test that evaluates false counts as a failure. Its message is
                            // recorded under the group name and the overall flag is set.
                            if (!new Expression<bool>(new TokenString(testExpression.Value.ToString())).Evaluate())
                            {
                                ruleGroupResult = false;
                                RulesFailed = true;
                                RuleFailed(ruleGroupName, ruleErrMsgExpression.Value.ToString());
                            }
                        }
                    }
                    // Called once per applicable group after all its rules, so the row shows one
                    // combined result.
                    AfterRule(ruleGroupName, ruleGroupResult, ruleGroupErrorMsg);
                }
            }
            Trace.WriteLine("Out Rules.TestRules");
        }

        /// <summary>
        /// Determine if any rules where violated and set the user interface accordingly
        /// </summary>
        public void CheckResults()
        {
            // On failure Next stays disabled from InitialiseUI, so the user can only go back or
            // open the details.
            if (RulesFailed)
            {
                CreateRulesSummary();
                buttonDetails.Visible = true;
                footer.BackEnabled = true;
            }
            else
            {
                buttonDetails.Visible = false;
                footer.BackEnabled = true;
                footer.NextEnabled = true;
            }
        }

        /// <summary>
        /// Read the template for Rules Summary, loops through RuleGroup and Rules with errors to replaces
        /// values in the template. This is then used to create a html document that is displayed as help. 
        /// </summary>
        public void CreateRulesSummary()
        {
            // Needs ruleErrorMap filled by TestRules; it is only called from CheckResults when
            // RulesFailed is set.
            Trace.WriteLine("In Rules.CreateRulesSummary");

            StreamReader sr = new StreamReader(ChainerServices.DataStore["RulesSummaryLocation"].ToString());
            string data = sr.ReadToEnd();

            // Matches a bracketed name with no closing bracket inside. For example, in
            // "[ProductName] Setup" the match is "[ProductName]", Substring(1, Length - 2) gives
            // "ProductName", and Replace swaps every occurrence for the data store value.
            var re = new Regex(@"\[([^\]]+)\]");
            var matches = re.Matches(data);
            // Matches are taken from the original text, so a name appearing twice is looked up
            // twice. Its second Replace finds nothing left to replace.
            for (int i = 0; i < matches.Count; i++)
            {
                var nextmatch = matches[i].ToString();
                var variableName = nextmatch.Substring(1, nextmatch.Length - 2);
                data = data.Replace(nextmatch, ChainerServices.DataStore[variableName].ToString());
            }

            // The substituted template is parsed as XML, so it must be well formed with an html
            // root containing a body element.
            xmlRulesSummary.LoadXml(data);
            var body = xmlRulesSummary.SelectSingleNode("/html/body");

            // list all the rulegroups with errors and the rules in these groups that raised the errors
            foreach (var rule in ruleErrorMap)
            {
                //add rulegroup name
                var ruleName = xmlRulesSummary.CreateTextNode(rule.Key);
                // One h2 heading per failing group followed by a ul of its rule messages;
                // CreateTextNode escapes markup characters in the names and messages.
                var nameElement = xmlRulesSummary.CreateElement("h2");
                nameElement.AppendChild(ruleName);
                body.AppendChild(nameElement);

                //add rule error messages
                var errorsElement = xmlRulesSummary.CreateElement("ul");
                foreach (var errorMsg in rule.Value)
                {
                    var rule2Name = xmlRulesSummary.CreateTextNode(errorMsg);
                    var rule2Element = xmlRulesSummary.CreateElement("li");
                    rule2Element.AppendChild(rule2Name);

                    errorsElement.AppendChild(rule2Element);
                }

                body.AppendChild(errorsElement);
            }

            //expand the rulesSummary xml to replace the datastore items
            data = xmlRulesSummary.OuterXml;

            // A second pass expands bracketed names that came in through group names and rule
            // error messages from the rules file. Brackets are not escaped by XML serialisation.
            matches = re.Matches(data);
            for (int i = 0; i < matches.Count; i++)
            {
                var nextmatch = matches[i].ToString();
                var variableName = nextmatch.Substring(1, nextmatch.Length - 2);
                data = data.Replace(nextmatch, ChainerServices.DataStore[variableName].ToString());
            }

            //reload data into xmlRulesSummary
            xmlRulesSummary.LoadXml(data);

            Trace.WriteLine("Out Rules.CreateRulesSummary");
        }

        /// <summary>
        /// Display the rules summary html as help
        /// </summary>
        public void DisplayRulesSummary()
        {
            var ah = new HelpBrowser();
            bool alreadyOpen = false;
            // Only the first open HelpBrowser is closed. The loop breaks right after Close, so
            // enumeration does not continue over the changed OpenForms collection.
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is HelpBrowser)
                {
                    openForm.Close();
                    alreadyOpen = true;
                    break;
                }
            }

            // ProductName must exist in the data store or ToString on the missing entry throws
            // here.
            var helpTitle = ChainerServices.DataStore["ProductName"].ToString() + " - " + rulesSummaryTitle;

            if (!alreadyOpen)
            {
                // The summary is passed as serialized markup taken from the last
                // CreateRulesSummary call.
                ah.HtmlDocument = xmlRulesSummary.OuterXml;
                ah.Title = helpTitle;
                ah.Show();
            }
            else
            {
                // After closing an earlier browser, the instance created at the top is discarded
                // and a fresh one is shown.
                ah.Dispose();
                ah = new HelpBrowser();
                ah.Title = helpTitle;
                ah.HtmlDocument = xmlRulesSummary.OuterXml;
                ah.Show();
            }
        }

        /// <summary>
        /// Update the icon on the user interface to show a rule is being checked
        /// </summary>
        /// <param name="ruleGroupName"></param>
        public void BeforeRule(string ruleGroupName)
        {
            Trace.WriteLine("In Rules.BeforeRule");
            // A group with no row is skipped for the icon, but the control is still repainted.
            if (listViewItemMap.ContainsKey(ruleGroupName))
            {
                // The ImageKey names match the key names set on the image list in
                // InitializeComponent.
                listViewItemMap[ruleGroupName].ImageKey = "InProgress";
            }
            // Refresh repaints immediately, so the InProgress icon appears before the group's
            // tests run in this same call chain.
            Refresh();
            Trace.WriteLine("Out Rules.BeforeRule");
        }

        /// <summary>
        /// Update the icon to show the result of handling a rule
        /// </summary>
        /// <param name="ruleGroupName"></param>
        /// <param name="result"></param>
        /// <param name="ruleGroupErrorMsg"></param>
        public void AfterRule(string ruleGroupName, bool result, string ruleGroupErrorMsg)
        {
            Trace.WriteLine("In Rules.AfterRule");
            if (listViewItemMap.ContainsKey(ruleGroupName))
            {
                if (result)
                {
                    listViewItemMap[ruleGroupName].ImageKey = "Good";
                }
                else
                {
                    // A failed group's row text is replaced by the group-level error message. The
                    // leading space keeps the layout used in BeforeRules, and the rule-level
                    // messages go only to the summary.
                    listViewItemMap[ruleGroupName].Text = " " + ruleGroupErrorMsg;
                    listViewItemMap[ruleGroupName].ImageKey = "Bad";
                }
            }
            Trace.WriteLine("Out Rules.AfterRule");
        }

        /// <summary>
        /// Add the rule error message to the collection for the group
        /// </summary>
        /// <param name="ruleGroupName"></param>
        /// <param name="ruleErrorMsg"></param>
        public void RuleFailed(string ruleGroupName, string ruleErrorMsg)
        {
            Trace.WriteLine("In Rules.RuleFailed");
            // The first failure for a group creates its list; later failures append in evaluation
            // order.
            if (ruleErrorMap.ContainsKey(ruleGroupName))
            {
                ruleErrorMap[ruleGroupName].Add(ruleErrorMsg);
            }
            else
            {
                var list = new List<string> { ruleErrorMsg };
                ruleErrorMap.Add(ruleGroupName, list);
            }
            Trace.WriteLine("Out Rules.RuleFailed");
        }

        private void details_Click(object sender, System.EventArgs e)
        {
            DisplayRulesSummary();
        }

        /// <summary>
        /// The event handling method to be called when validation error ocurrs.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="invalidEvent"></param>
        private void ValidationCallBack(object obj, ValidationEventArgs invalidEvent)
        {
            // Warnings are ignored; only errors throw, which stops reading and reaches the catch
            // in Run.
            if (invalidEvent.Severity == XmlSeverityType.Error)
            {
                throw invalidEvent.Exception;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns the image list, so disposing it releases those images.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The three sample rows are removed when BeforeRules clears the list, and
        /// the image list keys supply the icon names used by BeforeRule and AfterRule.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ColumnHeader columnRules;
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Zero", 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("One", 1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Two", 2);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RulesChecker));
            this.listView = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.buttonDetails = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.footer = new CollectorFooter();
            this.collectorHeader1 = new CollectorHeader();
            columnRules = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // columnRules
            // 
            columnRules.Text = "Rules";
            columnRules.Width = 460;
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnRules});
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            listViewItem1.IndentCount = 1;
            listViewItem2.IndentCount = 1;
            listViewItem3.IndentCount = 1;
            this.listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.listView.Location = new System.Drawing.Point(3, 94);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(494, 220);
            this.listView.SmallImageList = this.imageList;
            this.listView.TabIndex = 9;
            this.listView.TabStop = false;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.Visible = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList.Images.SetKeyName(0, "InProgress");
            this.imageList.Images.SetKeyName(1, "Good");
            this.imageList.Images.SetKeyName(2, "Bad");
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descriptionLabel.Location = new System.Drawing.Point(3, 59);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(3);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(494, 29);
            this.descriptionLabel.TabIndex = 10;
            this.descriptionLabel.Text = "Rules running as part of the setup process identify problems upfront to help avoid problems during the installation. Any failures must be corrected before installation can continue.";
            // 
            // buttonDetails
            // 
            this.buttonDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDetails.Location = new System.Drawing.Point(422, 320);
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.Size = new System.Drawing.Size(75, 23);
            this.buttonDetails.TabIndex = 11;
            this.buttonDetails.Text = "&Details";
            this.buttonDetails.UseVisualStyleBackColor = true;
            this.buttonDetails.Click += new System.EventHandler(this.details_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.descriptionLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonDetails, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.listView, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.footer, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.collectorHeader1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(500, 375);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // footer
            // 
            this.footer.AutoSize = true;
            this.footer.BackEnabled = true;
            this.footer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footer.Location = new System.Drawing.Point(0, 346);
            this.footer.Margin = new System.Windows.Forms.Padding(0);
            this.footer.Name = "footer";
            this.footer.NextEnabled = true;
            this.footer.Size = new System.Drawing.Size(500, 29);
            this.footer.TabIndex = 12;
            this.footer.UseDefaultCancelHandling = true;
            this.footer.BackClick += new System.EventHandler(this.buttonBack_Click);
            this.footer.NextClick += new System.EventHandler(this.buttonNext_Click);
            // 
            // collectorHeader1
            // 
            this.collectorHeader1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.collectorHeader1.Location = new System.Drawing.Point(3, 3);
            this.collectorHeader1.Name = "collectorHeader1";
            this.collectorHeader1.Size = new System.Drawing.Size(494, 50);
            this.collectorHeader1.TabIndex = 13;
            // 
            // RulesChecker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "RulesChecker";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
