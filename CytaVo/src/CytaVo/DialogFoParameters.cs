/*
 * Edits three numbers held in the shared Settings object: a temperature reference, a minimum
 * value, and the Zoom value shown in the z box. The constructor stores the Settings object, and
 * Load copies the three fields into the text boxes as current-culture text. One KeyPress handler
 * limits typing in all three boxes. Accept parses all three and only then writes them back and
 * closes, while cancel closes with Settings untouched.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Resources;

namespace CytaVo
{
    public class DialogFoParameters : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so every instance shares it, and each constructor replaces it with the object
        /// passed in.
        /// </summary>
        public static Settings Settings = new Settings();

        private System.Windows.Forms.GroupBox groupbox_to;
        private System.Windows.Forms.GroupBox groupbox_ti;
        private System.Windows.Forms.GroupBox groupbox_zo;
        private System.Windows.Forms.Label label_to_unit;
        private System.Windows.Forms.Label label_ti_unit;
        private System.Windows.Forms.TextBox text_To;
        private System.Windows.Forms.TextBox text_Ti;
        private System.Windows.Forms.TextBox text_z;
        private System.Windows.Forms.Label label_z_unit;
        private System.Windows.Forms.Button bu_cancel;
        private System.Windows.Forms.Button bu_accept;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Settings is assigned after InitializeComponent but before Load, which runs when the form
        /// is first shown, so the boxes display the object passed here.
        /// </summary>
        public DialogFoParameters(Settings _settings)
        {
            InitializeComponent();
            Settings = _settings;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null because InitializeComponent never assigns it, so only the base
            // call releases anything here.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogFoParameters));
            this.groupbox_to = new System.Windows.Forms.GroupBox();
            this.text_To = new System.Windows.Forms.TextBox();
            this.label_to_unit = new System.Windows.Forms.Label();
            this.groupbox_ti = new System.Windows.Forms.GroupBox();
            this.text_Ti = new System.Windows.Forms.TextBox();
            this.label_ti_unit = new System.Windows.Forms.Label();
            this.groupbox_zo = new System.Windows.Forms.GroupBox();
            this.text_z = new System.Windows.Forms.TextBox();
            this.label_z_unit = new System.Windows.Forms.Label();
            this.bu_cancel = new System.Windows.Forms.Button();
            this.bu_accept = new System.Windows.Forms.Button();
            this.groupbox_to.SuspendLayout();
            this.groupbox_ti.SuspendLayout();
            this.groupbox_zo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupbox_to
            // 
            this.groupbox_to.AccessibleDescription = null;
            this.groupbox_to.AccessibleName = null;
            resources.ApplyResources(this.groupbox_to, "groupbox_to");
            this.groupbox_to.BackgroundImage = null;
            this.groupbox_to.Controls.Add(this.text_To);
            this.groupbox_to.Controls.Add(this.label_to_unit);
            this.groupbox_to.Font = null;
            this.groupbox_to.Name = "groupbox_to";
            this.groupbox_to.TabStop = false;
            // 
            // text_To
            // 
            this.text_To.AccessibleDescription = null;
            this.text_To.AccessibleName = null;
            resources.ApplyResources(this.text_To, "text_To");
            this.text_To.BackgroundImage = null;
            this.text_To.Font = null;
            this.text_To.Name = "text_To";
            this.text_To.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_To_KeyPress);
            // 
            // label_to_unit
            // 
            this.label_to_unit.AccessibleDescription = null;
            this.label_to_unit.AccessibleName = null;
            resources.ApplyResources(this.label_to_unit, "label_to_unit");
            this.label_to_unit.Font = null;
            this.label_to_unit.Name = "label_to_unit";
            // 
            // groupbox_ti
            // 
            this.groupbox_ti.AccessibleDescription = null;
            this.groupbox_ti.AccessibleName = null;
            resources.ApplyResources(this.groupbox_ti, "groupbox_ti");
            this.groupbox_ti.BackgroundImage = null;
            this.groupbox_ti.Controls.Add(this.text_Ti);
            this.groupbox_ti.Controls.Add(this.label_ti_unit);
            this.groupbox_ti.Font = null;
            this.groupbox_ti.Name = "groupbox_ti";
            this.groupbox_ti.TabStop = false;
            // 
            // text_Ti
            // 
            this.text_Ti.AccessibleDescription = null;
            this.text_Ti.AccessibleName = null;
            resources.ApplyResources(this.text_Ti, "text_Ti");
            this.text_Ti.BackgroundImage = null;
            this.text_Ti.Font = null;
            this.text_Ti.Name = "text_Ti";
            this.text_Ti.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_To_KeyPress);
            // 
            // label_ti_unit
            // 
            this.label_ti_unit.AccessibleDescription = null;
            this.label_ti_unit.AccessibleName = null;
            resources.ApplyResources(this.label_ti_unit, "label_ti_unit");
            this.label_ti_unit.Font = null;
            this.label_ti_unit.Name = "label_ti_unit";
            // 
            // groupbox_zo
            // 
            this.groupbox_zo.AccessibleDescription = null;
            this.groupbox_zo.AccessibleName = null;
            resources.ApplyResources(this.groupbox_zo, "groupbox_zo");
            this.groupbox_zo.BackgroundImage = null;
            this.groupbox_zo.Controls.Add(this.text_z);
            this.groupbox_zo.Controls.Add(this.label_z_unit);
            this.groupbox_zo.Font = null;
            this.groupbox_zo.Name = "groupbox_zo";
            this.groupbox_zo.TabStop = false;
            // 
            // text_z
            // 
            this.text_z.AccessibleDescription = null;
            this.text_z.AccessibleName = null;
            resources.ApplyResources(this.text_z, "text_z");
            this.text_z.BackgroundImage = null;
            this.text_z.Font = null;
            this.text_z.Name = "text_z";
            this.text_z.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_To_KeyPress);
            // 
            // label_z_unit
            // 
            this.label_z_unit.AccessibleDescription = null;
            this.label_z_unit.AccessibleName = null;
            resources.ApplyResources(this.label_z_unit, "label_z_unit");
            this.label_z_unit.Font = null;
            this.label_z_unit.Name = "label_z_unit";
            // 
            // bu_cancel
            // 
            this.bu_cancel.AccessibleDescription = null;
            this.bu_cancel.AccessibleName = null;
            resources.ApplyResources(this.bu_cancel, "bu_cancel");
            this.bu_cancel.BackgroundImage = null;
            this.bu_cancel.Font = null;
            this.bu_cancel.Name = "bu_cancel";
            this.bu_cancel.UseVisualStyleBackColor = true;
            this.bu_cancel.Click += new System.EventHandler(this.bu_cancel_Click);
            // 
            // bu_accept
            // 
            this.bu_accept.AccessibleDescription = null;
            this.bu_accept.AccessibleName = null;
            resources.ApplyResources(this.bu_accept, "bu_accept");
            this.bu_accept.BackgroundImage = null;
            this.bu_accept.Font = null;
            this.bu_accept.Name = "bu_accept";
            this.bu_accept.UseVisualStyleBackColor = true;
            this.bu_accept.Click += new System.EventHandler(this.bu_accept_Click);
            // 
            // DialogFoParameters
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.bu_cancel);
            this.Controls.Add(this.bu_accept);
            this.Controls.Add(this.groupbox_zo);
            this.Controls.Add(this.groupbox_ti);
            this.Controls.Add(this.groupbox_to);
            this.Font = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogFoParameters";
            this.Load += new System.EventHandler(this.DialogFoParameters_Load);
            this.groupbox_to.ResumeLayout(false);
            this.groupbox_to.PerformLayout();
            this.groupbox_ti.ResumeLayout(false);
            this.groupbox_ti.PerformLayout();
            this.groupbox_zo.ResumeLayout(false);
            this.groupbox_zo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        private void DialogFoParameters_Load(object sender, EventArgs e)
        {
            // ToString uses the current culture, matching the separator that the KeyPress filter
            // lets through and float.TryParse reads. For example, 21.5 shows as 21,5 under a
            // comma-decimal culture and parses back unchanged.
            text_To.Text = Settings.fo_temperature_reference.ToString();

            text_Ti.Text = Settings.fo_min_value.ToString();

            // The z-value box is read from and written to Settings.Zoom.
            text_z.Text = Settings.Zoom.ToString();
        }

        /// <summary>
        /// One KeyPress filter serves all three boxes. It lets through digits, the culture's
        /// decimal separator (the one Convert.ToSingle reads) and backspace (char 8) and swallows
        /// every other key. Pasted text is not filtered.
        /// </summary>
        private void text_To_KeyPress(object sender, KeyPressEventArgs e)
        {
            // No minus sign passes, so a negative value can only arrive by pasting. char.IsNumber
            // also lets through non-ASCII number characters, which float.TryParse then rejects,
            // leaving accept with no effect.
            if ((!char.IsNumber(e.KeyChar)) && (e.KeyChar.ToString() != System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closes without writing anything to Settings.
        /// </summary>
        private void bu_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bu_accept_Click(object sender, EventArgs e)
        {
            float to, ti, z;
            // Nothing is stored, and the dialog stays open, until all three boxes hold a number:
            // empty text or a lone separator is no number.
            if (float.TryParse(text_To.Text, out to) && float.TryParse(text_Ti.Text, out ti) && float.TryParse(text_z.Text, out z))
            {
                Settings.fo_temperature_reference = to;

                Settings.fo_min_value = ti;

                Settings.Zoom = z;

                Close();
            }
        }
    }
}
