/*
 * A fixed-size dialog lets the user choose one of three languages and saves the matching code to
 * culture\culture.data under the current directory. On load it fills the combo box, selects the
 * first entry and creates the culture folder. On accept it maps the selected index through
 * list_languages, overwrites the file with that code and closes the form. Write errors are shown
 * in a message box.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Installer_Dialog{
	public class Form1 : Form {

    /// <summary>
    /// Order must match the items added in Form1_Load, since the selected combo index picks the
    /// code.
    /// </summary>
    public static string[] list_languages = new string[] {
               "en",  "es", "ca"
            };

		private System.Windows.Forms.Button bu_accept;
		private System.Windows.Forms.Label label_choose;
		private System.Windows.Forms.ComboBox combo_language;
		private System.ComponentModel.Container components;

		public Form1()
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not on the finalizer
			// path.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Control texts, sizes and positions come from the form's resources through
		/// ApplyResources, so the layout follows the resource set for the current UI culture.
		/// </summary>
		private void InitializeComponent() {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
    bu_accept = new System.Windows.Forms.Button();
    label_choose = new System.Windows.Forms.Label();
    combo_language = new System.Windows.Forms.ComboBox();
    this.SuspendLayout();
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
    // label_choose
    // 
    this.label_choose.AccessibleDescription = null;
    this.label_choose.AccessibleName = null;
    resources.ApplyResources(this.label_choose, "label_choose");
    this.label_choose.Font = null;
    this.label_choose.Name = "label_choose";
    // 
    // combo_language
    // 
    this.combo_language.AccessibleDescription = null;
    this.combo_language.AccessibleName = null;
    resources.ApplyResources(this.combo_language, "combo_language");
    this.combo_language.BackgroundImage = null;
    this.combo_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.combo_language.Font = null;
    this.combo_language.FormattingEnabled = true;
    this.combo_language.Name = "combo_language";
    // 
    // Form1
    // 
    this.AccessibleDescription = null;
    this.AccessibleName = null;
    resources.ApplyResources(this, "$this");
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.BackgroundImage = null;
    this.Controls.Add(this.combo_language);
    this.Controls.Add(this.label_choose);
    this.Controls.Add(this.bu_accept);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "Form1";
    this.Load += new System.EventHandler(this.Form1_Load);
    this.ResumeLayout(false);
    this.PerformLayout();
		}

		void Form1_Load(object sender, System.EventArgs e) {
      combo_language.Items.Add("English");
                    combo_language.Items.Add("Español");
                    combo_language.Items.Add("Català");
                   
				    // With a DropDownList and a first item selected, SelectedIndex stays 0 to 2,
				    // never -1.
				    combo_language.SelectedItem = combo_language.Items[0];

			// The folder must exist before accept opens the data file; CreateDirectory does
			// nothing if it exists.
			Directory.CreateDirectory(Environment.CurrentDirectory + "\\culture");
			}

		void bu_accept_Click(object sender, System.EventArgs e) {

			string path = null;
		     string value = null;

                    BinaryWriter lang_instal = null;

                    path = Environment.CurrentDirectory;
          // Selecting "Español", index 1, gives "es".
          value = list_languages[combo_language.SelectedIndex];

                
                    try
                    {
                        // FileMode.Create replaces any existing file, so only the latest choice is
                        // kept.
                        lang_instal = new System.IO.BinaryWriter(System.IO.File.Open(path+"\\culture"+"\\"+"culture"+".data",FileMode.Create, FileAccess.ReadWrite));
                        // Writes a length-prefixed string; the reader must use
                        // BinaryReader.ReadString.
                        lang_instal.Write(value);
                        lang_instal.Close();

                    }
                    catch (Exception e_name)
                    {
                        // After the message the method still reaches Close.
                        MessageBox.Show(e_name.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

			// Closes even when the write failed.
			Close();
		}
		
		

	}
}
