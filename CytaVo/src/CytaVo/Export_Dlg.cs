/*
 * Shows export options for logged temperature and Fo samples and writes them, with optional device
 * and session details, as separated text to a file the user picks. The constructor stores the
 * sample arrays and device strings. The Load handler fills the option lists, derives the sample
 * count and interval, and loads the culture's text resources. The export button only opens the
 * save dialog. Its FileOk handler reads every option, writes the file and closes the form. The
 * Load handler must run before FileOk, because FileOk needs LanRes and the option lists that Load
 * sets up.
 */
namespace CytaVo
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    #endregion

    public partial class Export_Dlg : Form
    {
        #region Constructors (1)
        /// <summary>
        /// Index i of time, temperature and FoValues describes the same sample; the export writes
        /// one row per temperature entry.
        /// </summary>
        public System.DateTime[] time;
        public float[] temperature;
        public float[] FoValues;
        /// <summary>
        /// These five strings are written unchanged into the second header line, in the same order
        /// as its column labels.
        /// </summary>
        public String firmware;
        public String serial_number;
        public String part_number;
        public String date_released;
        public String data_session;
        /// <summary>
        /// Held as a field, not a local, so the catch in savefile_FileOk can close a writer that
        /// was opened before a failure.
        /// </summary>
        public StreamWriter OutputWriter;
        public String default_folder;
        /// <summary>
        /// Both are set in Export_Dlg_Load; LanRes is null until the form has loaded.
        /// </summary>
        public System.Globalization.CultureInfo info;
        public ResourceManager LanRes;
        /// <summary>
        /// The sample count and interval are derived in Export_Dlg_Load and written only in the
        /// header line.
        /// </summary>
        public int samples_number;
        public int samples_rate;
        private System.Windows.Forms.GroupBox group_export_options;
        private System.Windows.Forms.Label label_extension;
        private System.Windows.Forms.Label label_separator;
        private System.Windows.Forms.ComboBox combo_extension;
        private System.Windows.Forms.ComboBox combo_separator;
        private System.Windows.Forms.Label label_dataformat;
        private System.Windows.Forms.ComboBox combo_dateformat;
        private System.Windows.Forms.GroupBox group_header;
        private System.Windows.Forms.RadioButton radio_header_no;
        private System.Windows.Forms.RadioButton radio_header_yes;
        private System.Windows.Forms.Button bu_cancel;
        private System.Windows.Forms.Button bu_export;
        private System.Windows.Forms.SaveFileDialog savefile;
        private System.Windows.Forms.Label label_decimals;
        private System.Windows.Forms.ComboBox combo_decimals;
        private System.Windows.Forms.GroupBox group_Fo;
        private System.Windows.Forms.RadioButton radio_Fo_no;
        private System.Windows.Forms.RadioButton radio_Fo_yes;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The arrays are kept as references, not copied. time and FoValues must be at least as
        /// long as temperature, because the export indexes all three with the same i.
        /// </summary>
        public Export_Dlg(System.DateTime[] time,
                          float[] temperature,
                          float[] fo,
                          string firmware,
                          string serial_number,
                          string part_number,
                          string date_released,
                          string data_session,
                          string default_folder)
        {
            // Set only after InitializeComponent returns, so the finally block can tell success
            // from failure.
            bool initialized = false;
            try
            {
                this.time = time;
                this.temperature = temperature;
                this.FoValues = fo;
                this.firmware = firmware;
                this.serial_number = serial_number;
                this.part_number = part_number;
                this.date_released = date_released;
                this.data_session = data_session;
                this.default_folder = default_folder;
                this.InitializeComponent();
                initialized = true;
            }
            finally
            {
                // If InitializeComponent throws, the partly built form is disposed before the
                // exception leaves the constructor.
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion Constructors
        #region Methods (5)
        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Private Methods (4) 

        private void bu_cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void bu_export_Click(object sender, System.EventArgs e)
        {
            String ext = "";
            String filter;
            String extension;
            // The extension list holds only ".csv" and ".xls", and index 0 is preselected in Load,
            // so ext is not null here. Choosing ".xls" gives the filter "Excel file(*.xls)|*.xls".
            ext = (string)combo_extension.SelectedItem;

            // Index 0 of the extension list is taken to be CSV, and any other index is labelled
            // Excel. The file filter is built from the selected item text, for example ".csv"
            // gives "Coma Separated Value file(*.csv)|*.csv".
            if (combo_extension.SelectedIndex == 0)
            {
                extension = "Coma Separated Value file";
            }
            else
            {
                extension = "Excel file";
            }
            
            filter = extension + "(*" + ext + ")" + "|*" + ext;
            savefile.Filter = filter;
            // The file is written in the FileOk handler, not after ShowDialog returns. Cancelling
            // the save dialog writes nothing. The handler's Close is repeated here: Mono does not
            // close this dialog while the save dialog is still open over it.
            if (savefile.ShowDialog() == DialogResult.OK)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Texts, sizes and positions come from the form's resources through ApplyResources. All
        /// four option lists are DropDownList, so only the items added in Load can be chosen, which
        /// the casts in savefile_FileOk rely on. The header and Fo "yes" buttons start checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Export_Dlg));
            this.group_export_options = new System.Windows.Forms.GroupBox();
            this.group_Fo = new System.Windows.Forms.GroupBox();
            this.radio_Fo_no = new System.Windows.Forms.RadioButton();
            this.radio_Fo_yes = new System.Windows.Forms.RadioButton();
            this.label_decimals = new System.Windows.Forms.Label();
            this.combo_decimals = new System.Windows.Forms.ComboBox();
            this.group_header = new System.Windows.Forms.GroupBox();
            this.radio_header_no = new System.Windows.Forms.RadioButton();
            this.radio_header_yes = new System.Windows.Forms.RadioButton();
            this.label_dataformat = new System.Windows.Forms.Label();
            this.combo_dateformat = new System.Windows.Forms.ComboBox();
            this.label_extension = new System.Windows.Forms.Label();
            this.label_separator = new System.Windows.Forms.Label();
            this.combo_extension = new System.Windows.Forms.ComboBox();
            this.combo_separator = new System.Windows.Forms.ComboBox();
            this.bu_cancel = new System.Windows.Forms.Button();
            this.bu_export = new System.Windows.Forms.Button();
            this.savefile = new System.Windows.Forms.SaveFileDialog();
            this.group_export_options.SuspendLayout();
            this.group_Fo.SuspendLayout();
            this.group_header.SuspendLayout();
            this.SuspendLayout();
            // 
            // group_export_options
            // 
            this.group_export_options.AccessibleDescription = null;
            this.group_export_options.AccessibleName = null;
            resources.ApplyResources(this.group_export_options, "group_export_options");
            this.group_export_options.BackgroundImage = null;
            this.group_export_options.Controls.Add(this.group_Fo);
            this.group_export_options.Controls.Add(this.label_decimals);
            this.group_export_options.Controls.Add(this.combo_decimals);
            this.group_export_options.Controls.Add(this.group_header);
            this.group_export_options.Controls.Add(this.label_dataformat);
            this.group_export_options.Controls.Add(this.combo_dateformat);
            this.group_export_options.Controls.Add(this.label_extension);
            this.group_export_options.Controls.Add(this.label_separator);
            this.group_export_options.Controls.Add(this.combo_extension);
            this.group_export_options.Controls.Add(this.combo_separator);
            this.group_export_options.Name = "group_export_options";
            this.group_export_options.TabStop = false;
            // 
            // group_Fo
            // 
            this.group_Fo.AccessibleDescription = null;
            this.group_Fo.AccessibleName = null;
            resources.ApplyResources(this.group_Fo, "group_Fo");
            this.group_Fo.BackgroundImage = null;
            this.group_Fo.Controls.Add(this.radio_Fo_no);
            this.group_Fo.Controls.Add(this.radio_Fo_yes);
            this.group_Fo.Font = null;
            this.group_Fo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.group_Fo.Name = "group_Fo";
            this.group_Fo.TabStop = false;
            // 
            // radio_Fo_no
            // 
            this.radio_Fo_no.AccessibleDescription = null;
            this.radio_Fo_no.AccessibleName = null;
            resources.ApplyResources(this.radio_Fo_no, "radio_Fo_no");
            this.radio_Fo_no.BackgroundImage = null;
            this.radio_Fo_no.Name = "radio_Fo_no";
            this.radio_Fo_no.UseVisualStyleBackColor = true;
            // 
            // radio_Fo_yes
            // 
            this.radio_Fo_yes.AccessibleDescription = null;
            this.radio_Fo_yes.AccessibleName = null;
            resources.ApplyResources(this.radio_Fo_yes, "radio_Fo_yes");
            this.radio_Fo_yes.BackgroundImage = null;
            this.radio_Fo_yes.Checked = true;
            this.radio_Fo_yes.Name = "radio_Fo_yes";
            this.radio_Fo_yes.TabStop = true;
            this.radio_Fo_yes.UseVisualStyleBackColor = true;
            // 
            // label_decimals
            // 
            this.label_decimals.AccessibleDescription = null;
            this.label_decimals.AccessibleName = null;
            resources.ApplyResources(this.label_decimals, "label_decimals");
            this.label_decimals.Font = null;
            this.label_decimals.Name = "label_decimals";
            // 
            // combo_decimals
            // 
            this.combo_decimals.AccessibleDescription = null;
            this.combo_decimals.AccessibleName = null;
            resources.ApplyResources(this.combo_decimals, "combo_decimals");
            this.combo_decimals.BackgroundImage = null;
            this.combo_decimals.CausesValidation = false;
            this.combo_decimals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_decimals.FormattingEnabled = true;
            this.combo_decimals.Name = "combo_decimals";
            this.combo_decimals.TabStop = false;
            // 
            // group_header
            // 
            this.group_header.AccessibleDescription = null;
            this.group_header.AccessibleName = null;
            resources.ApplyResources(this.group_header, "group_header");
            this.group_header.BackgroundImage = null;
            this.group_header.Controls.Add(this.radio_header_no);
            this.group_header.Controls.Add(this.radio_header_yes);
            this.group_header.Font = null;
            this.group_header.ForeColor = System.Drawing.SystemColors.ControlText;
            this.group_header.Name = "group_header";
            this.group_header.TabStop = false;
            // 
            // radio_header_no
            // 
            this.radio_header_no.AccessibleDescription = null;
            this.radio_header_no.AccessibleName = null;
            resources.ApplyResources(this.radio_header_no, "radio_header_no");
            this.radio_header_no.BackgroundImage = null;
            this.radio_header_no.Name = "radio_header_no";
            this.radio_header_no.UseVisualStyleBackColor = true;
            // 
            // radio_header_yes
            // 
            this.radio_header_yes.AccessibleDescription = null;
            this.radio_header_yes.AccessibleName = null;
            resources.ApplyResources(this.radio_header_yes, "radio_header_yes");
            this.radio_header_yes.BackgroundImage = null;
            this.radio_header_yes.Checked = true;
            this.radio_header_yes.Name = "radio_header_yes";
            this.radio_header_yes.TabStop = true;
            this.radio_header_yes.UseVisualStyleBackColor = true;
            // 
            // label_dataformat
            // 
            this.label_dataformat.AccessibleDescription = null;
            this.label_dataformat.AccessibleName = null;
            resources.ApplyResources(this.label_dataformat, "label_dataformat");
            this.label_dataformat.Font = null;
            this.label_dataformat.Name = "label_dataformat";
            // 
            // combo_dateformat
            // 
            this.combo_dateformat.AccessibleDescription = null;
            this.combo_dateformat.AccessibleName = null;
            resources.ApplyResources(this.combo_dateformat, "combo_dateformat");
            this.combo_dateformat.BackgroundImage = null;
            this.combo_dateformat.CausesValidation = false;
            this.combo_dateformat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_dateformat.FormattingEnabled = true;
            this.combo_dateformat.Name = "combo_dateformat";
            this.combo_dateformat.TabStop = false;
            // 
            // label_extension
            // 
            this.label_extension.AccessibleDescription = null;
            this.label_extension.AccessibleName = null;
            resources.ApplyResources(this.label_extension, "label_extension");
            this.label_extension.Font = null;
            this.label_extension.Name = "label_extension";
            // 
            // label_separator
            // 
            this.label_separator.AccessibleDescription = null;
            this.label_separator.AccessibleName = null;
            resources.ApplyResources(this.label_separator, "label_separator");
            this.label_separator.Font = null;
            this.label_separator.Name = "label_separator";
            // 
            // combo_extension
            // 
            this.combo_extension.AccessibleDescription = null;
            this.combo_extension.AccessibleName = null;
            resources.ApplyResources(this.combo_extension, "combo_extension");
            this.combo_extension.BackgroundImage = null;
            this.combo_extension.CausesValidation = false;
            this.combo_extension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_extension.FormattingEnabled = true;
            this.combo_extension.Name = "combo_extension";
            this.combo_extension.TabStop = false;
            // 
            // combo_separator
            // 
            this.combo_separator.AccessibleDescription = null;
            this.combo_separator.AccessibleName = null;
            resources.ApplyResources(this.combo_separator, "combo_separator");
            this.combo_separator.BackgroundImage = null;
            this.combo_separator.CausesValidation = false;
            this.combo_separator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_separator.FormattingEnabled = true;
            this.combo_separator.Name = "combo_separator";
            this.combo_separator.TabStop = false;
            // 
            // bu_cancel
            // 
            this.bu_cancel.AccessibleDescription = null;
            this.bu_cancel.AccessibleName = null;
            resources.ApplyResources(this.bu_cancel, "bu_cancel");
            this.bu_cancel.BackgroundImage = null;
            this.bu_cancel.Name = "bu_cancel";
            this.bu_cancel.UseVisualStyleBackColor = true;
            this.bu_cancel.Click += new System.EventHandler(this.bu_cancel_Click);
            // 
            // bu_export
            // 
            this.bu_export.AccessibleDescription = null;
            this.bu_export.AccessibleName = null;
            resources.ApplyResources(this.bu_export, "bu_export");
            this.bu_export.BackgroundImage = null;
            this.bu_export.Name = "bu_export";
            this.bu_export.UseVisualStyleBackColor = true;
            this.bu_export.Click += new System.EventHandler(this.bu_export_Click);
            // 
            // savefile
            // 
            resources.ApplyResources(this.savefile, "savefile");
            this.savefile.FileOk += new System.ComponentModel.CancelEventHandler(this.savefile_FileOk);
            // 
            // Export_Dlg
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BackgroundImage = null;
            this.Controls.Add(this.bu_export);
            this.Controls.Add(this.bu_cancel);
            this.Controls.Add(this.group_export_options);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Export_Dlg";
            this.Load += new System.EventHandler(this.Export_Dlg_Load);
            this.group_export_options.ResumeLayout(false);
            this.group_export_options.PerformLayout();
            this.group_Fo.ResumeLayout(false);
            this.group_Fo.PerformLayout();
            this.group_header.ResumeLayout(false);
            this.group_header.PerformLayout();
            this.ResumeLayout(false);

        }

        private void Export_Dlg_Load(object sender, System.EventArgs e)
        {
            info = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // The resource set is named from the UI culture, for example "CytaVo.en-US", and all
            // localized export labels and messages come from it.
            LanRes = new ResourceManager("CytaVo." + info.ToString(), System.Reflection.Assembly.GetAssembly(typeof(Export_Dlg)));

            combo_extension.Items.AddRange(new object[] { ".csv", ".xls" });
            // The separators are added as boxed char values, which savefile_FileOk unboxes with a
            // char cast.
            combo_separator.Items.AddRange(new object[] { ';', ',', '\t' });
            combo_dateformat.Items.AddRange(new object[] { "dd/MM/yyyy HH:mm:ss", "MM/dd/yyyy HH:mm:ss", "yyyy-MM-dd HH:mm:ss", "HH:mm:ss" });
            combo_decimals.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
            // Each list starts at index 0, so every SelectedItem read in savefile_FileOk has a
            // value.
            combo_extension.SelectedIndex = 0;
            combo_separator.SelectedIndex = 0;
            combo_dateformat.SelectedIndex = 0;
            combo_decimals.SelectedIndex = 0;

            samples_number = temperature.Length;
            // Only the first two timestamps are compared, and the fraction of a second is cut off.
            // For example, 10:00:00 and 10:00:30 give 30, and a 1.5 s gap gives 1. With fewer than
            // two samples the rate is 0.
            samples_rate = (time.Length > 1) ? (int)(time[1] - time[0]).TotalSeconds : 0;
            // "Default" means the working directory, where the dialog opens anyway.
            if (default_folder != "Default")
            {
                savefile.InitialDirectory = default_folder;
            }
        }

        /// <summary>
        /// Runs when the user confirms a file name in the save dialog, before ShowDialog returns to
        /// bu_export_Click. e.Cancel is never set, so the save dialog closes after this handler,
        /// whether the export worked or not.
        /// </summary>
        private void savefile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

            char separator;
            int i;
            bool header;
            bool include_fo;

            String ftemp;
            string str_tempera;
            string str_fo;

            string format_str;
            string decimals;
            String savepath = null;
            String dateformat = null;
            String measurements = null;


            try
            {
                savepath = savefile.FileName;
                // The separator list must hold char items. A string item makes this cast throw,
                // and the catch then shows an error and closes the dialog.
                separator = (char)combo_separator.SelectedItem;
                // Both items are plain strings from the lists filled in Load.
                dateformat = (String)combo_dateformat.SelectedItem;
                decimals = (String)combo_decimals.SelectedItem;
                measurements = data_session;
                i = 0;

                // The flags default to false and are set from the radio buttons below; the radio
                // buttons in each group are exclusive.
                header = false;
                include_fo = false;

                if (this.radio_header_yes.Checked)
                {
                    header = true;
                }
                if (this.radio_Fo_yes.Checked)
                {
                    include_fo = true;
                }

                // The date list items are used as .NET custom format strings, for example
                // "dd/MM/yyyy HH:mm" becomes "{0:dd/MM/yyyy HH:mm}".
                format_str = "{0:" + dateformat + "}";

                // An existing file is overwritten. UTF-16 with a byte-order mark is used so Excel
                // reads the localized header text.
                OutputWriter = new StreamWriter(savepath, false, System.Text.Encoding.Unicode);

                // The optional header writes two lines, a row of labels and then a row of device
                // and session values, both using the chosen separator.
                if (header == true)
                {
                    // There are seven labels for the seven values on the next line. "Firmware" is
                    // written literally, and the other labels come from LanRes.
                    OutputWriter.WriteLine("Firmware" + separator + LanRes.GetString("export_serialnumber") + separator + LanRes.GetString("export_partnumber") + separator + LanRes.GetString("export_datareleased") + separator + LanRes.GetString("export_sessionname") + separator + LanRes.GetString("export_samplesnumber") + separator + LanRes.GetString("export_samplesrate"));
                    OutputWriter.WriteLine(firmware + separator + serial_number + separator + part_number + separator + date_released + separator + data_session + separator + samples_number.ToString() + separator + samples_rate.ToString());
                }
                if (include_fo)
                {
                    // The column-title row is written whether or not the header lines are, and it
                    // gets a fourth "Fo" title only when Fo is exported.
                    OutputWriter.WriteLine(LanRes.GetString("export_index") + separator + LanRes.GetString("export_date") + separator + LanRes.GetString("export_temperature") + separator + "Fo");
                }
                else
                {
                    OutputWriter.WriteLine(LanRes.GetString("export_index") + separator + LanRes.GetString("export_date") + separator + LanRes.GetString("export_temperature"));
                }

                // The decimals item is appended to an "F" format, for example "2" gives "{0:F2}".
                // F writes no group separator, which could clash with a comma separator.
                ftemp = "{0:F" + decimals + "}";
                for (i = 0; i < temperature.Length; i++)
                {
                    // string.Format without a provider uses the current culture, so the decimal
                    // mark follows it. For example, 21.5 with decimals "2" gives "21.50", or
                    // "21,50" under a comma-decimal culture.
                    str_tempera = string.Format(ftemp, temperature[i]);
                    // Fo is formatted even when it is not exported, so FoValues must not be null
                    // and must be as long as temperature.
                    str_fo = string.Format(ftemp, FoValues[i]);
                    // With separator ';', date format "HH:mm:ss" and two decimals, the first row
                    // reads like "0;10:00:00;21.50;3.20". The '/' in the date formats is replaced
                    // by the current culture's date separator.
                    if (include_fo)
                    {
                        // The row index starts at 0, and each row holds the index, the date, the
                        // temperature and, if chosen, Fo.
                        OutputWriter.WriteLine(i.ToString() + separator + string.Format(format_str, time[i]) + separator + str_tempera + separator + str_fo);
                    }
                    else
                    {
                        OutputWriter.WriteLine(i.ToString() + separator + string.Format(format_str, time[i]) + separator + str_tempera);
                    }
                }
                // Closing flushes the buffered rows, so the file is complete before the success
                // message is shown.
                OutputWriter.Close();
                MessageBox.Show(LanRes.GetString("export_finished_ok"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception e2)
            {
                // The message combines the localized prefix with the exception text, for example
                // for a locked file or a failed cast.
                MessageBox.Show(LanRes.GetString("exception_message") + "\n" + e2.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On any failure the dialog still closes, and the writer if it was opened: its file
                // is released even when the write that failed fails again as it closes.
                try
                {
                    if (OutputWriter != null) OutputWriter.Close();
                }
                catch (IOException)
                {
                }
                this.Close();
            }
        }

        #endregion Methods
        #region Properties (1)

        /// <summary>
        /// Static, so all Export_Dlg instances share this one Settings object. It is created when
        /// the class is first used.
        /// </summary>
        public static Settings Settings = new Settings();

        #endregion Properties
    }
}
