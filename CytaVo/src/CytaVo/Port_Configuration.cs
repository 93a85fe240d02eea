/*
 * A serial-port settings dialog: it lists the machine's port names, applies a device's line
 * settings to a SerialPort, and can search for the device on a background worker. Load must run
 * first, because it creates the string resources the message boxes use and hands the dialog's
 * SerialPort to GarvaRex_port, so the search and the OK button act on one port object. Autodetect
 * runs SearchPort on the worker; progress 0 opens a modal DetectionDlg, later reports update it,
 * and completion closes it and selects the found port. The device choice is kept in the static
 * Settings object, so it carries over between dialog instances.
 */
namespace CytaVo
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO.Ports;
    using System.Reflection;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    #endregion

    public partial class Port_Configuration : Form
    {
        #region Fields (14)

        public DetectionDlg Dlg;
        /// <summary>
        /// One search helper per form; it gets its port in Load and is disposed with the form.
        /// </summary>
        public readonly CProtocolTrack GarvaRex_port = new CProtocolTrack();
        public System.Globalization.CultureInfo info;
        public ResourceManager LanRes;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Label label_portname;
        private System.Windows.Forms.ComboBox combo_portname;
        private System.Windows.Forms.ComboBox combo_device;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.Button bu_autodetect;
        public System.ComponentModel.BackgroundWorker backwork_autodetect;
        private System.Windows.Forms.Label label_device;
        private IContainer components;

        #endregion Fields

        public Port_Configuration()
        {

        }

        /// <summary>
        /// The dialog edits the given port in place instead of the one InitializeComponent makes.
        /// </summary>
        public Port_Configuration(SerialPort port)
        {
            InitializeComponent();
            // A port left open by an earlier transfer could not be renamed here.
            port.Close();
            serialPort = port;
        }

        #region Methods (9)

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            // The try/finally chain makes sure the base form and GarvaRex_port are still disposed
            // if disposing an earlier component throws.
            if (disposing)
            {
                try
                {
                    if (components != null) components.Dispose();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        // GarvaRex_port is created by this form in its field initializer, so it
                        // is disposed here, after the base form.
                        GarvaRex_port.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        // Other Methods (8) 

        private void bu_autodetect_Click(object sender, System.EventArgs e)
        {
            // Line settings are applied before the busy check, so a click during a running search
            // still changes the port but starts nothing new.
            LoadPortSettings(this.combo_device.SelectedIndex);
            Settings.Device_number = this.combo_device.SelectedIndex;
            if (!(backwork_autodetect.IsBusy))
            {
                // A fresh dialog is made for each run, because the previous one was disposed after
                // its modal loop ended.
                Dlg = new DetectionDlg();
                backwork_autodetect.RunWorkerAsync();
            }
        }

        public void backwork_autodetect_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int percentage = e.ProgressPercentage;
            // Progress 0 opens the modal dialog. ShowDialog blocks this handler until the dialog
            // closes, while later progress events are still handled through its message loop.
            // It is disposed once closed, here: Mono's modal loop never ends for a dialog
            // disposed inside it.
            if (percentage == 0)
            {
                Dlg.ShowDialog();
                Dlg.Dispose();
                return;
            }
            // Once the dialog raises flag_close, every later report asks for cancellation instead
            // of updating. This is only a request: e.Cancelled is true only if the search notices
            // it.
            if (Dlg.flag_close)
            {
                backwork_autodetect.CancelAsync();
                return;
            }
            // The cast requires the worker's user state to be a string or null.
            Dlg.text_message.Text = "Searching in port: " + (String)e.UserState;
            Dlg.SetBarPercentage(percentage);
            Dlg.Refresh();
            return;
        }

        public void backwork_autodetect_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Dlg.Close();
                // Cancelled is tested before Result is read, because reading Result after a
                // cancelled run throws.
                if (e.Cancelled)
                {
                    MessageBox.Show(LanRes.GetString("ic_detecting_cancelled"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (!(bool)e.Result)
                {
                    Dlg.Close();
                    MessageBox.Show(LanRes.GetString("ic_notdetected"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Dlg.Close();
                    // Selecting the found name in the list lets OK keep it.
                    this.combo_portname.SelectedItem = GarvaRex_port.m_serialPort.PortName;
                    MessageBox.Show(LanRes.GetString("ic_foundin") + serialPort.PortName, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }
            catch (Exception ex)
            {
                // A failure in the search surfaces here too, since reading e.Result rethrows an
                // exception raised in DoWork.
                MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void backwork_autodetect_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The worker and its event args are passed on so the search
            // can report progress and see cancellation, and the bool it returns is cast back in
            // RunWorkerCompleted.
            e.Result = GarvaRex_port.SearchPort(backwork_autodetect, e);
        }

        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void button_ok_Click(object sender, System.EventArgs e)
        {
            // The port name is taken from the list before the settings are applied, so both reach
            // the same SerialPort instance. With no name chosen the port keeps its own.
            this.serialPort.PortName = (string)this.combo_portname.SelectedItem ?? this.serialPort.PortName;
            LoadPortSettings(combo_device.SelectedIndex);
            Settings.Device_number = combo_device.SelectedIndex;
            this.Close();
        }
       
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Port_Configuration));
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.label_portname = new System.Windows.Forms.Label();
            this.combo_portname = new System.Windows.Forms.ComboBox();
            this.combo_device = new System.Windows.Forms.ComboBox();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.bu_autodetect = new System.Windows.Forms.Button();
            this.backwork_autodetect = new System.ComponentModel.BackgroundWorker();
            this.label_device = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.AccessibleDescription = null;
            this.button_ok.AccessibleName = null;
            resources.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.BackgroundImage = null;
            this.button_ok.Name = "button_ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.AccessibleDescription = null;
            this.button_cancel.AccessibleName = null;
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.BackgroundImage = null;
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // label_portname
            // 
            this.label_portname.AccessibleDescription = null;
            this.label_portname.AccessibleName = null;
            resources.ApplyResources(this.label_portname, "label_portname");
            this.label_portname.Name = "label_portname";
            // 
            // combo_portname
            // 
            this.combo_portname.AccessibleDescription = null;
            this.combo_portname.AccessibleName = null;
            resources.ApplyResources(this.combo_portname, "combo_portname");
            this.combo_portname.BackgroundImage = null;
            this.combo_portname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_portname.Font = null;
            this.combo_portname.FormattingEnabled = true;
            this.combo_portname.Name = "combo_portname";
            // 
            // combo_device
            // 
            this.combo_device.AccessibleDescription = null;
            this.combo_device.AccessibleName = null;
            resources.ApplyResources(this.combo_device, "combo_device");
            this.combo_device.BackgroundImage = null;
            this.combo_device.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_device.Font = null;
            this.combo_device.FormattingEnabled = true;
            this.combo_device.Name = "combo_device";
            // 
            // bu_autodetect
            // 
            this.bu_autodetect.AccessibleDescription = null;
            this.bu_autodetect.AccessibleName = null;
            resources.ApplyResources(this.bu_autodetect, "bu_autodetect");
            this.bu_autodetect.BackgroundImage = null;
            this.bu_autodetect.Name = "bu_autodetect";
            this.bu_autodetect.UseVisualStyleBackColor = true;
            this.bu_autodetect.Click += new System.EventHandler(this.bu_autodetect_Click);
            // 
            // backwork_autodetect
            // 
            this.backwork_autodetect.WorkerReportsProgress = true;
            this.backwork_autodetect.WorkerSupportsCancellation = true;
            this.backwork_autodetect.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backwork_autodetect_DoWork);
            this.backwork_autodetect.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backwork_autodetect_RunWorkerCompleted);
            this.backwork_autodetect.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backwork_autodetect_ProgressChanged);
            // 
            // label_device
            // 
            this.label_device.AccessibleDescription = null;
            this.label_device.AccessibleName = null;
            resources.ApplyResources(this.label_device, "label_device");
            this.label_device.Name = "label_device";
            // 
            // Port_Configuration
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BackgroundImage = null;
            this.Controls.Add(this.bu_autodetect);
            this.Controls.Add(this.combo_device);
            this.Controls.Add(this.label_device);
            this.Controls.Add(this.combo_portname);
            this.Controls.Add(this.label_portname);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Port_Configuration";
            this.Load += new System.EventHandler(this.Port_Configuration_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Maps a device index to line settings: index 0 sets 19200 baud, no parity and one stop
        /// bit. Any other index, including -1 when nothing is chosen, leaves the port as it was.
        /// Data bits are never touched.
        /// </summary>
        public void LoadPortSettings(int device)
        {
            switch (device)
            {
                case 0: // IC-1T
                    serialPort.BaudRate = 19200;
                    serialPort.Parity = Parity.None;                    
                    serialPort.StopBits = StopBits.One;                    
                    break;
                default:
                    break;
            }
        }

        private void Port_Configuration_Load(object sender, System.EventArgs e)
        {


            info = Thread.CurrentThread.CurrentUICulture;
            // The resource set is chosen by the UI culture name, for example
            // "CytaVo.en-US". A culture with no matching resources makes later
            // GetString calls fail.
            this.LanRes = new System.Resources.ResourceManager("CytaVo." + info.ToString(), Assembly.GetAssembly(typeof(Port_Configuration)));


            // The default string sort is not numeric, so {"COM3", "COM10", "COM1"} becomes COM1,
            // COM10, COM3.
            String[] Port_Names = SerialPort.GetPortNames();
            Array.Sort(Port_Names);
            this.combo_portname.Items.AddRange(Port_Names);
            // In a drop-down list, this selects the current name only if that name is listed.
            // Otherwise SelectedItem stays null and OK keeps the port's own name.
            this.combo_portname.Text = serialPort.PortName;
            this.combo_device.Items.Add("IC-1T");
            // The list has only one entry, so the stored number must be 0 or -1; any other value
            // throws.
            combo_device.SelectedIndex = Settings.Device_number;
            GarvaRex_port.m_serialPort = serialPort;
        }

        #endregion Methods

        #region Properties (1)

        /// <summary>
        /// Static, so every dialog reads and writes the same device number.
        /// </summary>
        public static Settings Settings = new Settings();

        #endregion Properties
    }
}
