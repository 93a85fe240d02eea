using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Reflection;
using System.Xml.Serialization;
using System.Resources;
using System.Globalization;

namespace CytaVo
{
	/*********************************************************************************************/
	/*	CustomMessageBox class is used to create a personalized message box					  */
	/*********************************************************************************************/
	public class CustomMessageBox : System.Windows.Forms.Form
	{
		public string text_title;
		public System.Windows.Forms.TextBox text_message;
		public System.Windows.Forms.PictureBox icon_message;
		private System.Windows.Forms.Button bu_accept;
		private System.Windows.Forms.Button bu_cancel;
		public System.Windows.Forms.CheckBox check_display_message;
		private System.ComponentModel.Container components = null;

		public CustomMessageBox()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador, no se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomMessageBox));
			this.text_message = new System.Windows.Forms.TextBox();
			this.icon_message = new System.Windows.Forms.PictureBox();
			this.bu_accept = new System.Windows.Forms.Button();
			this.bu_cancel = new System.Windows.Forms.Button();
			this.check_display_message = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.icon_message)).BeginInit();
			this.SuspendLayout();
			// 
			// text_message
			// 
			this.text_message.AccessibleDescription = null;
			this.text_message.AccessibleName = null;
			resources.ApplyResources(this.text_message, "text_message");
			this.text_message.BackColor = System.Drawing.SystemColors.Control;
			this.text_message.BackgroundImage = null;
			this.text_message.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.text_message.Font = null;
			this.text_message.Name = "text_message";
			this.text_message.TabStop = false;
			// 
			// icon_message
			// 
			this.icon_message.AccessibleDescription = null;
			this.icon_message.AccessibleName = null;
			resources.ApplyResources(this.icon_message, "icon_message");
			this.icon_message.BackgroundImage = null;
			this.icon_message.Font = null;
			this.icon_message.ImageLocation = null;
			this.icon_message.Name = "icon_message";
			this.icon_message.TabStop = false;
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
			this.bu_accept.TabStop = false;
			this.bu_accept.UseVisualStyleBackColor = true;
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
			this.bu_cancel.TabStop = false;
			this.bu_cancel.UseVisualStyleBackColor = true;
			// 
			// check_display_message
			// 
			this.check_display_message.AccessibleDescription = null;
			this.check_display_message.AccessibleName = null;
			resources.ApplyResources(this.check_display_message, "check_display_message");
			this.check_display_message.BackgroundImage = null;
			this.check_display_message.Font = null;
			this.check_display_message.Name = "check_display_message";
			this.check_display_message.TabStop = false;
			this.check_display_message.UseVisualStyleBackColor = true;
			// 
			// CustomMessageBox
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.check_display_message);
			this.Controls.Add(this.bu_cancel);
			this.Controls.Add(this.bu_accept);
			this.Controls.Add(this.icon_message);
			this.Controls.Add(this.text_message);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomMessageBox";
			this.Load += new System.EventHandler(this.CustomMessageBox_Load);
			((System.ComponentModel.ISupportInitialize)(this.icon_message)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		private void CustomMessageBox_Load(object sender, System.EventArgs e)
		{
			this.Text = text_title;				
		}
	}
	/*********************************************************************************************/
	/*	CustomMessageBox class is used to create a personalized message box						  */
	/*********************************************************************************************/
	
	
	/*********************************************************************************************/
	/*	About_Dlg class is used to create an inform dialog								  		  */
	/*********************************************************************************************/
	public class About_Dlg : System.Windows.Forms.Form
	{
		//Variables to store language properties
		public CultureInfo info;
		public ResourceManager LanRes;
		
		private System.Windows.Forms.PictureBox icon_about;
		private System.Windows.Forms.Label label_about;
		private System.Windows.Forms.Label label_software;
		private System.ComponentModel.IContainer components;
		
		public About_Dlg()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}	
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador, no se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About_Dlg));
			this.icon_about = new System.Windows.Forms.PictureBox();
			this.label_about = new System.Windows.Forms.Label();
			this.label_software = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.icon_about)).BeginInit();
			this.SuspendLayout();
			// 
			// icon_about
			// 
			this.icon_about.AccessibleDescription = null;
			this.icon_about.AccessibleName = null;
			resources.ApplyResources(this.icon_about, "icon_about");
			this.icon_about.BackgroundImage = null;
			this.icon_about.Font = null;
			this.icon_about.ImageLocation = null;
			this.icon_about.InitialImage = null;
			this.icon_about.Name = "icon_about";
			this.icon_about.TabStop = false;
			// 
			// label_about
			// 
			this.label_about.AccessibleDescription = null;
			this.label_about.AccessibleName = null;
			resources.ApplyResources(this.label_about, "label_about");
			this.label_about.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_about.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label_about.Name = "label_about";
			// 
			// label_software
			// 
			this.label_software.AccessibleDescription = null;
			this.label_software.AccessibleName = null;
			resources.ApplyResources(this.label_software, "label_software");
			this.label_software.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_software.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label_software.Name = "label_software";
			// 
			// About_Dlg
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.label_software);
			this.Controls.Add(this.label_about);
			this.Controls.Add(this.icon_about);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About_Dlg";
			this.Load += new System.EventHandler(this.About_Dlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.icon_about)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		private void About_Dlg_Load(object sender, System.EventArgs e)
		{
			String message = null, address_1 = null, address_2 = null;			
			//Get thread culture and apply language resource
			info = Thread.CurrentThread.CurrentUICulture;
			LanRes = new ResourceManager("CytaVo." + info.ToString(), Assembly.GetAssembly(typeof(About_Dlg)));
			address_1 = LanRes.GetString("about_address_1");
			address_2 = LanRes.GetString("about_address_2");	
			
			//Build the string with the information to display on screen
			message = address_1 + "\n" + address_2 + "\ninfo@company.example" + "\nSample Company S.L." + "\nhttp://www.company.example" + "\nhttp://www.tracking.example";
			//Focus the label with the information		
			label_about.Text = message;
			
			//Build the string with the information to display on screen
			message = "ICONLog v.1.1.1\n\n" + LanRes.GetString("about_developed");
			//Focus the label with the information
			label_software.Text = message;
		}
	}
	/*********************************************************************************************/
	/*	About_Dlg class is used to create an inform dialog										  */
	/*********************************************************************************************/
	
	
	/*********************************************************************************************/
	/*	ScaleDlg class is used to create a dialog to scale the Temperatures Graph on screen. 	  */
	/*	A dialog is a way that is offered to the user to interact with the software				  */
	/*********************************************************************************************/
	public class ScaleDlg : System.Windows.Forms.Form
	{
		//attributes
		//Minimum value of temperatures range for the graph -> display on screen
		public double min;
		//Maximum value of temperatures range for the graph -> display on screen
		public double max;

		//Variables to store language properties
		public CultureInfo info;
		public ResourceManager LanRes;
		
		private System.Windows.Forms.Button bu_ok;
		private System.Windows.Forms.Button bu_cancel;
		private System.Windows.Forms.Label label_maximum;
		private System.Windows.Forms.Label label_minimum;
		public System.Windows.Forms.TextBox textbox_maximum;
		public System.Windows.Forms.TextBox textbox_minimum;
		private System.ComponentModel.Container components = null;
	
		public ScaleDlg(double max, double min)
		{
			this.max = max;
			this.min = min;
			InitializeComponent();			
		}
		
		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador, no se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleDlg));
			this.bu_ok = new System.Windows.Forms.Button();
			this.bu_cancel = new System.Windows.Forms.Button();
			this.label_maximum = new System.Windows.Forms.Label();
			this.label_minimum = new System.Windows.Forms.Label();
			this.textbox_maximum = new System.Windows.Forms.TextBox();
			this.textbox_minimum = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// bu_ok
			// 
			this.bu_ok.AccessibleDescription = null;
			this.bu_ok.AccessibleName = null;
			resources.ApplyResources(this.bu_ok, "bu_ok");
			this.bu_ok.BackgroundImage = null;
			this.bu_ok.Font = null;
			this.bu_ok.Name = "bu_ok";
			this.bu_ok.UseVisualStyleBackColor = true;
			this.bu_ok.Click += new System.EventHandler(this.bu_ok_Click);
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
			// label_maximum
			// 
			this.label_maximum.AccessibleDescription = null;
			this.label_maximum.AccessibleName = null;
			resources.ApplyResources(this.label_maximum, "label_maximum");
			this.label_maximum.Name = "label_maximum";
			// 
			// label_minimum
			// 
			this.label_minimum.AccessibleDescription = null;
			this.label_minimum.AccessibleName = null;
			resources.ApplyResources(this.label_minimum, "label_minimum");
			this.label_minimum.Name = "label_minimum";
			// 
			// textbox_maximum
			// 
			this.textbox_maximum.AccessibleDescription = null;
			this.textbox_maximum.AccessibleName = null;
			resources.ApplyResources(this.textbox_maximum, "textbox_maximum");
			this.textbox_maximum.BackgroundImage = null;
			this.textbox_maximum.Font = null;
			this.textbox_maximum.Name = "textbox_maximum";
			this.textbox_maximum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
			// 
			// textbox_minimum
			// 
			this.textbox_minimum.AccessibleDescription = null;
			this.textbox_minimum.AccessibleName = null;
			resources.ApplyResources(this.textbox_minimum, "textbox_minimum");
			this.textbox_minimum.BackgroundImage = null;
			this.textbox_minimum.Font = null;
			this.textbox_minimum.Name = "textbox_minimum";
			this.textbox_minimum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
			// 
			// ScaleDlg
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.textbox_minimum);
			this.Controls.Add(this.textbox_maximum);
			this.Controls.Add(this.label_minimum);
			this.Controls.Add(this.label_maximum);
			this.Controls.Add(this.bu_cancel);
			this.Controls.Add(this.bu_ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScaleDlg";
			this.Load += new System.EventHandler(this.ScaleDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		//Events implementation
		private void ScaleDlg_Load(object sender, System.EventArgs e)
		{
			//Get thread culture and apply language resource
			info = Thread.CurrentThread.CurrentUICulture;
			LanRes = new ResourceManager("CytaVo." + info.ToString(), Assembly.GetAssembly(typeof(ScaleDlg)));
			
			//Assign the property maximum the value received in the constructor
			this.textbox_maximum.Text = string.Format("{0:N2}", this.max);
			//Assign the property minimum the value received in the constructor
			this.textbox_minimum.Text = string.Format("{0:N2}", this.min);
		}
		
		private void textbox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//charcter 8 in decimal format is for (<-) delete last character
			//charcter 127 in decimal format is for (del) delete actual character
			//the minus sign and the culture's decimal separator, the one Convert.ToDouble reads, are let through
			if (!Char.IsNumber(e.KeyChar) && 	e.KeyChar != 8 && e.KeyChar != 127 && e.KeyChar != '-' && e.KeyChar.ToString() != NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)	{
				e.Handled = true;
			}
		}
		
		//this event is called when bu_cancel is pressed
		private void bu_cancel_Click(object sender, System.EventArgs e)
		{	
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	
		//this event is called when bu_ok is pressed
		private void bu_ok_Click(object sender, System.EventArgs e)
		{
			double min_value, max_value;

			try	{
				//get value from the min and max textboxes in the dialog
				max_value = (System.Convert.ToDouble (this.textbox_maximum.Text));
				min_value = (System.Convert.ToDouble (this.textbox_minimum.Text));
				//if value introduced by user for minimum is higher than value introduced by user for maximum show a message and not possible acept the introduced values
				if(min_value >= max_value)	{
					MessageBox.Show(LanRes.GetString("scale_dlg_warning_1"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}//else	if value introduced by user for maximum is higher than 160ºC  or for minimum is lower than -40ºC show a message and not possible acept the introduced values
				else if( max_value > 160 || min_value < -40 ) {
					MessageBox.Show(LanRes.GetString("scale_dlg_warning_2"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}//else	accept introduced value and store the new ones		
				else {
					this.DialogResult = DialogResult.OK;					
					this.Close();
				}
			}			
			catch (Exception exception){
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + exception.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}
		}
	}
	/*********************************************************************************************/
	/*	ScaleDlg class is used to create a dialog to scale the Temperatures Graph on screen.	  */
	/*********************************************************************************************/


	/*********************************************************************************************/
	/*	ProgramDialogSettings class is used to create a dialog for the default settings.		  */
	/*	A dialog is a way that is offered to the user to interact with the software				  */
	/*********************************************************************************************/
	public class ProgramDialogSettings : System.Windows.Forms.Form
	{
		#region Atributos
		//Variable to communicate the dialog with the main application
		protected static Settings Settings = new Settings();
		#endregion
		
		private System.Windows.Forms.GroupBox groupBox_StopTime;
		private System.Windows.Forms.GroupBox groupBox_StartTime;
		private System.Windows.Forms.RadioButton radio_samples;
		private System.Windows.Forms.RadioButton radio_time;
		private System.Windows.Forms.DateTimePicker default_delay_StartTime;
		private System.Windows.Forms.DateTimePicker default_delay_StopTime;
		private System.Windows.Forms.NumericUpDown default_samplesnumber;
		private System.Windows.Forms.Button bu_accept;
		private System.Windows.Forms.Button bu_cancel;
		private System.ComponentModel.Container components = null;

		public ProgramDialogSettings(Settings _settings)
		{
			InitializeComponent();
			Settings = _settings;
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador, no se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramDialogSettings));
			this.groupBox_StopTime = new System.Windows.Forms.GroupBox();
			this.default_samplesnumber = new System.Windows.Forms.NumericUpDown();
			this.default_delay_StopTime = new System.Windows.Forms.DateTimePicker();
			this.radio_samples = new System.Windows.Forms.RadioButton();
			this.radio_time = new System.Windows.Forms.RadioButton();
			this.groupBox_StartTime = new System.Windows.Forms.GroupBox();
			this.default_delay_StartTime = new System.Windows.Forms.DateTimePicker();
			this.bu_accept = new System.Windows.Forms.Button();
			this.bu_cancel = new System.Windows.Forms.Button();
			this.groupBox_StopTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.default_samplesnumber)).BeginInit();
			this.groupBox_StartTime.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_StopTime
			// 
			this.groupBox_StopTime.AccessibleDescription = null;
			this.groupBox_StopTime.AccessibleName = null;
			resources.ApplyResources(this.groupBox_StopTime, "groupBox_StopTime");
			this.groupBox_StopTime.BackgroundImage = null;
			this.groupBox_StopTime.Controls.Add(this.default_samplesnumber);
			this.groupBox_StopTime.Controls.Add(this.default_delay_StopTime);
			this.groupBox_StopTime.Controls.Add(this.radio_samples);
			this.groupBox_StopTime.Controls.Add(this.radio_time);
			this.groupBox_StopTime.Font = null;
			this.groupBox_StopTime.Name = "groupBox_StopTime";
			this.groupBox_StopTime.TabStop = false;
			// 
			// default_samplesnumber
			// 
			this.default_samplesnumber.AccessibleDescription = null;
			this.default_samplesnumber.AccessibleName = null;
			resources.ApplyResources(this.default_samplesnumber, "default_samplesnumber");
			this.default_samplesnumber.Font = null;
			this.default_samplesnumber.Maximum = new decimal(new int[] {
						14000,
						0,
						0,
						0});
			this.default_samplesnumber.Minimum = new decimal(new int[] {
						2,
						0,
						0,
						0});
			this.default_samplesnumber.Name = "default_samplesnumber";
			this.default_samplesnumber.Value = new decimal(new int[] {
						14000,
						0,
						0,
						0});
			// 
			// default_delay_StopTime
			// 
			this.default_delay_StopTime.AccessibleDescription = null;
			this.default_delay_StopTime.AccessibleName = null;
			resources.ApplyResources(this.default_delay_StopTime, "default_delay_StopTime");
			this.default_delay_StopTime.BackgroundImage = null;
			this.default_delay_StopTime.CalendarFont = null;
			this.default_delay_StopTime.Font = null;
			this.default_delay_StopTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.default_delay_StopTime.Name = "default_delay_StopTime";
			this.default_delay_StopTime.ShowUpDown = true;
			this.default_delay_StopTime.Value = new System.DateTime(2016, 11, 4, 0, 0, 0, 0);
			// 
			// radio_samples
			// 
			this.radio_samples.AccessibleDescription = null;
			this.radio_samples.AccessibleName = null;
			resources.ApplyResources(this.radio_samples, "radio_samples");
			this.radio_samples.BackgroundImage = null;
			this.radio_samples.Font = null;
			this.radio_samples.Name = "radio_samples";
			this.radio_samples.TabStop = true;
			this.radio_samples.UseVisualStyleBackColor = true;
			// 
			// radio_time
			// 
			this.radio_time.AccessibleDescription = null;
			this.radio_time.AccessibleName = null;
			resources.ApplyResources(this.radio_time, "radio_time");
			this.radio_time.BackgroundImage = null;
			this.radio_time.Font = null;
			this.radio_time.Name = "radio_time";
			this.radio_time.TabStop = true;
			this.radio_time.UseVisualStyleBackColor = true;
			// 
			// groupBox_StartTime
			// 
			this.groupBox_StartTime.AccessibleDescription = null;
			this.groupBox_StartTime.AccessibleName = null;
			resources.ApplyResources(this.groupBox_StartTime, "groupBox_StartTime");
			this.groupBox_StartTime.BackgroundImage = null;
			this.groupBox_StartTime.Controls.Add(this.default_delay_StartTime);
			this.groupBox_StartTime.Font = null;
			this.groupBox_StartTime.Name = "groupBox_StartTime";
			this.groupBox_StartTime.TabStop = false;
			// 
			// default_delay_StartTime
			// 
			this.default_delay_StartTime.AccessibleDescription = null;
			this.default_delay_StartTime.AccessibleName = null;
			resources.ApplyResources(this.default_delay_StartTime, "default_delay_StartTime");
			this.default_delay_StartTime.BackgroundImage = null;
			this.default_delay_StartTime.CalendarFont = null;
			this.default_delay_StartTime.Font = null;
			this.default_delay_StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.default_delay_StartTime.Name = "default_delay_StartTime";
			this.default_delay_StartTime.ShowUpDown = true;
			this.default_delay_StartTime.Value = new System.DateTime(2016, 11, 4, 0, 0, 0, 0);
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
			// ProgramDialogSettings
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.bu_cancel);
			this.Controls.Add(this.bu_accept);
			this.Controls.Add(this.groupBox_StartTime);
			this.Controls.Add(this.groupBox_StopTime);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgramDialogSettings";
			this.Load += new System.EventHandler(this.ProgramDialogSettings_Load);
			this.groupBox_StopTime.ResumeLayout(false);
			this.groupBox_StopTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.default_samplesnumber)).EndInit();
			this.groupBox_StartTime.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		//Event to capture the "Load" event when the dialog is loaded
		private void ProgramDialogSettings_Load(object sender, System.EventArgs e)
		{
			//Variable to store the value obtained
			decimal numberSamples;

			//Obtain the possible value of the start delay 
			default_delay_StartTime.Value = default_delay_StartTime.Value.AddSeconds(Settings.programdialog_delay_start);

			//Obtain the possible value of the stop time value
			default_delay_StopTime.Value = default_delay_StopTime.Value.AddSeconds(Settings.programdialog_stop_time_value);
			
			//Obtain the possible value of the stop time number of samples
			numberSamples = (decimal)Settings.programdialog_stop_samples;
			default_samplesnumber.Value = numberSamples;

			//Set the option by default
			if(Settings.programdialog_stop_option == true)	{
				radio_samples.Checked = true;
				radio_time.Checked = false;
			} else	{
				radio_samples.Checked = false;
				radio_time.Checked = true;
			}
		}

		//Event to accept
		private void bu_accept_Click(object sender, System.EventArgs e)
		{
			decimal numberSamples;

			//Obtain the new value from the objects and cast them when necessary
			Settings.programdialog_delay_start = (UInt32)(default_delay_StartTime.Value.Hour*3600 + default_delay_StartTime.Value.Minute*60 + default_delay_StartTime.Value.Second);
			Settings.programdialog_stop_time_value = (UInt32)(default_delay_StopTime.Value.Hour*3600 + default_delay_StopTime.Value.Minute*60 + default_delay_StopTime.Value.Second);
			numberSamples = default_samplesnumber.Value;
			Settings.programdialog_stop_samples = ((UInt32)numberSamples);
			//Obtain the option
			if(this.radio_samples.Checked == true)	{
				Settings.programdialog_stop_option = true;
			} else	{
				Settings.programdialog_stop_option = false;
			}
			Close();
		}

		//Event to cancel 
		private void bu_cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
	/*********************************************************************************************/
	/*	ProgramDialogSettings class is used to create a dialog for the default settings.	      */
	/*********************************************************************************************/
}
