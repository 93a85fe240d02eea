/*
 * Runs a dialog that programs a device with a start time, a sample rate and a stop given either as
 * a sample count or as a stop date. The user edits the start and stop groups. bu_validate_Click
 * checks the times and fills the read-only summary, and bu_back_Click returns to editing; the two
 * handlers switch the same controls between an edit stage and a program stage.
 * button_program_Click starts work_program, whose DoWork reads the device status through GarvaRex,
 * adjusts the battery value and writes the schedule, passing progress back to the UI thread as
 * numeric codes. The completion handler reports the outcome, and after a cancellation or failure
 * it syncs the device and returns to the edit stage.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Resources;

namespace CytaVo
{
    // ######################################     PROGRAM IC DIALOG     ######################################

    public partial class Program_Dlg : System.Windows.Forms.Form
    {
        #region  VARIABLES
        /// <summary>
        /// Created in the constructor and disposed in Dispose. The worker uses it for ReadStatus
        /// and WriteProgram, and the completion handler uses it for WriteSynch.
        /// </summary>
        public readonly CProtocolTrack GarvaRex = null;
        private Button button_exit;
        private Button button_program;

        public string path_root;
        public string path_tables;
        public string path_id;

        /// <summary>
        /// Date part of both pickers' custom format. The constructor stores it, and
        /// Program_Dlg_Load appends the 24-hour time part.
        /// </summary>
        public string dateformat;
        private DateTimePicker datetime_start;
        private Label label_starttime;
        private Label label_samplesrate;
        private TextBox text_serialnumber;
        private Label label_serialnumber;
        private DateTimePicker datetime_stop;
        private RadioButton radio_samples;
        private RadioButton radio_date;
        private TextBox text_idsingle;
        private Label label_idsingle;
        private Label text_batterypercentage;
        private Label label_battery;
        private TextBox text_samplesnumber_summary;
        private TextBox text_samplesrate_summary;
        private Label label_samplesnumber_summary;
        private Label label_samplesrate_summary;
        private Label label_stoptime_summary;
        private Label label_starttime_summary;
        private GroupBox group_summary;
        private TextBox text_idsingle_summary;
        private Label label_idsingle_summary;
        private HScrollBar scroll_samplesrate;
        private GroupBox group_start;
        private GroupBox group_stop;
        private Label text_samplesrate;
        private Label text_samplesnumber;
        private HScrollBar scroll_samplesnumber;
        private Button bu_validate;
        private Button bu_back;
        private TextBox datetime_start_summary;
        private TextBox datetime_stop_summary;
        private PictureBox picture_progress_battery;
        private PictureBox picture_progress_program;
        private System.ComponentModel.BackgroundWorker work_program;
        private TextBox text_partnumber;
        private Label label_partnumber;

        public readonly CStreamReader SR = null;
        /// <summary>
        /// UpdateBatteryFiles takes its table directory from SW.path_tables.
        /// </summary>
        public readonly CStreamWriter SW = null;

        // BATTERY
        public readonly CBattery battery_class = null;              // Battery Voltage Class

        public DetectionDlg Dlg;

        // PROGRAM INFORMATION
        public uint value_samplesrate;                     // Samples Rate configured
        /// <summary>
        /// Written by the slider handler and by both branches of validation. The worker sends it
        /// cast to ushort, and the limit of 14000 fits within 65535, so the cast keeps the value.
        /// </summary>
        public uint value_samplesnumber;                   // Number of Samples configured

        // CURRENT IC INFORMATION
        public uint adn_sw;                         // Detected Device number

        public float battery_level_program;                      // Battery Voltage Level (V)
        public uint firmware;
        public uint birthday;

        public float battery_level;                 // Battery Voltage Level (V)

        // CURRENT WORKING DEVICE INFORMATION
        public uint adn_sw_work;                    // Application number of current program
        public string string_sw_work;               // Name of current program

        // CURRENT PROGRAM INFORMATION
        public DateTime date_time_start_work;       // Date and Time of current program start

        // CURRENT DEVICE PROGRAM CHARACTERISTICS
        public uint value_samplesrate_work;                // Samples Rate configured of current program
        public uint value_samplesnumber_work;              // Number of Samples configured of current program

        // LANGUAGE VARIABLES
        public CultureInfo info;
        /// <summary>
        /// Built in Program_Dlg_Load. Every message box in this dialog takes its text from here, so
        /// no message can be shown before Load has run.
        /// </summary>
        public ResourceManager LanRes;

        // PICTURE BOX GRAPHICS
        public int width_program;
        public int height_program;
        /// <summary>
        /// Pixels per percent of the progress picture. A width of 250 gives 2.5.
        /// </summary>
        public double unit_program;               // Progress unit
        /// <summary>
        /// Created once in Load at the progress picture's size, then redrawn through graph_program
        /// on each UpdateProgressBar call.
        /// </summary>
        public Bitmap bmp_program;                    // Main Image
        public Graphics graph_program;                // Graphics Device

        /// <summary>
        /// The worker sets this before ReportProgress(1), and work_program_ProgressChanged reads it
        /// on the UI thread.
        /// </summary>
        public int progress_bar_precentatge;
        private System.ComponentModel.Container components;

        // PROGRAMMING THREAD
        public uint adn_read;               // Generic Application Number (read from memory)
        public uint battery_read;           // Battery Voltage Function Number 
        /// <summary>
        /// Decoded from status[0], then passed by ref to battery_class.program, which can change it
        /// before it is reported and encoded into WriteProgram.
        /// </summary>
        public float battery_update;        // Battery Voltage value (V)

        /// <summary>
        /// Static, so the constructor's assignment replaces the settings seen by every Program_Dlg.
        /// Load reads its programdialog_ defaults from here.
        /// </summary>
        public static Settings Settings = new Settings();
        #endregion

        /// <summary>
        /// Only the designer controls and the helper objects are set up here. The language
        /// resources, picker values and progress bitmap are left for Program_Dlg_Load.
        /// </summary>
        public Program_Dlg(Settings _settings, string dateformat)
        {
            InitializeComponent();
            Settings = _settings;
            this.dateformat = dateformat;
            GarvaRex = new CProtocolTrack();
            SR = new CStreamReader();
            SW = new CStreamWriter();
            battery_class = new CBattery();
        }

        // The 20 samples rates of scroll_samplesrate, in seconds: 1 s to 30 s, 1 min to 30 min,
        // 1 h to 12 h.
        public static readonly uint[] samples_rates = { 1, 2, 5, 10, 15, 20, 30, 60, 120, 300, 600, 900, 1200, 1800,
                                                        3600, 7200, 10800, 14400, 21600, 43200 };

        #region  Windows Form Designer generated code
        //
        // Required by the Windows Form Designer
        //
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Program_Dlg));
            this.button_exit = new System.Windows.Forms.Button();
            this.button_program = new System.Windows.Forms.Button();
            this.datetime_start = new System.Windows.Forms.DateTimePicker();
            this.text_serialnumber = new System.Windows.Forms.TextBox();
            this.label_samplesrate = new System.Windows.Forms.Label();
            this.label_serialnumber = new System.Windows.Forms.Label();
            this.label_starttime = new System.Windows.Forms.Label();
            this.datetime_stop = new System.Windows.Forms.DateTimePicker();
            this.radio_samples = new System.Windows.Forms.RadioButton();
            this.radio_date = new System.Windows.Forms.RadioButton();
            this.label_stoptime_summary = new System.Windows.Forms.Label();
            this.label_starttime_summary = new System.Windows.Forms.Label();
            this.label_samplesnumber_summary = new System.Windows.Forms.Label();
            this.label_samplesrate_summary = new System.Windows.Forms.Label();
            this.text_samplesnumber_summary = new System.Windows.Forms.TextBox();
            this.text_samplesrate_summary = new System.Windows.Forms.TextBox();
            this.text_batterypercentage = new System.Windows.Forms.Label();
            this.label_battery = new System.Windows.Forms.Label();
            this.text_idsingle = new System.Windows.Forms.TextBox();
            this.label_idsingle = new System.Windows.Forms.Label();
            this.text_partnumber = new System.Windows.Forms.TextBox();
            this.label_partnumber = new System.Windows.Forms.Label();
            this.picture_progress_battery = new System.Windows.Forms.PictureBox();
            this.group_summary = new System.Windows.Forms.GroupBox();
            this.datetime_start_summary = new System.Windows.Forms.TextBox();
            this.datetime_stop_summary = new System.Windows.Forms.TextBox();
            this.text_idsingle_summary = new System.Windows.Forms.TextBox();
            this.label_idsingle_summary = new System.Windows.Forms.Label();
            this.scroll_samplesrate = new System.Windows.Forms.HScrollBar();
            this.group_start = new System.Windows.Forms.GroupBox();
            this.text_samplesrate = new System.Windows.Forms.Label();
            this.group_stop = new System.Windows.Forms.GroupBox();
            this.text_samplesnumber = new System.Windows.Forms.Label();
            this.scroll_samplesnumber = new System.Windows.Forms.HScrollBar();
            this.bu_validate = new System.Windows.Forms.Button();
            this.bu_back = new System.Windows.Forms.Button();
            this.picture_progress_program = new System.Windows.Forms.PictureBox();
            this.work_program = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.picture_progress_battery)).BeginInit();
            this.group_summary.SuspendLayout();
            this.group_start.SuspendLayout();
            this.group_stop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture_progress_program)).BeginInit();
            this.SuspendLayout();
            // 
            // button_exit
            // 
            this.button_exit.AccessibleDescription = null;
            this.button_exit.AccessibleName = null;
            resources.ApplyResources(this.button_exit, "button_exit");
            this.button_exit.BackgroundImage = null;
            this.button_exit.Name = "button_exit";
            this.button_exit.UseVisualStyleBackColor = true;
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // button_program
            // 
            this.button_program.AccessibleDescription = null;
            this.button_program.AccessibleName = null;
            resources.ApplyResources(this.button_program, "button_program");
            this.button_program.BackgroundImage = null;
            this.button_program.Name = "button_program";
            this.button_program.UseVisualStyleBackColor = true;
            this.button_program.Click += new System.EventHandler(this.button_program_Click);
            // 
            // datetime_start
            // 
            this.datetime_start.AccessibleDescription = null;
            this.datetime_start.AccessibleName = null;
            resources.ApplyResources(this.datetime_start, "datetime_start");
            this.datetime_start.BackgroundImage = null;
            this.datetime_start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datetime_start.Name = "datetime_start";
            this.datetime_start.ShowUpDown = true;
            // 
            // text_serialnumber
            // 
            this.text_serialnumber.AccessibleDescription = null;
            this.text_serialnumber.AccessibleName = null;
            resources.ApplyResources(this.text_serialnumber, "text_serialnumber");
            this.text_serialnumber.BackgroundImage = null;
            this.text_serialnumber.Name = "text_serialnumber";
            this.text_serialnumber.ReadOnly = true;
            // 
            // label_samplesrate
            // 
            this.label_samplesrate.AccessibleDescription = null;
            this.label_samplesrate.AccessibleName = null;
            resources.ApplyResources(this.label_samplesrate, "label_samplesrate");
            this.label_samplesrate.Name = "label_samplesrate";
            // 
            // label_serialnumber
            // 
            this.label_serialnumber.AccessibleDescription = null;
            this.label_serialnumber.AccessibleName = null;
            resources.ApplyResources(this.label_serialnumber, "label_serialnumber");
            this.label_serialnumber.Name = "label_serialnumber";
            this.label_serialnumber.Tag = "";
            // 
            // label_starttime
            // 
            this.label_starttime.AccessibleDescription = null;
            this.label_starttime.AccessibleName = null;
            resources.ApplyResources(this.label_starttime, "label_starttime");
            this.label_starttime.Name = "label_starttime";
            // 
            // datetime_stop
            // 
            this.datetime_stop.AccessibleDescription = null;
            this.datetime_stop.AccessibleName = null;
            resources.ApplyResources(this.datetime_stop, "datetime_stop");
            this.datetime_stop.BackgroundImage = null;
            this.datetime_stop.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datetime_stop.Name = "datetime_stop";
            this.datetime_stop.ShowUpDown = true;
            // 
            // radio_samples
            // 
            this.radio_samples.AccessibleDescription = null;
            this.radio_samples.AccessibleName = null;
            resources.ApplyResources(this.radio_samples, "radio_samples");
            this.radio_samples.BackgroundImage = null;
            this.radio_samples.Checked = true;
            this.radio_samples.Font = null;
            this.radio_samples.Name = "radio_samples";
            this.radio_samples.TabStop = true;
            this.radio_samples.UseVisualStyleBackColor = true;
            // 
            // radio_date
            // 
            this.radio_date.AccessibleDescription = null;
            this.radio_date.AccessibleName = null;
            resources.ApplyResources(this.radio_date, "radio_date");
            this.radio_date.BackgroundImage = null;
            this.radio_date.Font = null;
            this.radio_date.Name = "radio_date";
            this.radio_date.UseVisualStyleBackColor = true;
            this.radio_date.CheckedChanged += new System.EventHandler(this.radio_date_CheckedChanged);
            // 
            // label_stoptime_summary
            // 
            this.label_stoptime_summary.AccessibleDescription = null;
            this.label_stoptime_summary.AccessibleName = null;
            resources.ApplyResources(this.label_stoptime_summary, "label_stoptime_summary");
            this.label_stoptime_summary.Name = "label_stoptime_summary";
            // 
            // label_starttime_summary
            // 
            this.label_starttime_summary.AccessibleDescription = null;
            this.label_starttime_summary.AccessibleName = null;
            resources.ApplyResources(this.label_starttime_summary, "label_starttime_summary");
            this.label_starttime_summary.Name = "label_starttime_summary";
            // 
            // label_samplesnumber_summary
            // 
            this.label_samplesnumber_summary.AccessibleDescription = null;
            this.label_samplesnumber_summary.AccessibleName = null;
            resources.ApplyResources(this.label_samplesnumber_summary, "label_samplesnumber_summary");
            this.label_samplesnumber_summary.Name = "label_samplesnumber_summary";
            // 
            // label_samplesrate_summary
            // 
            this.label_samplesrate_summary.AccessibleDescription = null;
            this.label_samplesrate_summary.AccessibleName = null;
            resources.ApplyResources(this.label_samplesrate_summary, "label_samplesrate_summary");
            this.label_samplesrate_summary.Name = "label_samplesrate_summary";
            // 
            // text_samplesnumber_summary
            // 
            this.text_samplesnumber_summary.AccessibleDescription = null;
            this.text_samplesnumber_summary.AccessibleName = null;
            resources.ApplyResources(this.text_samplesnumber_summary, "text_samplesnumber_summary");
            this.text_samplesnumber_summary.BackColor = System.Drawing.Color.Bisque;
            this.text_samplesnumber_summary.BackgroundImage = null;
            this.text_samplesnumber_summary.Name = "text_samplesnumber_summary";
            this.text_samplesnumber_summary.ReadOnly = true;
            // 
            // text_samplesrate_summary
            // 
            this.text_samplesrate_summary.AccessibleDescription = null;
            this.text_samplesrate_summary.AccessibleName = null;
            resources.ApplyResources(this.text_samplesrate_summary, "text_samplesrate_summary");
            this.text_samplesrate_summary.BackColor = System.Drawing.Color.Bisque;
            this.text_samplesrate_summary.BackgroundImage = null;
            this.text_samplesrate_summary.Name = "text_samplesrate_summary";
            this.text_samplesrate_summary.ReadOnly = true;
            // 
            // text_batterypercentage
            // 
            this.text_batterypercentage.AccessibleDescription = null;
            this.text_batterypercentage.AccessibleName = null;
            resources.ApplyResources(this.text_batterypercentage, "text_batterypercentage");
            this.text_batterypercentage.Name = "text_batterypercentage";
            // 
            // label_battery
            // 
            this.label_battery.AccessibleDescription = null;
            this.label_battery.AccessibleName = null;
            resources.ApplyResources(this.label_battery, "label_battery");
            this.label_battery.Name = "label_battery";
            // 
            // text_idsingle
            // 
            this.text_idsingle.AccessibleDescription = null;
            this.text_idsingle.AccessibleName = null;
            resources.ApplyResources(this.text_idsingle, "text_idsingle");
            this.text_idsingle.BackgroundImage = null;
            this.text_idsingle.Name = "text_idsingle";
            // 
            // label_idsingle
            // 
            this.label_idsingle.AccessibleDescription = null;
            this.label_idsingle.AccessibleName = null;
            resources.ApplyResources(this.label_idsingle, "label_idsingle");
            this.label_idsingle.Name = "label_idsingle";
            // 
            // text_partnumber
            // 
            this.text_partnumber.AccessibleDescription = null;
            this.text_partnumber.AccessibleName = null;
            resources.ApplyResources(this.text_partnumber, "text_partnumber");
            this.text_partnumber.BackgroundImage = null;
            this.text_partnumber.Name = "text_partnumber";
            this.text_partnumber.ReadOnly = true;
            // 
            // label_partnumber
            // 
            this.label_partnumber.AccessibleDescription = null;
            this.label_partnumber.AccessibleName = null;
            resources.ApplyResources(this.label_partnumber, "label_partnumber");
            this.label_partnumber.Name = "label_partnumber";
            this.label_partnumber.Tag = "";
            // 
            // picture_progress_battery
            // 
            this.picture_progress_battery.AccessibleDescription = null;
            this.picture_progress_battery.AccessibleName = null;
            resources.ApplyResources(this.picture_progress_battery, "picture_progress_battery");
            this.picture_progress_battery.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.picture_progress_battery.BackgroundImage = null;
            this.picture_progress_battery.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picture_progress_battery.Font = null;
            this.picture_progress_battery.ImageLocation = null;
            this.picture_progress_battery.Name = "picture_progress_battery";
            this.picture_progress_battery.TabStop = false;
            // 
            // group_summary
            // 
            this.group_summary.AccessibleDescription = null;
            this.group_summary.AccessibleName = null;
            resources.ApplyResources(this.group_summary, "group_summary");
            this.group_summary.BackgroundImage = null;
            this.group_summary.Controls.Add(this.datetime_start_summary);
            this.group_summary.Controls.Add(this.datetime_stop_summary);
            this.group_summary.Controls.Add(this.text_idsingle_summary);
            this.group_summary.Controls.Add(this.label_idsingle_summary);
            this.group_summary.Controls.Add(this.label_starttime_summary);
            this.group_summary.Controls.Add(this.label_samplesnumber_summary);
            this.group_summary.Controls.Add(this.label_stoptime_summary);
            this.group_summary.Controls.Add(this.label_samplesrate_summary);
            this.group_summary.Controls.Add(this.text_samplesnumber_summary);
            this.group_summary.Controls.Add(this.text_samplesrate_summary);
            this.group_summary.Name = "group_summary";
            this.group_summary.TabStop = false;
            // 
            // datetime_start_summary
            // 
            this.datetime_start_summary.AccessibleDescription = null;
            this.datetime_start_summary.AccessibleName = null;
            resources.ApplyResources(this.datetime_start_summary, "datetime_start_summary");
            this.datetime_start_summary.BackColor = System.Drawing.Color.Bisque;
            this.datetime_start_summary.BackgroundImage = null;
            this.datetime_start_summary.Name = "datetime_start_summary";
            this.datetime_start_summary.ReadOnly = true;
            // 
            // datetime_stop_summary
            // 
            this.datetime_stop_summary.AccessibleDescription = null;
            this.datetime_stop_summary.AccessibleName = null;
            resources.ApplyResources(this.datetime_stop_summary, "datetime_stop_summary");
            this.datetime_stop_summary.BackColor = System.Drawing.Color.Bisque;
            this.datetime_stop_summary.BackgroundImage = null;
            this.datetime_stop_summary.Name = "datetime_stop_summary";
            this.datetime_stop_summary.ReadOnly = true;
            // 
            // text_idsingle_summary
            // 
            this.text_idsingle_summary.AccessibleDescription = null;
            this.text_idsingle_summary.AccessibleName = null;
            resources.ApplyResources(this.text_idsingle_summary, "text_idsingle_summary");
            this.text_idsingle_summary.BackColor = System.Drawing.Color.Bisque;
            this.text_idsingle_summary.BackgroundImage = null;
            this.text_idsingle_summary.Name = "text_idsingle_summary";
            this.text_idsingle_summary.ReadOnly = true;
            // 
            // label_idsingle_summary
            // 
            this.label_idsingle_summary.AccessibleDescription = null;
            this.label_idsingle_summary.AccessibleName = null;
            resources.ApplyResources(this.label_idsingle_summary, "label_idsingle_summary");
            this.label_idsingle_summary.Name = "label_idsingle_summary";
            // 
            // scroll_samplesrate
            // 
            this.scroll_samplesrate.AccessibleDescription = null;
            this.scroll_samplesrate.AccessibleName = null;
            resources.ApplyResources(this.scroll_samplesrate, "scroll_samplesrate");
            this.scroll_samplesrate.BackgroundImage = null;
            this.scroll_samplesrate.Font = null;
            this.scroll_samplesrate.LargeChange = 2;
            this.scroll_samplesrate.Maximum = 19;
            this.scroll_samplesrate.Name = "scroll_samplesrate";
            this.scroll_samplesrate.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scroll_samplesrate_Scroll);
            // 
            // group_start
            // 
            this.group_start.AccessibleDescription = null;
            this.group_start.AccessibleName = null;
            resources.ApplyResources(this.group_start, "group_start");
            this.group_start.BackgroundImage = null;
            this.group_start.Controls.Add(this.text_samplesrate);
            this.group_start.Controls.Add(this.scroll_samplesrate);
            this.group_start.Controls.Add(this.datetime_start);
            this.group_start.Controls.Add(this.label_starttime);
            this.group_start.Controls.Add(this.label_samplesrate);
            this.group_start.Name = "group_start";
            this.group_start.TabStop = false;
            // 
            // text_samplesrate
            // 
            this.text_samplesrate.AccessibleDescription = null;
            this.text_samplesrate.AccessibleName = null;
            resources.ApplyResources(this.text_samplesrate, "text_samplesrate");
            this.text_samplesrate.BackColor = System.Drawing.Color.LightSteelBlue;
            this.text_samplesrate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.text_samplesrate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.text_samplesrate.Name = "text_samplesrate";
            // 
            // group_stop
            // 
            this.group_stop.AccessibleDescription = null;
            this.group_stop.AccessibleName = null;
            resources.ApplyResources(this.group_stop, "group_stop");
            this.group_stop.BackgroundImage = null;
            this.group_stop.Controls.Add(this.text_samplesnumber);
            this.group_stop.Controls.Add(this.scroll_samplesnumber);
            this.group_stop.Controls.Add(this.radio_samples);
            this.group_stop.Controls.Add(this.radio_date);
            this.group_stop.Controls.Add(this.datetime_stop);
            this.group_stop.Name = "group_stop";
            this.group_stop.TabStop = false;
            // 
            // text_samplesnumber
            // 
            this.text_samplesnumber.AccessibleDescription = null;
            this.text_samplesnumber.AccessibleName = null;
            resources.ApplyResources(this.text_samplesnumber, "text_samplesnumber");
            this.text_samplesnumber.BackColor = System.Drawing.Color.LightSteelBlue;
            this.text_samplesnumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.text_samplesnumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.text_samplesnumber.Name = "text_samplesnumber";
            // 
            // scroll_samplesnumber
            // 
            this.scroll_samplesnumber.AccessibleDescription = null;
            this.scroll_samplesnumber.AccessibleName = null;
            resources.ApplyResources(this.scroll_samplesnumber, "scroll_samplesnumber");
            this.scroll_samplesnumber.BackgroundImage = null;
            this.scroll_samplesnumber.Font = null;
            this.scroll_samplesnumber.LargeChange = 50;
            this.scroll_samplesnumber.Maximum = 14049;
            this.scroll_samplesnumber.Minimum = 2;
            this.scroll_samplesnumber.Name = "scroll_samplesnumber";
            this.scroll_samplesnumber.Value = 2;
            this.scroll_samplesnumber.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scroll_samplesnumber_Scroll);
            // 
            // bu_validate
            // 
            this.bu_validate.AccessibleDescription = null;
            this.bu_validate.AccessibleName = null;
            resources.ApplyResources(this.bu_validate, "bu_validate");
            this.bu_validate.BackgroundImage = null;
            this.bu_validate.Name = "bu_validate";
            this.bu_validate.UseVisualStyleBackColor = true;
            this.bu_validate.Click += new System.EventHandler(this.bu_validate_Click);
            // 
            // bu_back
            // 
            this.bu_back.AccessibleDescription = null;
            this.bu_back.AccessibleName = null;
            resources.ApplyResources(this.bu_back, "bu_back");
            this.bu_back.BackgroundImage = null;
            this.bu_back.Name = "bu_back";
            this.bu_back.UseVisualStyleBackColor = true;
            this.bu_back.Click += new System.EventHandler(this.bu_back_Click);
            // 
            // picture_progress_program
            // 
            this.picture_progress_program.AccessibleDescription = null;
            this.picture_progress_program.AccessibleName = null;
            resources.ApplyResources(this.picture_progress_program, "picture_progress_program");
            this.picture_progress_program.BackgroundImage = null;
            this.picture_progress_program.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picture_progress_program.Font = null;
            this.picture_progress_program.ImageLocation = null;
            this.picture_progress_program.Name = "picture_progress_program";
            this.picture_progress_program.TabStop = false;
            // 
            // work_program
            // 
            this.work_program.WorkerReportsProgress = true;
            this.work_program.WorkerSupportsCancellation = true;
            this.work_program.DoWork += new System.ComponentModel.DoWorkEventHandler(this.work_program_DoWork);
            this.work_program.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.work_program_RunWorkerCompleted);
            this.work_program.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.work_program_ProgressChanged);
            // 
            // $this
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BackgroundImage = null;
            this.Controls.Add(this.text_partnumber);
            this.Controls.Add(this.picture_progress_program);
            this.Controls.Add(this.label_partnumber);
            this.Controls.Add(this.bu_back);
            this.Controls.Add(this.text_serialnumber);
            this.Controls.Add(this.picture_progress_battery);
            this.Controls.Add(this.bu_validate);
            this.Controls.Add(this.group_stop);
            this.Controls.Add(this.group_start);
            this.Controls.Add(this.group_summary);
            this.Controls.Add(this.label_serialnumber);
            this.Controls.Add(this.text_batterypercentage);
            this.Controls.Add(this.text_idsingle);
            this.Controls.Add(this.label_idsingle);
            this.Controls.Add(this.label_battery);
            this.Controls.Add(this.button_exit);
            this.Controls.Add(this.button_program);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "Program_Dlg";
            this.Load += new System.EventHandler(this.Program_Dlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picture_progress_battery)).EndInit();
            this.group_summary.ResumeLayout(false);
            this.group_summary.PerformLayout();
            this.group_start.ResumeLayout(false);
            this.group_start.PerformLayout();
            this.group_stop.ResumeLayout(false);
            this.group_stop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture_progress_program)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void button_exit_Click(object sender, EventArgs e)
        {
            // While programming runs, Exit only requests cancellation. The dialog stays open until
            // the worker stops at a check_cancel point.
            if (work_program.IsBusy == true)
            {
                work_program.CancelAsync();
            }
            else
            {
                // Reached only when no run is active, so closing never leaves the worker running.
                this.Close();
            }
        }

        private void bu_validate_Click(object sender, EventArgs e)
        {
            int seconds;
            DateTime date_start, date_stop;

            // Both pickers are read once. In the sample-count mode the stop picker is later
            // overwritten with a computed value.
            date_start = datetime_start.Value;
            date_stop = datetime_stop.Value;

            DateTime date_seconds;

            date_seconds = DateTime.Now;

            // The start time must be later than the current time. An equal or earlier start is
            // rejected before any stop rule is checked.
            if (date_start.CompareTo(date_seconds) <= 0)
            {
                MessageBox.Show(LanRes.GetString("program_date_before"), "ICONLog",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                if (radio_date.Checked == true)
                {
                    // The stop-date mode turns the span into a sample count: the first sample
                    // falls at the start time, then one every value_samplesrate seconds. Start
                    // 10:00, stop 10:10, rate 60 gives 600 / 60 + 1 = 11 samples.
                    seconds = (int)((date_stop.Ticks - date_start.Ticks) / TimeSpan.TicksPerSecond);
                    value_samplesnumber = (uint)seconds / value_samplesrate + 1;

                    // The sample count was already computed above. This branch decides only
                    // whether a message is shown or the summary is filled.
                    if (seconds < 0)
                        MessageBox.Show(LanRes.GetString("program_date_before"), "ICONLog",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else
                    {
                        // The device accepts between 2 and 14000 samples. The lower bound matches
                        // scroll_samplesnumber.Minimum.
                        if (value_samplesnumber < 2)
                            MessageBox.Show(LanRes.GetString("program_start_high"), "ICONLog",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else
                        {
                            // At a rate of 1 s, a span of 4 hours gives 14400 / 1 + 1 = 14401
                            // samples and is rejected. At 2 s the same span gives 7201 samples and
                            // passes.
                            if (value_samplesnumber > 14000)
                                MessageBox.Show(LanRes.GetString("program_samples_14000"), "ICONLog",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            else
                            {
                                // The summary texts use DateTime.ToString with the current
                                // culture, not the pickers' custom dateformat.
                                text_samplesnumber_summary.Text = value_samplesnumber.ToString();

                                date_stop = datetime_stop.Value;
                                datetime_stop_summary.Text = date_stop.ToString();

                                date_start = datetime_start.Value;
                                datetime_start_summary.Text = date_start.ToString();

                                text_samplesrate_summary.Text = text_samplesrate.Text;
                                text_idsingle_summary.Text = text_idsingle.Text;

                                // Validation locks the input groups and unlocks the summary and
                                // the Program button. bu_back_Click reverses exactly this set.
                                button_program.Enabled = true;
                                group_summary.Enabled = true;
                                bu_back.Enabled = true;

                                bu_validate.Enabled = false;
                                group_start.Enabled = false;
                                group_stop.Enabled = false;
                                text_idsingle.Enabled = false;
                            }
                        }
                    }
                }
                else
                {
                    uint seconds2;

                    // The sample-count mode works the other way and derives the stop time from the
                    // count. Rate 60 with 11 samples gives 60 * 10 = 600 seconds after the start.
                    // The count is the slider's: the stop-date mode writes the same field.
                    value_samplesnumber = (uint)scroll_samplesnumber.Value;
                    // The slider's minimum of 2 keeps count - 1 at 1 or more. The largest rate
                    // times the largest count, 43200 * 13999, is about 604.8 million, which fits
                    // in uint.
                    seconds2 = (value_samplesrate) * (value_samplesnumber - 1);
                    text_samplesnumber_summary.Text = value_samplesnumber.ToString();

                    // No sample limits are checked in this branch, because the slider's range
                    // already supplies them.
                    date_stop = date_start.AddSeconds((double)seconds2);

                    // The stop time is written into the picker and then read back, so the summary
                    // shows the value the picker actually holds.
                    datetime_stop.Value = date_stop;
                    date_stop = datetime_stop.Value;
                    datetime_stop_summary.Text = date_stop.ToString();

                    date_start = datetime_start.Value;
                    datetime_start_summary.Text = date_start.ToString();

                    text_samplesrate_summary.Text = text_samplesrate.Text;
                    text_idsingle_summary.Text = text_idsingle.Text;

                    button_program.Enabled = true;
                    group_summary.Enabled = true;
                    bu_back.Enabled = true;

                    bu_validate.Enabled = false;
                    group_start.Enabled = false;
                    group_stop.Enabled = false;
                    text_idsingle.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This returns to the edit stage. It is also called after a cancelled or failed
        /// programming run, so the user can adjust and validate again.
        /// </summary>
        private void bu_back_Click(object sender, EventArgs e)
        {
            button_program.Enabled = false;
            group_summary.Enabled = false;
            bu_back.Enabled = false;

            // The Program button stays disabled from here until another validation succeeds.
            bu_validate.Enabled = true;
            group_start.Enabled = true;
            group_stop.Enabled = true;
            text_idsingle.Enabled = true;
        }

        /// <summary>
        /// This handler is wired only to radio_date. CheckedChanged still fires whenever either
        /// radio button changes, because checking one unchecks the other.
        /// </summary>
        private void radio_date_CheckedChanged(object sender, EventArgs e)
        {
            // The state of radio_samples is tested instead of sender, so the null-sender call from
            // Program_Dlg_Load sets the same enablement.
            if (radio_samples.Checked == true)
            {
                text_samplesnumber.Enabled = true;
                scroll_samplesnumber.Enabled = true;

                this.datetime_stop.Enabled = false;
            }
            else
            {
                text_samplesnumber.Enabled = false;
                scroll_samplesnumber.Enabled = false;

                this.datetime_stop.Enabled = true;
            }
        }

        private void button_program_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws if the worker is already busy, so a second click during
            // programming does nothing.
            if (work_program.IsBusy != true)
            {
                // The bar is cleared before the run, and the worker then reports 50 and 100
                // through code 1.
                UpdateProgressBar(0);

                // Start the asynchronous operation.
                work_program.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The scroll bar range of 2..14049 with LargeChange 50 lets user scrolling reach at most
        /// 14049 - 50 + 1 = 14000. That keeps the slider inside the validated sample limit.
        /// </summary>
        private void scroll_samplesnumber_Scroll(object sender, ScrollEventArgs e)
        {
            // The sample-count branch of validation reads the slider again, since the stop-date
            // branch writes this field too.
            value_samplesnumber = (uint)scroll_samplesnumber.Value;
            text_samplesnumber.Text = value_samplesnumber.ToString();
        }

        private void work_program_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // ProgressPercentage is used as a message code, not a percentage. With 1 the bar is
            // redrawn from progress_bar_precentatge, and with 2 the battery display is refreshed
            // from adn_read and battery_update. This handler runs on the UI thread, so the worker
            // stores values in these fields and only reports the code.
            switch (e.ProgressPercentage)
            {
                case 1:
                    UpdateProgressBar(progress_bar_precentatge);
                    break;
                case 2:
                    // Refreshes the serial, part and battery displays and rewrites the battery
                    // file, all on the UI thread.
                    UpdateBatteryFiles(adn_read, battery_update);
                    break;
            }
        }

        private void work_program_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Cancelled must be tested first, because reading e.Result after a cancelled run
            // throws.
            if (e.Cancelled == true)
            {                
                // After a cancelled or failed run, WriteSynch is sent to the device before the
                // dialog returns to the edit stage.
                GarvaRex.WriteSynch();

                MessageBox.Show(LanRes.GetString("ic_program_cancelled"), "ICONLog",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);

                UpdateProgressBar(0);

                // The same reset the Back button performs, so the user can change the schedule and
                // validate again.
                bu_back_Click(null, null);
            }
            else if ((bool)e.Result == false)
            {
                GarvaRex.WriteSynch();

                MessageBox.Show(LanRes.GetString("program_ic_error"), "ICONLog",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);

                UpdateProgressBar(0);

                bu_back_Click(null, null);
            }
            else
            {
                // The success path does not return to the edit stage. The Program button stays
                // enabled, and clicking it again sends the same validated schedule.
                MessageBox.Show(LanRes.GetString("program_ic_ok"), "ICONLog",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                UpdateProgressBar(0);
            }
        }

        private void Program_Dlg_Load(object sender, EventArgs e)
        {
            info = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // The base name joins the project name with the UI culture name, so en-US looks for
            // CytaVo.en-US. A missing resource set shows up only when GetString is first called.
            LanRes = new ResourceManager("CytaVo." + info.ToString(), System.Reflection.Assembly.GetAssembly(typeof(Program_Dlg)));

            datetime_start.CustomFormat = dateformat + " HH:mm:ss";
            datetime_stop.CustomFormat = dateformat + " HH:mm:ss";
            // Validation compares the start against the clock at click time, so a start left at
            // this default is rejected once the delay has passed.
            datetime_start.Value = DateTime.Now.AddSeconds(Settings.programdialog_delay_start);
            // The default stop lies programdialog_stop_time_value seconds after the default start.
            datetime_stop.Value = datetime_start.Value.AddSeconds(Settings.programdialog_stop_time_value);

            value_samplesnumber = Settings.programdialog_stop_samples;
            // Setting Value outside the bar's 2..14049 range throws, so the stored default must
            // lie in that range.
            scroll_samplesnumber.Value = (int)value_samplesnumber;
            text_samplesnumber.Text = value_samplesnumber.ToString();
            // Fills value_samplesrate and its label from the rate bar's current position, since no
            // Scroll event has fired yet.
            scroll_samplesrate_Scroll(null, null);

            radio_samples.Checked = Settings.programdialog_stop_option;
            radio_date.Checked = !Settings.programdialog_stop_option;
            // Called directly because assigning a radio button the state it already has raises no
            // CheckedChanged, which would leave the stop controls' enablement unset.
            radio_date_CheckedChanged(null, null);
            // Opens the dialog in the edit stage with the Program button disabled.
            bu_back_Click(null, null);

            width_program = picture_progress_program.Width;
            height_program = picture_progress_program.Height;
            unit_program = width_program / 100.0;
            bmp_program = new Bitmap(width_program, height_program);
            // The bitmap and its Graphics are kept in fields for the dialog's lifetime.
            // UpdateProgressBar needs them, so it can only run after this point.
            graph_program = Graphics.FromImage(bmp_program);
            UpdateProgressBar(0);
        }

        private void scroll_samplesrate_Scroll(object sender, ScrollEventArgs e)
        {
            // The bar position indexes samples_rates directly. Position 0 gives 1 s, and a value
            // of 1800 is shown as "30 min".
            value_samplesrate = samples_rates[scroll_samplesrate.Value];
            if (value_samplesrate < 60)
                text_samplesrate.Text = value_samplesrate + " s";
            else if (value_samplesrate < 3600)
                text_samplesrate.Text = value_samplesrate / 60 + " min";
            else
                text_samplesrate.Text = value_samplesrate / 3600 + " h";
        }

        /// <summary>
        /// Reads the logger's status, lowers its battery level by one programming, then sends the
        /// validated schedule. Progress goes through the codes of work_program_ProgressChanged.
        /// </summary>
        private void work_program_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Filled by ReadStatus. Only status[0] (the battery raw value) and status[1] (the
            // device number) are read afterwards.
            ushort[] status = new ushort[11];
            string id_single;
            uint start;

            // Set first so that every early return is reported as a failure, unless check_cancel
            // marks the run as cancelled.
            e.Result = false;
            if (GarvaRex.ReadStatus(status, out id_single) || check_cancel(e))
                return;
            adn_read = status[1];
            battery_update = battery_class.decode(status[0]);
            battery_class.program(ref battery_update);
            // The fields are filled before reporting, since the handler reads them on the UI
            // thread instead of receiving them with the report.
            work_program.ReportProgress(2);
            progress_bar_precentatge = 50;
            work_program.ReportProgress(1);
            if (check_cancel(e))
                return;

            // Whole seconds since 2000-01-01 00:00 of the picker's local time, with any fraction
            // truncated. A start of 2000-01-02 00:00:00 gives 86400.
            start = (uint)(datetime_start.Value - new DateTime(2000, 1, 1)).TotalSeconds;
            // The ID comes from the summary copy fixed at validation. Once this call starts,
            // cancellation is no longer checked, and a true return ends the run as a failure.
            if (GarvaRex.WriteProgram(start, (ushort)value_samplesrate, (ushort)value_samplesnumber,
                                      battery_class.EncodeBattery(battery_update), text_idsingle_summary.Text))
                return;
            // Reaching this point is the only way the run can report success.
            progress_bar_precentatge = 100;
            work_program.ReportProgress(1);
            e.Result = true;
        }

        private void UpdateProgressBar(int percentage)
        {
            // DrawBar is static on DetectionDlg and draws into this dialog's picture, bitmap and
            // graphics.
            DetectionDlg.DrawBar(picture_progress_program, bmp_program, graph_program, percentage);
        }

        /// <summary>
        /// Shows the programmed logger and its battery, and stores the level in Tables\bat_adn.data,
        /// the file CStreamReader.ReadBattery reads.
        /// </summary>
        private void UpdateBatteryFiles(uint adn, float battery)
        {
            BinaryWriter binWriter;
            Bitmap bmp_battery = new Bitmap(picture_progress_battery.Width, picture_progress_battery.Height);

            // The part number below is fixed text whatever the value of adn is.
            text_serialnumber.Text = adn.ToString();
            text_partnumber.Text = "IC-1T";
            // N2 rounds to two decimals with the current culture's separator, so 3.456 is shown as
            // "3.46 V".
            text_batterypercentage.Text = string.Format("{0:N2} V", battery);
            // The bar is full at the 3.6 V of a new battery.
            using (Graphics graph_battery = Graphics.FromImage(bmp_battery))
            {
                // 3.0 V gives 3.0 / 3.6 * 100 = 83.3, drawn as 83. 3.7 V gives 102.8, capped at
                // 100 by Math.Min.
                DetectionDlg.DrawBar(picture_progress_battery, bmp_battery, graph_battery, (int)Math.Min(100, battery / 3.6 * 100));
            }

            // CreateDirectory does nothing when the directory already exists.
            Directory.CreateDirectory(SW.path_tables);
            // FileMode.Create replaces any earlier file for the same device, so the file holds
            // only the latest level. Device 1234 is written to bat_1234.data.
            binWriter = new BinaryWriter(File.Open(SW.path_tables + "\\bat_" + adn + ".data", FileMode.Create));
            // BinaryWriter writes the float as 4 bytes, so the file is exactly 4 bytes long.
            binWriter.Write(battery);
            binWriter.Close();
        }

        /// <summary>
        /// Setting e.Cancel makes RunWorkerCompleted see Cancelled = true instead of a Result. The
        /// caller must return from DoWork as soon as this returns true.
        /// </summary>
        private bool check_cancel(System.ComponentModel.DoWorkEventArgs e)
        {
            // CancellationPending becomes true once button_exit_Click calls CancelAsync while the
            // worker is busy.
            if (work_program.CancellationPending == true)
            {
                e.Cancel = true;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The nested finally blocks make sure GarvaRex is still disposed if disposing the
        /// components or the base form throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        // GarvaRex is released only on explicit disposal, never from the
                        // finalizer path.
                        if (GarvaRex != null)
                        {
                            GarvaRex.Dispose();
                        }
                    }
                }
            }
            else
            {
                // On the finalizer path only the base form is released. The components and
                // GarvaRex are left alone.
                base.Dispose(false);
            }
        }
    }
}
