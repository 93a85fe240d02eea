/*
 * A borderless dialog that shows a message and a progress bar drawn into a bitmap, with a cancel
 * button. Load sizes the bitmap to the picture box and creates its Graphics, so SetBarPercentage
 * works only after the dialog has loaded. The cancel button sets the public flag_close and does
 * not close the form, leaving other code to read the flag. Dispose releases the bitmap and
 * Graphics before the designer components.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace CytaVo
{
    public partial class DetectionDlg : System.Windows.Forms.Form
    {
        public double pb_unit;
        public int pb_width;
        public int pb_height;
        public int pb_step;
        public Graphics graph;
        public Bitmap ProgressBitmap;
        public bool flag_close;
        public String message;

        private PictureBox picture_bar;
        public TextBox text_message;
        public Button bu_cancel;

        private System.ComponentModel.IContainer components;

        public DetectionDlg()
        {
            bool initialized = false;
            try
            {
                this.InitializeComponent();
                initialized = true;
            }
            finally
            {
                // If InitializeComponent throws, the partly built form is released and the
                // exception still propagates.
                if (!initialized)
                    base.Dispose(true);
            }
        }

        private void DisposeComponents()
        {
            // The bar's bitmap and its Graphics, made at Load, go with the dialog.
            if (this.graph != null)
            {
                this.graph.Dispose();
                this.ProgressBitmap.Dispose();
            }
            if (this.components == null)
                return;
            this.components.Dispose();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DetectionDlg));
            this.picture_bar = new PictureBox();
            this.text_message = new TextBox();
            this.bu_cancel = new Button();
            ((ISupportInitialize)this.picture_bar).BeginInit();
            this.SuspendLayout();
            this.picture_bar.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.picture_bar, "picture_bar");
            this.picture_bar.Name = "picture_bar";
            this.picture_bar.TabStop = false;
            this.text_message.AccessibleRole = AccessibleRole.None;
            this.text_message.BackColor = SystemColors.ButtonFace;
            this.text_message.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.text_message, "text_message");
            this.text_message.Name = "text_message";
            this.text_message.ReadOnly = true;
            this.text_message.TabStop = false;
            resources.ApplyResources(this.bu_cancel, "bu_cancel");
            this.bu_cancel.Name = "bu_cancel";
            this.bu_cancel.TabStop = false;
            this.bu_cancel.UseVisualStyleBackColor = true;
            this.bu_cancel.Click += new EventHandler(this.bu_cancel_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ButtonFace;
            this.ControlBox = false;
            this.Controls.Add(this.text_message);
            this.Controls.Add(this.picture_bar);
            this.Controls.Add(this.bu_cancel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DetectionDlg";
            this.Load += new EventHandler(this.DetectionDlg_Load);
            ((ISupportInitialize)this.picture_bar).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void DetectionDlg_Load(object sender, EventArgs e)
        {
            pb_width = this.picture_bar.Width;
            pb_height = this.picture_bar.Height;
            // Pixels per percent; example: a 250-pixel-wide box gives 2.5.
            pb_unit = this.pb_width / 100.0;
            ProgressBitmap = new Bitmap(this.pb_width, this.pb_height);
            this.pb_step = 0;
            this.graph = Graphics.FromImage(this.ProgressBitmap);
            this.graph.Clear(Color.Bisque);
            this.flag_close = false;
            this.SetBarPercentage(0);
            // message must be assigned before the dialog loads for it to appear.
            this.text_message.Text = this.message;
            
        }

        public void SetBarPercentage(int percentage)
        {
            DrawBar(picture_bar, ProgressBitmap, graph, percentage);
        }

        /// <summary>
        /// Fills percentage of the bitmap's width from the left and shows it in the picture box.
        /// Every progress bar of the program is drawn here.
        /// </summary>
        public static void DrawBar(PictureBox picture, Bitmap bitmap, Graphics graph, int percentage)
        {
            graph.Clear(Color.Bisque);
            // Integer arithmetic: a 250-pixel bitmap at 37 percent fills 250 * 37 / 100 = 92
            // pixels.
            graph.FillRectangle(Brushes.SteelBlue, 0, 0, bitmap.Width * percentage / 100, bitmap.Height);
            picture.Image = bitmap;
            // Refresh repaints at once, so the bar updates even while the caller's loop keeps the
            // message queue busy.
            picture.Refresh();
        }

        private void bu_cancel_Click(object sender, EventArgs e)
        {
            this.flag_close = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The try ensures base.Dispose still runs if releasing the bitmap or
                    // components throws.
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }
    }
}
