/*
 * A borderless, topmost form that shows a message and fills a picture box one percent per timer
 * tick, closing itself after 100 ticks. The constructor spreads the given time over those 100
 * ticks. Load creates the bitmap and its Graphics, sized to the picture box, and each tick passes
 * them with the current step to DetectionDlg.DrawBar.
 */
namespace CytaVo
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	
	public partial class Progress_Bar : System.Windows.Forms.Form
	{
        public double pb_unit; 
        public int pb_width, pb_height, pb_step;
        public Bitmap bmp;
        public Graphics graph;
        private System.Windows.Forms.TextBox text_message;
		private System.Windows.Forms.Timer timer_progress;
		private System.Windows.Forms.PictureBox picture_progress;
		private System.ComponentModel.IContainer components;
	
		public Progress_Bar(float time , string message)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The time is split into 100 ticks, replacing the designer's 50 ms; for example, a
            // time of 2 gives 2000 / 100 = 20 ms. The millisecond value is truncated to an int
            // before the division.
            timer_progress.Interval = (int)(1000.0 * time) / 100; 

            text_message.Text = message;
			
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The bar's bitmap and its Graphics, made at Load, go with the form.
				if (graph != null)
				{
					graph.Dispose();
					bmp.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Progress_Bar));
			this.text_message = new System.Windows.Forms.TextBox();
			this.timer_progress = new System.Windows.Forms.Timer(this.components);
			this.picture_progress = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picture_progress)).BeginInit();
			this.SuspendLayout();
			// 
			// text_message
			// 
			resources.ApplyResources(this.text_message, "text_message");
			this.text_message.BackColor = System.Drawing.SystemColors.Control;
			this.text_message.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.text_message.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.text_message.Name = "text_message";
			this.text_message.ReadOnly = true;
			this.text_message.TabStop = false;
			// 
			// timer_progress
			// 
			this.timer_progress.Interval = 50;
			this.timer_progress.Tick += new System.EventHandler(this.timer_progress_Tick);
			// 
			// picture_progress
			// 
			this.picture_progress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.picture_progress, "picture_progress");
			this.picture_progress.Name = "picture_progress";
			this.picture_progress.TabStop = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.picture_progress);
			this.Controls.Add(this.text_message);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Progress_Bar";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Progress_Bar_Load);
			((System.ComponentModel.ISupportInitialize)(this.picture_progress)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
        private void Progress_Bar_Load(object sender, System.EventArgs e)
        {
            //Load the PictureBox's image with a blank Bitmap image
            this.pb_width = this.picture_progress.Width;
            this.pb_height = this.picture_progress.Height;

            // This is the pixels per percent; for example, a width of 200 gives 2.0.
            this.pb_unit = this.pb_width / 100.0;

            this.bmp = new Bitmap(this.pb_width, this.pb_height);

            this.pb_step = 0;

            if (this.text_message.Focused == true)

                this.text_message.Focus();

            //Get a graphics object from the Bitmap image
            this.graph = Graphics.FromImage(this.bmp);

            this.graph.Clear(Color.Bisque);
        }


        /// <summary>
        /// One tick fills one more percent; at 100 the timer stops and the form closes.
        /// </summary>
        private void timer_progress_Tick(object sender, System.EventArgs e)
        {
            // The step is raised before drawing, so the first tick draws step 1 and the hundredth
            // draws 100 and then stops the timer.
            this.pb_step++;
            DetectionDlg.DrawBar(this.picture_progress, this.bmp, this.graph, this.pb_step);
            if (this.pb_step >= 100)
            {
                this.timer_progress.Stop();
                this.Close();
            }
        }

    }
	
}
