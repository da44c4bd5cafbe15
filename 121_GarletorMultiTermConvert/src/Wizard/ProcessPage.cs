using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Plugins;
using System.Threading;
using System.Drawing;
using System.Globalization;

namespace Garletor.MultiTerm.Convert.Wizard
{
    /// <summary>
    /// Defines a wizard page in which all process of the wizard are called with their tasks
    /// </summary>
    [Help(HelpId.MTMultiTerm_Convert_Wizard_Monitoring_the_Conversion, "MTMultiTerm_Convert_Wizard_Monitoring_the_Conversion")]
    public class ProcessPage : WizardPage
    {		
		#region [ Variables ]	
		
		#region [ Protected ]
		
		/// <summary>
		/// Indicates if the current process has been cancelled
		/// </summary>
		protected bool _Cancelled = false;

        #endregion

        #region [ Private ]
        private System.Windows.Forms.ProgressBar progressBar1;
        protected Thread processThread;
		private System.Windows.Forms.PictureBox animationHolder;
		private System.Threading.Thread animationThread;
        private Bitmap[] frames;
		private System.Windows.Forms.Label processLabel;
        protected ConversionWizard wizard;
        protected bool runAnimation;

        #endregion
        #endregion
        #region [ Constructors ]

        /// <summary>
        /// Default constructor. Creates and instance of form, initialize components, set localized controls and
        /// initialize animations
        /// </summary>
        public ProcessPage() : base()
        {
            InitializeComponent();
            Localization.AddLocalizableForm(this);

            InitAnimationFrames();
        }

        #endregion
        #region [ Methods ]
        #region [ WizardPage implementation ]
        /// <summary>
        /// Initialize the full page, this method is invoked when a control is parent for device contexts, still
        /// the control is created. 
        /// </summary>
        public override void Init()
        {
            base.Init ();
            wizard = (ConversionWizard)this.WizardController;
        }

        /// <summary>
        /// Method executed when the page is shown
        /// </summary>
        public override void OnShow()
        {
            base.OnShow ();

            //This should only occur when the process starts
            base.WizardController.EnableButtons(WizardButtons.Cancel, false);
            // Next stays disabled until OnProgress reports 100 percent or a cancellation.
            base.WizardController.EnableButtons(WizardButtons.Next, false);

            //Reset the process
            progressBar1.Value = 0;

           
            
            //Registered event that is raised when report the progress
            wizard.ProcessHost.Progress += new ConversionProgressHandler(OnProgress);

            //Execute process thread
            processThread = new Thread(new ThreadStart(this.ProcessFunc));
            // A background thread does not keep the application alive if the window closes
            // mid-conversion.
            processThread.IsBackground = true;
            // The conversion runs under en-US culture, so its number and date formatting does not
            // follow the user's locale.
            processThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
            processThread.Start();

            //Begin animation
			animationThread = new Thread(new ThreadStart(this.AnimationFunc));
			// The flag is set before Start, otherwise the animation loop could exit at once.
			runAnimation=true;
			animationThread.Start();			
			
        }

        /// <summary>
        /// This method is executed when the page is hidden
        /// </summary>
        public override void OnHide()
        {
            base.OnHide ();
            // A new delegate with the same target and method removes the handler added in OnShow,
            // so each showing subscribes only once.
            wizard.ProcessHost.Progress -= new ConversionProgressHandler(OnProgress);

			// The animation loop ends after its current sleep and leaves the last frame drawn.
			runAnimation=false;
        }
		
		/// <summary>
		/// Dispose all controls, threads and resources of control
		/// </summary>
		/// <param name="disposing">
		/// True if resources will be disposed; false, otherwise
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// Frees the ten frame bitmaps loaded in the constructor.
			DisposeAnimationFrames();
			base.Dispose( disposing );
		}
		#endregion
			
