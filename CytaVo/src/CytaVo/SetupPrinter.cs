/*
 * A modal dialog with three check boxes, grouped in one box, lets the user choose which parts go
 * into a printout. Its accept and cancel buttons close it with DialogResult OK or Cancel. On every
 * close, the check box states are copied into the public check_status, check_chart and
 * check_datagrid fields, so callers read those fields after ShowDialog returns rather than the
 * controls. Only the chart box starts checked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Resources;
using System.Drawing.Printing;

namespace CytaVo
{
    public class SetupPrinter : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read by callers after the dialog has closed; they stay at these values until the first
        /// close, whatever the boxes show.
        /// </summary>
        public bool check_status = false;
        public bool check_chart = false;
        public bool check_datagrid = false;

        private System.Windows.Forms.CheckBox CheckBox_Status;
        private System.Windows.Forms.CheckBox CheckBox_Chart;
        private System.Windows.Forms.CheckBox CheckBox_DataGrid;
        private System.Windows.Forms.Button bu_cancel;
        private System.Windows.Forms.Button bu_accept;
        private System.Windows.Forms.GroupBox Group_Information_Printed;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SetupPrinter()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupPrinter));
            this.CheckBox_Status = new System.Windows.Forms.CheckBox();
            this.CheckBox_Chart = new System.Windows.Forms.CheckBox();
            this.CheckBox_DataGrid = new System.Windows.Forms.CheckBox();
            this.bu_cancel = new System.Windows.Forms.Button();
            this.bu_accept = new System.Windows.Forms.Button();
            this.Group_Information_Printed = new System.Windows.Forms.GroupBox();
            this.Group_Information_Printed.SuspendLayout();
            this.SuspendLayout();
            // 
            // CheckBox_Status
            // 
            this.CheckBox_Status.AccessibleDescription = null;
            this.CheckBox_Status.AccessibleName = null;
            resources.ApplyResources(this.CheckBox_Status, "CheckBox_Status");
            this.CheckBox_Status.BackgroundImage = null;
            this.CheckBox_Status.Font = null;
            this.CheckBox_Status.Name = "CheckBox_Status";
            this.CheckBox_Status.UseVisualStyleBackColor = true;
            this.CheckBox_Status.CheckedChanged += new System.EventHandler(this.CheckBox_Status_CheckedChanged);
            // 
            // CheckBox_Chart
            // 
            this.CheckBox_Chart.AccessibleDescription = null;
            this.CheckBox_Chart.AccessibleName = null;
            resources.ApplyResources(this.CheckBox_Chart, "CheckBox_Chart");
            this.CheckBox_Chart.BackgroundImage = null;
            this.CheckBox_Chart.Checked = true;
            this.CheckBox_Chart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_Chart.Font = null;
            this.CheckBox_Chart.Name = "CheckBox_Chart";
            this.CheckBox_Chart.UseVisualStyleBackColor = true;
            this.CheckBox_Chart.CheckedChanged += new System.EventHandler(this.CheckBox_Status_CheckedChanged);
            // 
            // CheckBox_DataGrid
            // 
            this.CheckBox_DataGrid.AccessibleDescription = null;
            this.CheckBox_DataGrid.AccessibleName = null;
            resources.ApplyResources(this.CheckBox_DataGrid, "CheckBox_DataGrid");
            this.CheckBox_DataGrid.BackgroundImage = null;
            this.CheckBox_DataGrid.Font = null;
            this.CheckBox_DataGrid.Name = "CheckBox_DataGrid";
            this.CheckBox_DataGrid.UseVisualStyleBackColor = true;
            this.CheckBox_DataGrid.CheckedChanged += new System.EventHandler(this.CheckBox_Status_CheckedChanged);
            // 
            // bu_cancel
            // 
            this.bu_cancel.AccessibleDescription = null;
            this.bu_cancel.AccessibleName = null;
            resources.ApplyResources(this.bu_cancel, "bu_cancel");
            this.bu_cancel.BackgroundImage = null;
            this.bu_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bu_cancel.Font = null;
            this.bu_cancel.Name = "bu_cancel";
            this.bu_cancel.UseVisualStyleBackColor = true;
            // 
            // bu_accept
            // 
            this.bu_accept.AccessibleDescription = null;
            this.bu_accept.AccessibleName = null;
            resources.ApplyResources(this.bu_accept, "bu_accept");
            this.bu_accept.BackgroundImage = null;
            this.bu_accept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bu_accept.Font = null;
            this.bu_accept.Name = "bu_accept";
            this.bu_accept.UseVisualStyleBackColor = true;
            // 
            // Group_Information_Printed
            // 
            this.Group_Information_Printed.AccessibleDescription = null;
            this.Group_Information_Printed.AccessibleName = null;
            resources.ApplyResources(this.Group_Information_Printed, "Group_Information_Printed");
            this.Group_Information_Printed.BackgroundImage = null;
            this.Group_Information_Printed.Controls.Add(this.CheckBox_Status);
            this.Group_Information_Printed.Controls.Add(this.CheckBox_Chart);
            this.Group_Information_Printed.Controls.Add(this.CheckBox_DataGrid);
            this.Group_Information_Printed.Font = null;
            this.Group_Information_Printed.Name = "Group_Information_Printed";
            this.Group_Information_Printed.TabStop = false;
            // 
            // SetupPrinter
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.Group_Information_Printed);
            this.Controls.Add(this.bu_cancel);
            this.Controls.Add(this.bu_accept);
            this.Font = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupPrinter";
            this.Load += new System.EventHandler(this.SetupPrinter_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupPrinter_FormClosing);
            this.Group_Information_Printed.ResumeLayout(false);
            this.Group_Information_Printed.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private void SetupPrinter_Load(object sender, EventArgs e)
        {
        }

        private void SetupPrinter_FormClosing(object sender, FormClosingEventArgs e)

        {
            // This runs on every close (OK, Cancel or the title bar), so the fields always hold
            // the boxes' final state; whether to use them is decided by the caller's check of
            // DialogResult.
            check_status = CheckBox_Status.Checked;
            check_chart = CheckBox_Chart.Checked;
            check_datagrid = CheckBox_DataGrid.Checked;
        }

        private void CheckBox_Status_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