		#region [ Components ]
		private void InitializeComponent()
		{
			this.processLabel = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.animationHolder = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// processLabel
			// 
			this.processLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.processLabel.Location = new System.Drawing.Point(16, 136);
			this.processLabel.Name = "processLabel";
			this.processLabel.Size = new System.Drawing.Size(576, 16);
			this.processLabel.TabIndex = 0;
			this.processLabel.Text = "Progress:";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(16, 152);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(576, 23);
			this.progressBar1.TabIndex = 1;
			// 
			// animationHolder
			// 
			this.animationHolder.Location = new System.Drawing.Point(152, 48);
			this.animationHolder.Name = "animationHolder";
			this.animationHolder.Size = new System.Drawing.Size(272, 56);
			this.animationHolder.TabIndex = 2;
			this.animationHolder.TabStop = false;
			// 
			// ProcessPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.animationHolder,
																		  this.progressBar1,
																		  this.processLabel});
			this.Name = "ProcessPage";
			this.Size = new System.Drawing.Size(613, 285);
			this.ResumeLayout(false);

		}
		#endregion
			
        #region [ Events ]


        /// <summary>
        /// Precess progress event handler
        /// </summary>
        public virtual void OnProgress(int percentage, ProcessStages processStage)
        {
            // This may be raised off the UI thread, so the label and bar go through SetText and
            // SetValue.
            switch(processStage)
            {
                case ProcessStages.PreProcess:
                    SetText(processLabel, Localization.GetString("stagePreProcess"));
                    break;
                case ProcessStages.Process:
                    SetText(processLabel, Localization.GetString("stageProcess"));
                    break;
                case ProcessStages.PostProcess:
                    SetText(processLabel, Localization.GetString("stagePostProcess"));
                    break;
                case ProcessStages.Analyse:
                    SetText(processLabel, Localization.GetString("stageAnalyse"));
                    break;
            }
            
            SetValue(progressBar1, percentage);

            // At 100 percent the stage text is replaced by a count. For example, EntryCount 250 in
            // the Analyse stage gives "250 " followed by the localized "entriesAnalysed" text.
            if (percentage == 100)
            {
                if (processStage == ProcessStages.Analyse)
                    SetText(processLabel, wizard.Definition.EntryCount.ToString() + " " + Localization.GetString("entriesAnalysed"));
                else
                    SetText(processLabel, wizard.Definition.EntryCount.ToString() + " " + Localization.GetString("entriesConverted"));
            }

			// After cancellation Next is enabled at any percentage. Otherwise Next and the
			// animation both depend on reaching 100.
			if ( _Cancelled )
			{
				base.WizardController.EnableButtons( WizardButtons.Next, true );
				runAnimation=false;
			}
			else
			{
				base.WizardController.EnableButtons( WizardButtons.Next, percentage == 100 );
				runAnimation = percentage != 100;				
			}
        }
        #endregion

        #region [ Logic ]

        /// <summary>
        /// Perform the conversion process
        /// </summary>
        public virtual void ProcessFunc()
        {	
           wizard.ProcessHost.Process(wizard.Definition);
        }

        /// <summary>
        /// Loop for present animations in the page while the process is doing.
        /// </summary>
        private void AnimationFunc()
        {
            // n cycles through 0..9 over the ten frames. At 200 ms per frame, one full cycle takes
            // 2 seconds.
            int n = 0;
            try
            {
                // Any exception while drawing, for example once the holder control is gone, ends
                // the animation silently.
                Graphics gr = animationHolder.CreateGraphics();

                while (runAnimation)
                {
                    gr = animationHolder.CreateGraphics();
                    // Frames have transparent areas, so the background is repainted first. Without
                    // this the frames would pile up on each other.
                    gr.FillRectangle( new SolidBrush( Color.FromKnownColor( KnownColor.Control) ), 0, 0, animationHolder.Width, animationHolder.Height );					
                    gr.DrawImage(frames[n++], 0, 0);
                    gr.Dispose();

                    if (n == 10)
                        n = 0;

                    System.Threading.Thread.Sleep(200);
                }
                // When the loop stops, the tenth frame is left showing.
                gr = animationHolder.CreateGraphics();
                gr.FillRectangle( new SolidBrush( Color.FromKnownColor( KnownColor.Control) ), 0, 0, animationHolder.Width, animationHolder.Height );					
                gr.DrawImage(frames[9], 0, 0);
                gr.Dispose();
            }
            catch (Exception)
            {}
        }


        /// <summary>
        /// Loads the images of animation from resources DLL
        /// </summary>
        private void InitAnimationFrames()
        {
            frames = new Bitmap[10];
            // Resources are named animation1 to animation10, and frame i is stored at index i-1.
            for (int i = 1; i <= 10; i++)
            {
                Bitmap bmp = General.GetBitmapFromResource("Garletor.MultiTerm.Convert.Api.Resource.animation" + i.ToString() + ".BMP");
                // The colour of the top-left pixel becomes transparent in each frame.
                bmp.MakeTransparent(bmp.GetPixel(0, 0));
                frames[i - 1] = bmp;
            }
        }

        /// <summary>
        /// Dispose all menories used by the frames/Bitmaps used for animation
        /// </summary>
        private void DisposeAnimationFrames()
        {
            foreach (Bitmap bitmap in frames)
                bitmap.Dispose();
        }
        
        private delegate void SetTextCallback(Control control, string text);
        private delegate void SetValueCallback(ProgressBar control, int value);

        /// <summary>
        /// Invoke runs synchronously on the UI thread. There the re-entered call finds
        /// InvokeRequired false and sets the text directly.
        /// </summary>
        private void SetText(Control control, string text)
        {
            if (control.InvokeRequired)
            {
                SetTextCallback settext = new SetTextCallback(SetText);
                this.Invoke(settext, new object[] { control, text });
            }
            else
                control.Text = text;
        }

        private void SetValue(ProgressBar control, int value)
        {
            if (control.InvokeRequired)
            {
                SetValueCallback settext = new SetValueCallback(SetValue);
                this.Invoke(settext, new object[] { control, value });
            }
            else
                control.Value = value;
        }
        #endregion
		#endregion
	}
}
