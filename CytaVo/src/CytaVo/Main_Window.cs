/*
 * Runs the main window of a desktop tool that talks to a temperature logger over one shared
 * SerialPort, reads its stored samples, turns them into temperatures and shows them as a chart, a
 * table, statistics and a cursor marker. Three BackgroundWorkers handle device work (status
 * detection, full read, port search); CheckBackground lets only one run at a time, and each opens
 * the shared Dlg progress dialog by reporting progress 0 first. Device reads, opened files and
 * unit switches all end in plot_chart, which stores the session in timetable_plot,
 * valor_temperatura_final_plot and valor_fo. The chart, table, markers, statistics, save, print
 * and export all read those three arrays. Every UI preference lives in the static Settings object;
 * handlers write it as controls change, and it is saved to disk when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace CytaVo
{
	public partial class Main_Window : Form
	{
		/// <summary>
		/// One instance shared by every Main_Window and handed by reference to the program,
		/// settings and Fo dialogs, so their edits land in the same object. Handlers write it as
		/// controls change, and it reaches disk in Main_Window_FormClosed and in
		/// combo_program_dateformat_SelectedIndexChanged.
		/// </summary>
		public static Settings Settings = new Settings();

		/// <summary>
		/// InitializeComponent runs first, so the designer has attached all handlers before the
		/// helper objects exist. The serial port is handed to GarvaRex later, in
		/// Load_Project_Settings.
		/// </summary>
		public Main_Window()
		{
			InitializeComponent();
			GarvaRex = new CProtocolTrack();
			SR = new CStreamReader();
			SW = new CStreamWriter();
			battery = new CBattery();
		}

		/// <summary>
		/// Used by all three workers and disposed last in Dispose. Its m_serialPort is reassigned
		/// to serialport_track each time a port configuration is adopted.
		/// </summary>
		public readonly CProtocolTrack GarvaRex;

		public readonly CStreamReader SR;

		public readonly CStreamWriter SW;

		public readonly CBattery battery;

		public string path_root;

		public string path_tables;

		public string path_id;

		public string path_data;

		public string path_data_key;

		public string path_data_data;

		public Stopwatch watcher;

		public Thread Progress;

		/// <summary>
		/// Sample times of the session on screen. It is assigned only in plot_chart and stays null
		/// until the first plot, which is why the cursor handlers test for null.
		/// </summary>
		public DateTime[] timetable_plot;

		/// <summary>
		/// Temperatures of the shown session, in the unit the menu shows. plot_chart stores the
		/// caller's array itself, so after a device read this is the same array object as
		/// valor_temperatura_final_read, and a unit switch converts both.
		/// </summary>
		public float[] valor_temperatura_final_plot;

		/// <summary>
		/// Running Fo totals from Fo_Calculation, one per sample and as long as the temperature
		/// array. The chart's Fo series, the table's fourth column and export read it.
		/// </summary>
		public float[] valor_fo;

		public float[] valor_temperatura_celsius;

		public float[] valor_temperatura_farenheit;

		/// <summary>
		/// Progress dialog shared by the three workers. A new one is created before each worker
		/// starts, shown at progress 0 and closed in the matching RunWorkerCompleted.
		/// </summary>
		public DetectionDlg Dlg;

		/// <summary>
		/// The eleven *_status fields mirror one status read in the index order used by
		/// store_status. Main_Window_Load zeroes all of them except firmware_status and
		/// birthday_status.
		/// </summary>
		public uint battery_level_status;

		public uint adn_status;

		public uint battery_time_low_status;

		public uint battery_time_high_status;

		public uint index_samples_status;

		public uint samples_rate_status;

		public uint firmware_status;

		public uint birthday_status;

		/// <summary>
		/// Low and high 16-bit halves of the start time. backgroundwork_read_DoWork joins them as
		/// low | (high &lt;&lt; 16) seconds after a fixed base date; for example, low 16 and high 1
		/// give 65552 seconds.
		/// </summary>
		public uint time_start_low_status;

		public uint time_start_high_status;

		public uint flag_read_status;

		/// <summary>
		/// Reset to 0 at the start of every read and set only after a successful status read.
		/// backgroundwork_read_RunWorkerCompleted relies on a non-zero value to tell a missing
		/// calibration table from an earlier failure.
		/// </summary>
		public uint adn_read;

		/// <summary>
		/// Number of samples the logger reports as stored; it sizes the raw buffer of the read
		/// worker.
		/// </summary>
		public uint valor_index_samples_read;

		public uint battery_level_read;

		public uint birthday_read;

		public uint firmware_read;

		/// <summary>
		/// Time of sample 0 for the last device read; each later sample is offset from it by the
		/// sample rate.
		/// </summary>
		public DateTime time_start_initial_read;

		/// <summary>
		/// String returned through ReadStatus's out parameter; after a device read it becomes the
		/// session label via plot_chart.
		/// </summary>
		public string id_single_read;

		/// <summary>
		/// Filled on the worker thread by backgroundwork_read_DoWork and only handed to plot_chart
		/// on the UI thread once the worker has completed.
		/// </summary>
		public DateTime[] timetable_read;

		public float[] valor_temperatura_final_read;

		public CultureInfo info;

		/// <summary>
		/// Assigned in Main_Window_Load from the UI culture; every user-facing string that the code
		/// sets goes through it.
		/// </summary>
		public ResourceManager LanRes;

		public CDataBaseManager DataBase;

		public int panel_progress_width;

		public int panel_progress_height;

		public double panel_progress_unit;

		public Bitmap bmp;

		public Graphics graph;

		public int update_percentage_panel_progressbar;

		/// <summary>
		/// The single SerialPort of the program. Its designer values are replaced from Settings in
		/// Load_Project_Settings, the port dialog edits it in place, and GarvaRex and Program_Dlg's
		/// protocol object receive this same instance.
		/// </summary>
		public SerialPort serialport_track;

		private IContainer components;

		/// <summary>
		/// Ticks every 1000 ms to refresh the date and time in the status bar.
		/// </summary>
		private System.Windows.Forms.Timer globaltime;

		private ImageList imagelist;

		private ToolStrip tool;

		private ToolStripButton tool_bu_open;

		private ToolStripButton tool_bu_save;

		private ToolStripButton tool_bu_about;

		private StatusStrip status;

		private ToolStripStatusLabel status_labeldate;

		private ToolStripStatusLabel status_labeltime;

		private MenuStrip menu;

		private ToolStripMenuItem menu_archivo;

		private ToolStripMenuItem menu_editar;

		private ToolStripMenuItem menu_chart;

		private ToolStripMenuItem menu_ayuda;

		private ToolStripStatusLabel status_com;

		private ToolStripMenuItem menu_archivo_programargarvarex;

		private ToolStripMenuItem menu_archivo_leergarvarex;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripMenuItem menu_archivo_salir;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripButton tool_bu_programar;

		private ToolStripButton tool_bu_leer;

		/// <summary>
		/// Holds one chart area named "ChartArea_Temperature" with the Temperature series on the
		/// primary Y axis and the Fo series on the secondary Y axis; every handler looks both up by
		/// those names.
		/// </summary>
		private Chart chart_main;

		private ToolStripMenuItem menu_options;

		private ToolStripMenuItem menu_options_portconfiguration;

		private OpenFileDialog openfile;

		private SaveFileDialog savefile;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripMenuItem menu_archivo_open;

		private ToolStripMenuItem menu_archivo_save;

		private ToolStripSeparator toolStripSeparator4;

		private ToolStripButton tool_bu_detect;

		private ToolStripStatusLabel status_battery;

		private ToolStripStatusLabel status_serial_number;

		/// <summary>
		/// Drives status detection from tool_bu_detect. backgroundwork_read serves the read
		/// commands and backgroundwork_autodetect the tool_bu_getstatus port search; all three
		/// report progress and accept cancellation.
		/// </summary>
		private BackgroundWorker backgroundwork_status;

		private BackgroundWorker backgroundwork_read;

		private ToolStripMenuItem menu_chart_zoom;

		private ContextMenuStrip menu_right_chart;

		private ToolStripMenuItem menu_right_chart_zoom;

		private ToolStripMenuItem menu_right_chart_grid;

		private ToolStripMenuItem menu_right_chart_grid_X;

		private ToolStripMenuItem menu_right_chart_grid_Y;

		private ToolStripMenuItem menu_zoom_previous;

		private ToolStripMenuItem menu_zoom_reset;

		private ToolStripMenuItem menu_chart_axes;

		private ToolStripMenuItem menu_axes_xaxis;

		private ColorDialog dialog_color_yaxis;

		private ToolStripButton tool_bu_zoom;

		private ToolStripSeparator toolStripSeparator5;

		private ToolStripMenuItem dateFormatToolStripMenuItem;

		private ToolStripComboBox combo_axis_dateformat;

		private ToolStripMenuItem menu_top_zoom_previous;

		private ToolStripMenuItem menu_top_zoom_reset;

		private ToolStripMenuItem menu_axes_yaxis;

		private ToolStripMenuItem menu_yaxis_color;

		private ToolStripMenuItem menu_xaxis_grid;

		private ToolStripMenuItem menu_xaxis_gridinterval;

		private ToolStripMenuItem menu_yaxis_grid;

		private ToolStripComboBox combo_interval_grid_unit_x;

		private TextBox text_marker_x;

		private TextBox text_marker_y;

		private ToolStripMenuItem menu_options_unit;

		private ToolStripMenuItem menu_unit_celsius;

		private ToolStripMenuItem menu_unit_farenheit;

		private GroupBox group_statistical_data;

		private Label label_value_deviation;

		private Label label_value_mean;

		private Label label_value_median;

		private Label label_deviation;

		private Label label_mean;

		private Label label_median;

		private Label label_value_min_temp;

		private Label label_temp_min;

		private Label label_value_max_temp;

		private Label label_value_min_time;

		private Label label_value_max_time;

		private Label label_temp_max;

		private Label label_time_min;

		private Label label_time_max;

		private ToolStripMenuItem menu_options_directory;

		private FolderBrowserDialog folderbrowse;

		private ToolStripButton tool_bu_getstatus;

		private BackgroundWorker backgroundwork_autodetect;

		private ToolStripMenuItem menu_archivo_clear;

		private ToolStripButton tool_bu_clear;

		private ToolStripMenuItem menu_options_language;

		private ToolStripMenuItem menu_options_dateformat;

		private ToolStripComboBox combo_program_dateformat;

		private ToolStripMenuItem menu_help_about;

		private ToolStripMenuItem menu_edit_export;

		private GroupBox group_markers;

		private ToolStripTextBox Xaxis_grid_interval_time;

		private ToolStripComboBox combo_interval_grid_int_x;

		private ToolStripSeparator toolStripSeparator6;

		private ToolStripTextBox Xaxis_grid_interval_unit;

		private ToolStripMenuItem menu_yaxis_scale;

		private ToolStripMenuItem yaxis_scale_autoscale;

		private ToolStripMenuItem yaxis_scale_define;

		private GroupBox group_device_info;

		private Label label_value_firmware;

		private Label label_info_data;

		private Label label_value_released;

		private Label label_info_serial;

		private Label label_value_serial;

		private Label label_info_datareleased;

		private Label label_value_datasession;

		private Label label_info_firmware;

		private ToolStripButton tool_bu_zoom_reset;

		private ToolStripMenuItem debugToolStripMenuItem;

		/// <summary>
		/// Four read-only columns: index, time, temperature and Fo. Rows are written only by
		/// fill_data_table, and column 3's visibility follows Settings.Fo_state.
		/// </summary>
		private DataGridView DataGrid;

		private ToolStripPanel BottomToolStripPanel;

		private ToolStripPanel TopToolStripPanel;

		private ToolStripPanel RightToolStripPanel;

		private ToolStripPanel LeftToolStripPanel;

		private ToolStripContentPanel ContentPanel;

		private SplitContainer container_graph_table;

		public SplitContainer container_markers_data;

		private ToolStripMenuItem menu_view;

		private ToolStripMenuItem menu_view_layout;

		private ToolStripComboBox menu_view_layout_combo;

		private ToolStripMenuItem menu_view_device_information_area;

		private ToolStripMenuItem menu_view_device_statistical;

		private ToolStripMenuItem menu_view_device_information;

		private ToolStripMenuItem menu_view_device_markers;

		private ToolStripSeparator toolStripSeparator7;

		private ToolStripMenuItem programSettingsToolStripMenuItem;

		private ToolStripMenuItem iconlog_settings_program;

		private ToolStripMenuItem menu_options_database;

		private ToolStripButton tool_bu_print;

		private ToolStripMenuItem menu_view_layout_fo;

		private DataGridViewTextBoxColumn Index;

		private DataGridViewTextBoxColumn Time;

		private DataGridViewTextBoxColumn Temperature;

		private DataGridViewTextBoxColumn Fo;

		private ToolStripMenuItem iconlog_settings_fo;

		private ToolStripStatusLabel status_part_number;

		private Label label_info_partnumber;

		private Label label_value_partnumber;

		private ToolStripMenuItem printDataToolStripMenuItem;

		private ToolStripMenuItem menu_view_decimal;

		private ToolStripComboBox menu_view_decimal_combo;

		/// <summary>
		/// Its Visible flag doubles as the "current session is saved" marker read by
		/// warningDataNotSaved, besides showing the file name.
		/// </summary>
		private ToolStripLabel FileNametoolStrip;

		private ToolStripStatusLabel status_label_battery;

		private ToolStripStatusLabel status_label_com;

		private ToolStripStatusLabel status_label_serial;

		private ToolStripStatusLabel status_label_part;

		private ToolStripStatusLabel status_separator;

		private ToolStripStatusLabel toolStripStatusLabel1;

		private ToolStripStatusLabel toolStripStatusLabel2;

		private ToolStripStatusLabel toolStripStatusLabel3;

		private ToolStripStatusLabel toolStripStatusLabel4;

		/// <summary>
		/// Disposes the designer components, then the form, then GarvaRex. The nested finally
		/// blocks make sure GarvaRex is disposed even if an earlier step throws.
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
						GarvaRex.Dispose();
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Designer-built layout: creates every control, applies localized resources through
		/// ComponentResourceManager and attaches all event handlers. Layout is suspended for the
		/// whole build and resumed at the end, so controls are laid out once. Values set here are
		/// defaults; Load_Project_Settings later overrides the port, unit, colour, formats, layout,
		/// view checks and splitters.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Main_Window));
			ChartArea chartArea = new ChartArea();
			Legend legend = new Legend();
			Legend legend2 = new Legend();
			Series series = new Series();
			Series series2 = new Series();
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
			container_graph_table = new SplitContainer();
			chart_main = new Chart();
			menu_right_chart = new ContextMenuStrip(components);
			menu_right_chart_zoom = new ToolStripMenuItem();
			menu_zoom_previous = new ToolStripMenuItem();
			menu_zoom_reset = new ToolStripMenuItem();
			menu_right_chart_grid = new ToolStripMenuItem();
			menu_right_chart_grid_X = new ToolStripMenuItem();
			menu_right_chart_grid_Y = new ToolStripMenuItem();
			DataGrid = new DataGridView();
			Index = new DataGridViewTextBoxColumn();
			Time = new DataGridViewTextBoxColumn();
			Temperature = new DataGridViewTextBoxColumn();
			Fo = new DataGridViewTextBoxColumn();
			container_markers_data = new SplitContainer();
			group_markers = new GroupBox();
			text_marker_y = new TextBox();
			text_marker_x = new TextBox();
			group_device_info = new GroupBox();
			label_info_partnumber = new Label();
			label_value_partnumber = new Label();
			label_value_firmware = new Label();
			label_value_released = new Label();
			label_info_serial = new Label();
			label_info_data = new Label();
			label_value_serial = new Label();
			label_info_datareleased = new Label();
			label_info_firmware = new Label();
			label_value_datasession = new Label();
			group_statistical_data = new GroupBox();
			label_value_min_temp = new Label();
			label_temp_min = new Label();
			label_value_max_temp = new Label();
			label_value_min_time = new Label();
			label_value_max_time = new Label();
			label_temp_max = new Label();
			label_time_min = new Label();
			label_time_max = new Label();
			label_value_deviation = new Label();
			label_value_mean = new Label();
			label_value_median = new Label();
			label_deviation = new Label();
			label_mean = new Label();
			label_median = new Label();
			menu_view_device_markers = new ToolStripMenuItem();
			serialport_track = new SerialPort(components);
			globaltime = new System.Windows.Forms.Timer(components);
			BottomToolStripPanel = new ToolStripPanel();
			TopToolStripPanel = new ToolStripPanel();
			RightToolStripPanel = new ToolStripPanel();
			LeftToolStripPanel = new ToolStripPanel();
			ContentPanel = new ToolStripContentPanel();
			imagelist = new ImageList(components);
			tool = new ToolStrip();
			tool_bu_programar = new ToolStripButton();
			tool_bu_leer = new ToolStripButton();
			toolStripSeparator5 = new ToolStripSeparator();
			tool_bu_clear = new ToolStripButton();
			tool_bu_zoom = new ToolStripButton();
			tool_bu_zoom_reset = new ToolStripButton();
			toolStripSeparator3 = new ToolStripSeparator();
			tool_bu_detect = new ToolStripButton();
			tool_bu_getstatus = new ToolStripButton();
			toolStripSeparator4 = new ToolStripSeparator();
			tool_bu_open = new ToolStripButton();
			tool_bu_save = new ToolStripButton();
			tool_bu_print = new ToolStripButton();
			tool_bu_about = new ToolStripButton();
			FileNametoolStrip = new ToolStripLabel();
			status = new StatusStrip();
			status_labeldate = new ToolStripStatusLabel();
			status_labeltime = new ToolStripStatusLabel();
			status_separator = new ToolStripStatusLabel();
			status_label_battery = new ToolStripStatusLabel();
			status_battery = new ToolStripStatusLabel();
			toolStripStatusLabel1 = new ToolStripStatusLabel();
			status_label_com = new ToolStripStatusLabel();
			status_com = new ToolStripStatusLabel();
			toolStripStatusLabel2 = new ToolStripStatusLabel();
			status_label_serial = new ToolStripStatusLabel();
			status_serial_number = new ToolStripStatusLabel();
			toolStripStatusLabel3 = new ToolStripStatusLabel();
			status_label_part = new ToolStripStatusLabel();
			status_part_number = new ToolStripStatusLabel();
			toolStripStatusLabel4 = new ToolStripStatusLabel();
			menu = new MenuStrip();
			menu_archivo = new ToolStripMenuItem();
			menu_archivo_programargarvarex = new ToolStripMenuItem();
			menu_archivo_leergarvarex = new ToolStripMenuItem();
			menu_archivo_clear = new ToolStripMenuItem();
			toolStripSeparator2 = new ToolStripSeparator();
			menu_archivo_open = new ToolStripMenuItem();
			menu_archivo_save = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			menu_archivo_salir = new ToolStripMenuItem();
			menu_editar = new ToolStripMenuItem();
			menu_edit_export = new ToolStripMenuItem();
			printDataToolStripMenuItem = new ToolStripMenuItem();
			menu_view = new ToolStripMenuItem();
			menu_view_layout = new ToolStripMenuItem();
			menu_view_layout_combo = new ToolStripComboBox();
			menu_view_layout_fo = new ToolStripMenuItem();
			menu_view_device_information_area = new ToolStripMenuItem();
			menu_view_device_statistical = new ToolStripMenuItem();
			menu_view_device_information = new ToolStripMenuItem();
			menu_view_decimal = new ToolStripMenuItem();
			menu_view_decimal_combo = new ToolStripComboBox();
			menu_chart = new ToolStripMenuItem();
			menu_chart_zoom = new ToolStripMenuItem();
			menu_top_zoom_previous = new ToolStripMenuItem();
			menu_top_zoom_reset = new ToolStripMenuItem();
			menu_chart_axes = new ToolStripMenuItem();
			menu_axes_xaxis = new ToolStripMenuItem();
			menu_xaxis_grid = new ToolStripMenuItem();
			menu_xaxis_gridinterval = new ToolStripMenuItem();
			Xaxis_grid_interval_time = new ToolStripTextBox();
			combo_interval_grid_int_x = new ToolStripComboBox();
			toolStripSeparator6 = new ToolStripSeparator();
			Xaxis_grid_interval_unit = new ToolStripTextBox();
			combo_interval_grid_unit_x = new ToolStripComboBox();
			dateFormatToolStripMenuItem = new ToolStripMenuItem();
			combo_axis_dateformat = new ToolStripComboBox();
			menu_axes_yaxis = new ToolStripMenuItem();
			menu_yaxis_grid = new ToolStripMenuItem();
			menu_yaxis_scale = new ToolStripMenuItem();
			yaxis_scale_autoscale = new ToolStripMenuItem();
			yaxis_scale_define = new ToolStripMenuItem();
			menu_yaxis_color = new ToolStripMenuItem();
			menu_options = new ToolStripMenuItem();
			menu_options_portconfiguration = new ToolStripMenuItem();
			menu_options_directory = new ToolStripMenuItem();
			menu_options_language = new ToolStripMenuItem();
			menu_options_unit = new ToolStripMenuItem();
			menu_unit_celsius = new ToolStripMenuItem();
			menu_unit_farenheit = new ToolStripMenuItem();
			menu_options_dateformat = new ToolStripMenuItem();
			combo_program_dateformat = new ToolStripComboBox();
			toolStripSeparator7 = new ToolStripSeparator();
			programSettingsToolStripMenuItem = new ToolStripMenuItem();
			iconlog_settings_program = new ToolStripMenuItem();
			iconlog_settings_fo = new ToolStripMenuItem();
			menu_options_database = new ToolStripMenuItem();
			menu_ayuda = new ToolStripMenuItem();
			menu_help_about = new ToolStripMenuItem();
			debugToolStripMenuItem = new ToolStripMenuItem();
			openfile = new OpenFileDialog();
			savefile = new SaveFileDialog();
			backgroundwork_status = new BackgroundWorker();
			backgroundwork_read = new BackgroundWorker();
			dialog_color_yaxis = new ColorDialog();
			folderbrowse = new FolderBrowserDialog();
			backgroundwork_autodetect = new BackgroundWorker();
			container_graph_table.Panel1.SuspendLayout();
			container_graph_table.Panel2.SuspendLayout();
			container_graph_table.SuspendLayout();
			((ISupportInitialize)chart_main).BeginInit();
			menu_right_chart.SuspendLayout();
			((ISupportInitialize)DataGrid).BeginInit();
			container_markers_data.Panel1.SuspendLayout();
			container_markers_data.Panel2.SuspendLayout();
			container_markers_data.SuspendLayout();
			group_markers.SuspendLayout();
			group_device_info.SuspendLayout();
			group_statistical_data.SuspendLayout();
			tool.SuspendLayout();
			status.SuspendLayout();
			menu.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(container_graph_table, "container_graph_table");
			container_graph_table.BackgroundImage = null;
			container_graph_table.BorderStyle = BorderStyle.Fixed3D;
			container_graph_table.Font = null;
			container_graph_table.Name = "container_graph_table";
			resources.ApplyResources(container_graph_table.Panel1, "container_graph_table.Panel1");
			container_graph_table.Panel1.BackgroundImage = null;
			container_graph_table.Panel1.Controls.Add(chart_main);
			container_graph_table.Panel1.Font = null;
			resources.ApplyResources(container_graph_table.Panel2, "container_graph_table.Panel2");
			container_graph_table.Panel2.BackgroundImage = null;
			container_graph_table.Panel2.Controls.Add(DataGrid);
			container_graph_table.Panel2.Font = null;
			resources.ApplyResources(chart_main, "chart_main");
			chart_main.BorderlineColor = Color.Transparent;
			chart_main.BorderlineDashStyle = ChartDashStyle.Solid;
			chart_main.BorderlineWidth = 2;
			chart_main.BorderSkin.BackSecondaryColor = Color.White;
			chart_main.BorderSkin.PageColor = Color.Transparent;
			chartArea.AlignWithChartArea = "ChartArea_Temperature";
			chartArea.AxisX.IntervalOffsetType = DateTimeIntervalType.Seconds;
			chartArea.AxisX.IntervalType = DateTimeIntervalType.Seconds;
			chartArea.AxisX.IsLabelAutoFit = false;
			chartArea.AxisX.LabelStyle.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chartArea.AxisX.LabelStyle.Format = "hh:mm:ss";
			chartArea.AxisX.LabelStyle.Interval = 0.0;
			chartArea.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Seconds;
			chartArea.AxisX.MajorGrid.Interval = 0.0;
			chartArea.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea.AxisX.MajorTickMark.Enabled = false;
			chartArea.AxisX.MajorTickMark.Interval = 1.0;
			chartArea.AxisX.MajorTickMark.IntervalOffset = 0.0;
			chartArea.AxisX.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Seconds;
			chartArea.AxisX.MajorTickMark.IntervalType = DateTimeIntervalType.Seconds;
			chartArea.AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Seconds;
			chartArea.AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Seconds;
			chartArea.AxisX.ScaleView.Zoomable = false;
			chartArea.AxisX.ScrollBar.LineColor = Color.Chocolate;
			chartArea.AxisX.ScrollBar.Size = 12.0;
			chartArea.AxisX2.IntervalOffsetType = DateTimeIntervalType.Seconds;
			chartArea.AxisX2.IntervalType = DateTimeIntervalType.Seconds;
			chartArea.AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
			chartArea.AxisY.IsLabelAutoFit = false;
			chartArea.AxisY.LabelStyle.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chartArea.AxisY.LabelStyle.ForeColor = Color.Red;
			chartArea.AxisY.LabelStyle.Format = "{0:N2}";
			chartArea.AxisY.LineColor = Color.Red;
			chartArea.AxisY.LineWidth = 0;
			chartArea.AxisY.MajorGrid.Interval = 0.0;
			chartArea.AxisY.MajorGrid.LineColor = Color.Silver;
			chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.DashDot;
			chartArea.AxisY.MajorTickMark.Enabled = false;
			chartArea.AxisY.ScaleView.MinSize = 1.0;
			chartArea.AxisY.ScaleView.SmallScrollMinSize = 0.1;
			chartArea.AxisY.ScaleView.SmallScrollSize = 0.1;
			chartArea.AxisY.ScaleView.Zoomable = false;
			chartArea.AxisY.ScrollBar.Size = 12.0;
			chartArea.AxisY.TextOrientation = TextOrientation.Rotated270;
			chartArea.AxisY.Title = "Temperature [ ºC ]";
			chartArea.AxisY.TitleForeColor = Color.Red;
			chartArea.AxisY2.IntervalAutoMode = IntervalAutoMode.VariableCount;
			chartArea.AxisY2.IsLabelAutoFit = false;
			chartArea.AxisY2.LabelStyle.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chartArea.AxisY2.LabelStyle.ForeColor = Color.Blue;
			chartArea.AxisY2.LabelStyle.Format = "{0:N2}";
			chartArea.AxisY2.LineColor = Color.Blue;
			chartArea.AxisY2.LineWidth = 0;
			chartArea.AxisY2.MajorGrid.Interval = 0.0;
			chartArea.AxisY2.MajorGrid.LineColor = Color.Silver;
			chartArea.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.DashDot;
			chartArea.AxisY2.MajorTickMark.Enabled = false;
			chartArea.AxisY2.ScaleView.MinSize = 1.0;
			chartArea.AxisY2.ScaleView.SmallScrollMinSize = 0.1;
			chartArea.AxisY2.ScaleView.SmallScrollSize = 0.1;
			chartArea.AxisY2.ScaleView.Zoomable = false;
			chartArea.AxisY2.ScrollBar.Size = 12.0;
			chartArea.AxisY2.TextOrientation = TextOrientation.Rotated270;
			chartArea.AxisY2.Title = "Fo";
			chartArea.AxisY2.TitleForeColor = Color.Blue;
			chartArea.BackImageAlignment = ChartImageAlignmentStyle.Center;
			chartArea.CursorX.IntervalOffsetType = DateTimeIntervalType.Seconds;
			chartArea.CursorX.IntervalType = DateTimeIntervalType.Seconds;
			chartArea.CursorX.IsUserEnabled = true;
			chartArea.CursorX.IsUserSelectionEnabled = true;
			chartArea.CursorX.LineColor = Color.Orange;
			chartArea.CursorX.LineDashStyle = ChartDashStyle.Dash;
			chartArea.CursorX.LineWidth = 2;
			chartArea.CursorX.SelectionColor = Color.Transparent;
			chartArea.CursorY.Interval = 0.01;
			chartArea.CursorY.IsUserSelectionEnabled = true;
			chartArea.CursorY.LineColor = Color.Orange;
			chartArea.CursorY.LineDashStyle = ChartDashStyle.Dash;
			chartArea.CursorY.LineWidth = 2;
			chartArea.CursorY.SelectionColor = Color.Transparent;
			chartArea.Name = "ChartArea_Temperature";
			chartArea.ShadowColor = Color.Transparent;
			chart_main.ChartAreas.Add(chartArea);
			chart_main.ContextMenuStrip = menu_right_chart;
			chart_main.Cursor = Cursors.Cross;
			legend.Alignment = StringAlignment.Center;
			legend.BackColor = Color.Transparent;
			legend.Docking = Docking.Top;
			legend.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			legend.InterlacedRowsColor = Color.White;
			legend.IsTextAutoFit = false;
			legend.Name = "legend_chart_temperature";
			legend.TitleBackColor = Color.Transparent;
			legend.TitleFont = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			legend2.Alignment = StringAlignment.Center;
			legend2.Docking = Docking.Bottom;
			legend2.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			legend2.IsTextAutoFit = false;
			legend2.Name = "legend_chart_fo";
			legend2.TitleFont = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			legend2.TitleSeparator = LegendSeparatorStyle.DoubleLine;
			chart_main.Legends.Add(legend);
			chart_main.Legends.Add(legend2);
			chart_main.Name = "chart_main";
			series.BorderColor = Color.Black;
			series.BorderWidth = 2;
			series.ChartArea = "ChartArea_Temperature";
			series.ChartType = SeriesChartType.Line;
			series.Color = Color.Red;
			series.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			series.Legend = "legend_chart_temperature";
			series.Name = "Temperature";
			series.XValueType = ChartValueType.DateTime;
			series2.BorderColor = Color.Black;
			series2.BorderWidth = 2;
			series2.ChartArea = "ChartArea_Temperature";
			series2.ChartType = SeriesChartType.Line;
			series2.Color = Color.Blue;
			series2.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			series2.Legend = "legend_chart_fo";
			series2.Name = "Fo";
			series2.XValueType = ChartValueType.DateTime;
			series2.YAxisType = AxisType.Secondary;
			chart_main.Series.Add(series);
			chart_main.Series.Add(series2);
			chart_main.CursorPositionChanging += chart_main_CursorPositionChanging;
			chart_main.MouseWheel += chart_main_MouseWheel;
			chart_main.MouseEnter += chart_main_MouseEnter;
			chart_main.PreviewKeyDown += chart_main_PreviewKeyDown;
			chart_main.AxisViewChanged += chart_main_AxisViewChanged;
			resources.ApplyResources(menu_right_chart, "menu_right_chart");
			menu_right_chart.BackgroundImage = null;
			menu_right_chart.Font = null;
			menu_right_chart.Items.AddRange(new ToolStripItem[2] { menu_right_chart_zoom, menu_right_chart_grid });
			menu_right_chart.LayoutStyle = ToolStripLayoutStyle.Table;
			menu_right_chart.Name = "contextMenuStrip1";
			menu_right_chart.ShowCheckMargin = true;
			menu_right_chart.ShowImageMargin = false;
			resources.ApplyResources(menu_right_chart_zoom, "menu_right_chart_zoom");
			menu_right_chart_zoom.BackgroundImage = null;
			menu_right_chart_zoom.DropDownItems.AddRange(new ToolStripItem[2] { menu_zoom_previous, menu_zoom_reset });
			menu_right_chart_zoom.Name = "menu_right_chart_zoom";
			menu_right_chart_zoom.ShortcutKeyDisplayString = null;
			menu_right_chart_zoom.Click += menu_chart_zoom_Click;
			resources.ApplyResources(menu_zoom_previous, "menu_zoom_previous");
			menu_zoom_previous.BackgroundImage = null;
			menu_zoom_previous.Name = "menu_zoom_previous";
			menu_zoom_previous.ShortcutKeyDisplayString = null;
			menu_zoom_previous.Click += menu_zoom_previous_Click;
			resources.ApplyResources(menu_zoom_reset, "menu_zoom_reset");
			menu_zoom_reset.BackgroundImage = null;
			menu_zoom_reset.Name = "menu_zoom_reset";
			menu_zoom_reset.ShortcutKeyDisplayString = null;
			menu_zoom_reset.Click += menu_zoom_reset_Click;
			resources.ApplyResources(menu_right_chart_grid, "menu_right_chart_grid");
			menu_right_chart_grid.BackgroundImage = null;
			menu_right_chart_grid.DropDownItems.AddRange(new ToolStripItem[2] { menu_right_chart_grid_X, menu_right_chart_grid_Y });
			menu_right_chart_grid.Name = "menu_right_chart_grid";
			menu_right_chart_grid.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_right_chart_grid_X, "menu_right_chart_grid_X");
			menu_right_chart_grid_X.BackgroundImage = null;
			menu_right_chart_grid_X.Checked = true;
			menu_right_chart_grid_X.CheckState = CheckState.Checked;
			menu_right_chart_grid_X.Name = "menu_right_chart_grid_X";
			menu_right_chart_grid_X.ShortcutKeyDisplayString = null;
			menu_right_chart_grid_X.Click += menu_right_chart_grid_X_Click;
			resources.ApplyResources(menu_right_chart_grid_Y, "menu_right_chart_grid_Y");
			menu_right_chart_grid_Y.BackgroundImage = null;
			menu_right_chart_grid_Y.Checked = true;
			menu_right_chart_grid_Y.CheckState = CheckState.Checked;
			menu_right_chart_grid_Y.Name = "menu_right_chart_grid_Y";
			menu_right_chart_grid_Y.ShortcutKeyDisplayString = null;
			menu_right_chart_grid_Y.Click += menu_right_chart_grid_Y_Click;
			DataGrid.AllowUserToAddRows = false;
			DataGrid.AllowUserToDeleteRows = false;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = Color.White;
			dataGridViewCellStyle.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = Color.Black;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.ActiveCaption;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.ActiveCaptionText;
			DataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			resources.ApplyResources(DataGrid, "DataGrid");
			DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			DataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			DataGrid.BackgroundColor = SystemColors.ButtonFace;
			DataGrid.BackgroundImage = null;
			DataGrid.BorderStyle = BorderStyle.Fixed3D;
			DataGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
			DataGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = Color.White;
			dataGridViewCellStyle2.Font = new Font("Tahoma", 9f);
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
			DataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			DataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			DataGrid.Columns.AddRange(Index, Time, Temperature, Fo);
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = Color.White;
			dataGridViewCellStyle3.Font = new Font("Tahoma", 9f);
			dataGridViewCellStyle3.ForeColor = Color.Black;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
			DataGrid.DefaultCellStyle = dataGridViewCellStyle3;
			DataGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
			DataGrid.Font = null;
			DataGrid.GridColor = SystemColors.ButtonFace;
			DataGrid.MultiSelect = false;
			DataGrid.Name = "DataGrid";
			DataGrid.ReadOnly = true;
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = Color.White;
			dataGridViewCellStyle4.Font = new Font("Tahoma", 9f);
			dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
			DataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			DataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			DataGrid.RowEnter += DataGrid_RowEnter;
			DataGrid.SelectionChanged += DataGrid_SelectionChanged;
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
			Index.DefaultCellStyle = dataGridViewCellStyle5;
			Index.FillWeight = 25f;
			resources.ApplyResources(Index, "Index");
			Index.Name = "Index";
			Index.ReadOnly = true;
			Index.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
			Time.DefaultCellStyle = dataGridViewCellStyle6;
			Time.FillWeight = 25f;
			resources.ApplyResources(Time, "Time");
			Time.Name = "Time";
			Time.ReadOnly = true;
			Time.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
			Temperature.DefaultCellStyle = dataGridViewCellStyle7;
			Temperature.FillWeight = 25f;
			resources.ApplyResources(Temperature, "Temperature");
			Temperature.Name = "Temperature";
			Temperature.ReadOnly = true;
			Temperature.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
			Fo.DefaultCellStyle = dataGridViewCellStyle8;
			Fo.FillWeight = 25f;
			resources.ApplyResources(Fo, "Fo");
			Fo.Name = "Fo";
			Fo.ReadOnly = true;
			Fo.SortMode = DataGridViewColumnSortMode.NotSortable;
			resources.ApplyResources(container_markers_data, "container_markers_data");
			container_markers_data.BackgroundImage = null;
			container_markers_data.BorderStyle = BorderStyle.Fixed3D;
			container_markers_data.Font = null;
			container_markers_data.Name = "container_markers_data";
			resources.ApplyResources(container_markers_data.Panel1, "container_markers_data.Panel1");
			container_markers_data.Panel1.BackgroundImage = null;
			container_markers_data.Panel1.Controls.Add(container_graph_table);
			container_markers_data.Panel1.Font = null;
			resources.ApplyResources(container_markers_data.Panel2, "container_markers_data.Panel2");
			container_markers_data.Panel2.BackgroundImage = null;
			container_markers_data.Panel2.Controls.Add(group_markers);
			container_markers_data.Panel2.Controls.Add(group_device_info);
			container_markers_data.Panel2.Controls.Add(group_statistical_data);
			container_markers_data.Panel2.Font = null;
			resources.ApplyResources(group_markers, "group_markers");
			group_markers.BackColor = Color.Transparent;
			group_markers.BackgroundImage = null;
			group_markers.Controls.Add(text_marker_y);
			group_markers.Controls.Add(text_marker_x);
			group_markers.ForeColor = Color.Black;
			group_markers.Name = "group_markers";
			group_markers.TabStop = false;
			resources.ApplyResources(text_marker_y, "text_marker_y");
			text_marker_y.BackColor = SystemColors.Info;
			text_marker_y.BackgroundImage = null;
			text_marker_y.Cursor = Cursors.Default;
			text_marker_y.ForeColor = Color.Red;
			text_marker_y.Name = "text_marker_y";
			text_marker_y.ReadOnly = true;
			text_marker_y.TabStop = false;
			resources.ApplyResources(text_marker_x, "text_marker_x");
			text_marker_x.BackColor = SystemColors.Info;
			text_marker_x.BackgroundImage = null;
			text_marker_x.Cursor = Cursors.Default;
			text_marker_x.Name = "text_marker_x";
			text_marker_x.ReadOnly = true;
			text_marker_x.TabStop = false;
			resources.ApplyResources(group_device_info, "group_device_info");
			group_device_info.BackgroundImage = null;
			group_device_info.Controls.Add(label_info_partnumber);
			group_device_info.Controls.Add(label_value_partnumber);
			group_device_info.Controls.Add(label_value_firmware);
			group_device_info.Controls.Add(label_value_released);
			group_device_info.Controls.Add(label_info_serial);
			group_device_info.Controls.Add(label_info_data);
			group_device_info.Controls.Add(label_value_serial);
			group_device_info.Controls.Add(label_info_datareleased);
			group_device_info.Controls.Add(label_info_firmware);
			group_device_info.Controls.Add(label_value_datasession);
			group_device_info.FlatStyle = FlatStyle.Flat;
			group_device_info.ForeColor = Color.Black;
			group_device_info.Name = "group_device_info";
			group_device_info.TabStop = false;
			resources.ApplyResources(label_info_partnumber, "label_info_partnumber");
			label_info_partnumber.Name = "label_info_partnumber";
			resources.ApplyResources(label_value_partnumber, "label_value_partnumber");
			label_value_partnumber.Name = "label_value_partnumber";
			resources.ApplyResources(label_value_firmware, "label_value_firmware");
			label_value_firmware.Name = "label_value_firmware";
			resources.ApplyResources(label_value_released, "label_value_released");
			label_value_released.Name = "label_value_released";
			resources.ApplyResources(label_info_serial, "label_info_serial");
			label_info_serial.Name = "label_info_serial";
			resources.ApplyResources(label_info_data, "label_info_data");
			label_info_data.Name = "label_info_data";
			resources.ApplyResources(label_value_serial, "label_value_serial");
			label_value_serial.Name = "label_value_serial";
			resources.ApplyResources(label_info_datareleased, "label_info_datareleased");
			label_info_datareleased.Name = "label_info_datareleased";
			resources.ApplyResources(label_info_firmware, "label_info_firmware");
			label_info_firmware.Name = "label_info_firmware";
			resources.ApplyResources(label_value_datasession, "label_value_datasession");
			label_value_datasession.FlatStyle = FlatStyle.Flat;
			label_value_datasession.Name = "label_value_datasession";
			resources.ApplyResources(group_statistical_data, "group_statistical_data");
			group_statistical_data.BackgroundImage = null;
			group_statistical_data.Controls.Add(label_value_min_temp);
			group_statistical_data.Controls.Add(label_temp_min);
			group_statistical_data.Controls.Add(label_value_max_temp);
			group_statistical_data.Controls.Add(label_value_min_time);
			group_statistical_data.Controls.Add(label_value_max_time);
			group_statistical_data.Controls.Add(label_temp_max);
			group_statistical_data.Controls.Add(label_time_min);
			group_statistical_data.Controls.Add(label_time_max);
			group_statistical_data.Controls.Add(label_value_deviation);
			group_statistical_data.Controls.Add(label_value_mean);
			group_statistical_data.Controls.Add(label_value_median);
			group_statistical_data.Controls.Add(label_deviation);
			group_statistical_data.Controls.Add(label_mean);
			group_statistical_data.Controls.Add(label_median);
			group_statistical_data.ForeColor = Color.Black;
			group_statistical_data.Name = "group_statistical_data";
			group_statistical_data.TabStop = false;
			resources.ApplyResources(label_value_min_temp, "label_value_min_temp");
			label_value_min_temp.Name = "label_value_min_temp";
			resources.ApplyResources(label_temp_min, "label_temp_min");
			label_temp_min.Name = "label_temp_min";
			resources.ApplyResources(label_value_max_temp, "label_value_max_temp");
			label_value_max_temp.Name = "label_value_max_temp";
			resources.ApplyResources(label_value_min_time, "label_value_min_time");
			label_value_min_time.Name = "label_value_min_time";
			resources.ApplyResources(label_value_max_time, "label_value_max_time");
			label_value_max_time.Name = "label_value_max_time";
			resources.ApplyResources(label_temp_max, "label_temp_max");
			label_temp_max.Name = "label_temp_max";
			resources.ApplyResources(label_time_min, "label_time_min");
			label_time_min.Name = "label_time_min";
			resources.ApplyResources(label_time_max, "label_time_max");
			label_time_max.Name = "label_time_max";
			resources.ApplyResources(label_value_deviation, "label_value_deviation");
			label_value_deviation.Name = "label_value_deviation";
			resources.ApplyResources(label_value_mean, "label_value_mean");
			label_value_mean.Name = "label_value_mean";
			resources.ApplyResources(label_value_median, "label_value_median");
			label_value_median.Name = "label_value_median";
			resources.ApplyResources(label_deviation, "label_deviation");
			label_deviation.Name = "label_deviation";
			resources.ApplyResources(label_mean, "label_mean");
			label_mean.Name = "label_mean";
			resources.ApplyResources(label_median, "label_median");
			label_median.Name = "label_median";
			resources.ApplyResources(menu_view_device_markers, "menu_view_device_markers");
			menu_view_device_markers.BackgroundImage = null;
			menu_view_device_markers.Name = "menu_view_device_markers";
			menu_view_device_markers.ShortcutKeyDisplayString = null;
			menu_view_device_markers.Click += menu_view_device_markers_Click;
			serialport_track.BaudRate = 19200;
			serialport_track.PortName = "COM5";
			serialport_track.ReadBufferSize = 100000;
			serialport_track.ReadTimeout = 500;
			serialport_track.WriteTimeout = 500;
			globaltime.Enabled = true;
			globaltime.Interval = 1000;
			globaltime.Tick += globaltime_Tick;
			resources.ApplyResources(BottomToolStripPanel, "BottomToolStripPanel");
			BottomToolStripPanel.BackgroundImage = null;
			BottomToolStripPanel.Font = null;
			BottomToolStripPanel.Name = "BottomToolStripPanel";
			BottomToolStripPanel.Orientation = Orientation.Horizontal;
			BottomToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			resources.ApplyResources(TopToolStripPanel, "TopToolStripPanel");
			TopToolStripPanel.BackgroundImage = null;
			TopToolStripPanel.Font = null;
			TopToolStripPanel.Name = "TopToolStripPanel";
			TopToolStripPanel.Orientation = Orientation.Horizontal;
			TopToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			resources.ApplyResources(RightToolStripPanel, "RightToolStripPanel");
			RightToolStripPanel.BackgroundImage = null;
			RightToolStripPanel.Font = null;
			RightToolStripPanel.Name = "RightToolStripPanel";
			RightToolStripPanel.Orientation = Orientation.Horizontal;
			RightToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			resources.ApplyResources(LeftToolStripPanel, "LeftToolStripPanel");
			LeftToolStripPanel.BackgroundImage = null;
			LeftToolStripPanel.Font = null;
			LeftToolStripPanel.Name = "LeftToolStripPanel";
			LeftToolStripPanel.Orientation = Orientation.Horizontal;
			LeftToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			resources.ApplyResources(ContentPanel, "ContentPanel");
			ContentPanel.BackgroundImage = null;
			ContentPanel.Font = null;
			imagelist.ImageStream = (ImageListStreamer)resources.GetObject("imagelist.ImageStream");
			imagelist.TransparentColor = Color.Transparent;
			imagelist.Images.SetKeyName(0, "clock_edit.png");
			imagelist.Images.SetKeyName(1, "page_attach.png");
			imagelist.Images.SetKeyName(2, "zoom.png");
			imagelist.Images.SetKeyName(3, "transmit.png");
			imagelist.Images.SetKeyName(4, "transmit_blue.png");
			imagelist.Images.SetKeyName(5, "page_white.png");
			imagelist.Images.SetKeyName(6, "error.png");
			resources.ApplyResources(tool, "tool");
			tool.BackColor = SystemColors.MenuBar;
			tool.BackgroundImage = null;
			tool.Font = null;
			tool.Items.AddRange(new ToolStripItem[15] { tool_bu_programar, tool_bu_leer, toolStripSeparator5, tool_bu_clear, tool_bu_zoom, tool_bu_zoom_reset, toolStripSeparator3, tool_bu_detect, tool_bu_getstatus, toolStripSeparator4, tool_bu_open,
				tool_bu_save, tool_bu_print, tool_bu_about, FileNametoolStrip });
			tool.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			tool.Name = "tool";
			tool.RenderMode = ToolStripRenderMode.System;
			resources.ApplyResources(tool_bu_programar, "tool_bu_programar");
			tool_bu_programar.BackgroundImage = null;
			tool_bu_programar.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_programar.Name = "tool_bu_programar";
			tool_bu_programar.Click += tool_bu_programar_Click;
			resources.ApplyResources(tool_bu_leer, "tool_bu_leer");
			tool_bu_leer.BackgroundImage = null;
			tool_bu_leer.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_leer.Name = "tool_bu_leer";
			tool_bu_leer.Click += tool_bu_leer_Click;
			resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
			toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(tool_bu_clear, "tool_bu_clear");
			tool_bu_clear.BackgroundImage = null;
			tool_bu_clear.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_clear.Name = "tool_bu_clear";
			tool_bu_clear.Click += menu_archivo_clear_Click;
			resources.ApplyResources(tool_bu_zoom, "tool_bu_zoom");
			tool_bu_zoom.BackgroundImage = null;
			tool_bu_zoom.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_zoom.Name = "tool_bu_zoom";
			tool_bu_zoom.Click += tool_bu_zoom_Click;
			resources.ApplyResources(tool_bu_zoom_reset, "tool_bu_zoom_reset");
			tool_bu_zoom_reset.BackgroundImage = null;
			tool_bu_zoom_reset.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_zoom_reset.Name = "tool_bu_zoom_reset";
			tool_bu_zoom_reset.Click += tool_bu_zoom_reset_Click;
			resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
			toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(tool_bu_detect, "tool_bu_detect");
			tool_bu_detect.BackgroundImage = null;
			tool_bu_detect.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_detect.Name = "tool_bu_detect";
			tool_bu_detect.Click += tool_bu_detect_Click;
			resources.ApplyResources(tool_bu_getstatus, "tool_bu_getstatus");
			tool_bu_getstatus.BackgroundImage = null;
			tool_bu_getstatus.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_getstatus.Name = "tool_bu_getstatus";
			tool_bu_getstatus.Click += tool_bu_getstatus_Click;
			resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
			toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(tool_bu_open, "tool_bu_open");
			tool_bu_open.BackgroundImage = null;
			tool_bu_open.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_open.Name = "tool_bu_open";
			tool_bu_open.Click += tool_bu_open_Click;
			resources.ApplyResources(tool_bu_save, "tool_bu_save");
			tool_bu_save.BackgroundImage = null;
			tool_bu_save.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_save.Name = "tool_bu_save";
			tool_bu_save.Click += tool_bu_save_Click;
			resources.ApplyResources(tool_bu_print, "tool_bu_print");
			tool_bu_print.BackgroundImage = null;
			tool_bu_print.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_print.Name = "tool_bu_print";
			tool_bu_print.Click += tool_bu_print_Click;
			resources.ApplyResources(tool_bu_about, "tool_bu_about");
			tool_bu_about.BackgroundImage = null;
			tool_bu_about.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tool_bu_about.Name = "tool_bu_about";
			tool_bu_about.Click += menu_help_about_Click;
			resources.ApplyResources(FileNametoolStrip, "FileNametoolStrip");
			FileNametoolStrip.ActiveLinkColor = SystemColors.Control;
			FileNametoolStrip.Alignment = ToolStripItemAlignment.Right;
			FileNametoolStrip.BackgroundImage = null;
			FileNametoolStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
			FileNametoolStrip.ForeColor = Color.Black;
			FileNametoolStrip.Name = "FileNametoolStrip";
			FileNametoolStrip.VisitedLinkColor = Color.Transparent;
			resources.ApplyResources(status, "status");
			status.BackgroundImage = null;
			status.Items.AddRange(new ToolStripItem[15] { status_labeldate, status_labeltime, status_separator, status_label_battery, status_battery, toolStripStatusLabel1, status_label_com, status_com, toolStripStatusLabel2, status_label_serial,
				status_serial_number, toolStripStatusLabel3, status_label_part, status_part_number, toolStripStatusLabel4 });
			status.Name = "status";
			status.Stretch = false;
			resources.ApplyResources(status_labeldate, "status_labeldate");
			status_labeldate.BackColor = SystemColors.ButtonFace;
			status_labeldate.BackgroundImage = null;
			status_labeldate.Name = "status_labeldate";
			resources.ApplyResources(status_labeltime, "status_labeltime");
			status_labeltime.BackColor = SystemColors.ButtonFace;
			status_labeltime.BackgroundImage = null;
			status_labeltime.Name = "status_labeltime";
			resources.ApplyResources(status_separator, "status_separator");
			status_separator.BackColor = Color.Transparent;
			status_separator.BackgroundImage = null;
			status_separator.ForeColor = Color.Gray;
			status_separator.Name = "status_separator";
			resources.ApplyResources(status_label_battery, "status_label_battery");
			status_label_battery.BackColor = Color.Transparent;
			status_label_battery.BackgroundImage = null;
			status_label_battery.Name = "status_label_battery";
			resources.ApplyResources(status_battery, "status_battery");
			status_battery.ActiveLinkColor = Color.Transparent;
			status_battery.BackColor = Color.Transparent;
			status_battery.BackgroundImage = null;
			status_battery.BorderStyle = Border3DStyle.Sunken;
			status_battery.Name = "status_battery";
			resources.ApplyResources(toolStripStatusLabel1, "toolStripStatusLabel1");
			toolStripStatusLabel1.BackColor = Color.Transparent;
			toolStripStatusLabel1.BackgroundImage = null;
			toolStripStatusLabel1.ForeColor = Color.Gray;
			toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			resources.ApplyResources(status_label_com, "status_label_com");
			status_label_com.BackColor = Color.Transparent;
			status_label_com.BackgroundImage = null;
			status_label_com.Name = "status_label_com";
			resources.ApplyResources(status_com, "status_com");
			status_com.ActiveLinkColor = Color.Transparent;
			status_com.BackColor = Color.Transparent;
			status_com.BackgroundImage = null;
			status_com.BorderStyle = Border3DStyle.Sunken;
			status_com.Name = "status_com";
			resources.ApplyResources(toolStripStatusLabel2, "toolStripStatusLabel2");
			toolStripStatusLabel2.BackColor = Color.Transparent;
			toolStripStatusLabel2.BackgroundImage = null;
			toolStripStatusLabel2.ForeColor = Color.Gray;
			toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			resources.ApplyResources(status_label_serial, "status_label_serial");
			status_label_serial.BackColor = Color.Transparent;
			status_label_serial.BackgroundImage = null;
			status_label_serial.Name = "status_label_serial";
			resources.ApplyResources(status_serial_number, "status_serial_number");
			status_serial_number.ActiveLinkColor = Color.Transparent;
			status_serial_number.BackColor = Color.Transparent;
			status_serial_number.BackgroundImage = null;
			status_serial_number.BorderStyle = Border3DStyle.Sunken;
			status_serial_number.Name = "status_serial_number";
			resources.ApplyResources(toolStripStatusLabel3, "toolStripStatusLabel3");
			toolStripStatusLabel3.BackColor = Color.Transparent;
			toolStripStatusLabel3.BackgroundImage = null;
			toolStripStatusLabel3.ForeColor = Color.Gray;
			toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			resources.ApplyResources(status_label_part, "status_label_part");
			status_label_part.BackColor = Color.Transparent;
			status_label_part.BackgroundImage = null;
			status_label_part.Name = "status_label_part";
			resources.ApplyResources(status_part_number, "status_part_number");
			status_part_number.ActiveLinkColor = Color.Transparent;
			status_part_number.BackColor = Color.Transparent;
			status_part_number.BackgroundImage = null;
			status_part_number.BorderStyle = Border3DStyle.Sunken;
			status_part_number.Name = "status_part_number";
			resources.ApplyResources(toolStripStatusLabel4, "toolStripStatusLabel4");
			toolStripStatusLabel4.BackColor = Color.Transparent;
			toolStripStatusLabel4.BackgroundImage = null;
			toolStripStatusLabel4.ForeColor = Color.Gray;
			toolStripStatusLabel4.Name = "toolStripStatusLabel4";
			resources.ApplyResources(menu, "menu");
			menu.BackColor = SystemColors.MenuBar;
			menu.BackgroundImage = null;
			menu.Font = null;
			menu.GripMargin = new Padding(0);
			menu.Items.AddRange(new ToolStripItem[6] { menu_archivo, menu_editar, menu_view, menu_chart, menu_options, menu_ayuda });
			menu.Name = "menu";
			menu.RenderMode = ToolStripRenderMode.Professional;
			resources.ApplyResources(menu_archivo, "menu_archivo");
			menu_archivo.BackgroundImage = null;
			menu_archivo.DropDownItems.AddRange(new ToolStripItem[8] { menu_archivo_programargarvarex, menu_archivo_leergarvarex, menu_archivo_clear, toolStripSeparator2, menu_archivo_open, menu_archivo_save, toolStripSeparator1, menu_archivo_salir });
			menu_archivo.Name = "menu_archivo";
			menu_archivo.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_archivo_programargarvarex, "menu_archivo_programargarvarex");
			menu_archivo_programargarvarex.BackgroundImage = null;
			menu_archivo_programargarvarex.Name = "menu_archivo_programargarvarex";
			menu_archivo_programargarvarex.ShortcutKeyDisplayString = null;
			menu_archivo_programargarvarex.Click += tool_bu_programar_Click;
			resources.ApplyResources(menu_archivo_leergarvarex, "menu_archivo_leergarvarex");
			menu_archivo_leergarvarex.BackgroundImage = null;
			menu_archivo_leergarvarex.Name = "menu_archivo_leergarvarex";
			menu_archivo_leergarvarex.ShortcutKeyDisplayString = null;
			menu_archivo_leergarvarex.Click += tool_bu_leer_Click;
			resources.ApplyResources(menu_archivo_clear, "menu_archivo_clear");
			menu_archivo_clear.BackgroundImage = null;
			menu_archivo_clear.Name = "menu_archivo_clear";
			menu_archivo_clear.ShortcutKeyDisplayString = null;
			menu_archivo_clear.Click += menu_archivo_clear_Click;
			resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
			toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(menu_archivo_open, "menu_archivo_open");
			menu_archivo_open.BackgroundImage = null;
			menu_archivo_open.Name = "menu_archivo_open";
			menu_archivo_open.ShortcutKeyDisplayString = null;
			menu_archivo_open.Click += tool_bu_open_Click;
			resources.ApplyResources(menu_archivo_save, "menu_archivo_save");
			menu_archivo_save.BackgroundImage = null;
			menu_archivo_save.Name = "menu_archivo_save";
			menu_archivo_save.ShortcutKeyDisplayString = null;
			menu_archivo_save.Click += tool_bu_save_Click;
			resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
			toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(menu_archivo_salir, "menu_archivo_salir");
			menu_archivo_salir.BackgroundImage = null;
			menu_archivo_salir.Name = "menu_archivo_salir";
			menu_archivo_salir.ShortcutKeyDisplayString = null;
			menu_archivo_salir.Click += menu_archivo_salir_Click;
			resources.ApplyResources(menu_editar, "menu_editar");
			menu_editar.BackgroundImage = null;
			menu_editar.DropDownItems.AddRange(new ToolStripItem[2] { menu_edit_export, printDataToolStripMenuItem });
			menu_editar.Name = "menu_editar";
			menu_editar.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_edit_export, "menu_edit_export");
			menu_edit_export.BackgroundImage = null;
			menu_edit_export.Name = "menu_edit_export";
			menu_edit_export.ShortcutKeyDisplayString = null;
			menu_edit_export.Click += menu_edit_export_Click;
			resources.ApplyResources(printDataToolStripMenuItem, "printDataToolStripMenuItem");
			printDataToolStripMenuItem.BackgroundImage = null;
			printDataToolStripMenuItem.Name = "printDataToolStripMenuItem";
			printDataToolStripMenuItem.ShortcutKeyDisplayString = null;
			printDataToolStripMenuItem.Click += tool_bu_print_Click;
			resources.ApplyResources(menu_view, "menu_view");
			menu_view.BackgroundImage = null;
			menu_view.DropDownItems.AddRange(new ToolStripItem[3] { menu_view_layout, menu_view_device_information_area, menu_view_decimal });
			menu_view.Name = "menu_view";
			menu_view.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_view_layout, "menu_view_layout");
			menu_view_layout.BackgroundImage = null;
			menu_view_layout.DropDownItems.AddRange(new ToolStripItem[2] { menu_view_layout_combo, menu_view_layout_fo });
			menu_view_layout.Name = "menu_view_layout";
			menu_view_layout.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_view_layout_combo, "menu_view_layout_combo");
			menu_view_layout_combo.DropDownStyle = ComboBoxStyle.DropDownList;
			menu_view_layout_combo.Name = "menu_view_layout_combo";
			menu_view_layout_combo.SelectedIndexChanged += menu_view_layout_combo_SelectedIndexChanged;
			resources.ApplyResources(menu_view_layout_fo, "menu_view_layout_fo");
			menu_view_layout_fo.BackgroundImage = null;
			menu_view_layout_fo.Name = "menu_view_layout_fo";
			menu_view_layout_fo.ShortcutKeyDisplayString = null;
			menu_view_layout_fo.Click += menu_view_layout_fo_Click;
			resources.ApplyResources(menu_view_device_information_area, "menu_view_device_information_area");
			menu_view_device_information_area.BackgroundImage = null;
			menu_view_device_information_area.DropDownItems.AddRange(new ToolStripItem[3] { menu_view_device_statistical, menu_view_device_information, menu_view_device_markers });
			menu_view_device_information_area.Name = "menu_view_device_information_area";
			menu_view_device_information_area.ShortcutKeyDisplayString = null;
			menu_view_device_information_area.Click += menu_view_device_information_area_Click;
			resources.ApplyResources(menu_view_device_statistical, "menu_view_device_statistical");
			menu_view_device_statistical.BackgroundImage = null;
			menu_view_device_statistical.Name = "menu_view_device_statistical";
			menu_view_device_statistical.ShortcutKeyDisplayString = null;
			menu_view_device_statistical.Click += menu_view_device_statistical_Click;
			resources.ApplyResources(menu_view_device_information, "menu_view_device_information");
			menu_view_device_information.BackgroundImage = null;
			menu_view_device_information.Name = "menu_view_device_information";
			menu_view_device_information.ShortcutKeyDisplayString = null;
			menu_view_device_information.Click += menu_view_device_information_Click;
			resources.ApplyResources(menu_view_decimal, "menu_view_decimal");
			menu_view_decimal.BackgroundImage = null;
			menu_view_decimal.DropDownItems.AddRange(new ToolStripItem[1] { menu_view_decimal_combo });
			menu_view_decimal.Name = "menu_view_decimal";
			menu_view_decimal.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_view_decimal_combo, "menu_view_decimal_combo");
			menu_view_decimal_combo.Name = "menu_view_decimal_combo";
			menu_view_decimal_combo.SelectedIndexChanged += menu_view_decimal_combo_SelectedIndexChanged;
			resources.ApplyResources(menu_chart, "menu_chart");
			menu_chart.BackgroundImage = null;
			menu_chart.DoubleClickEnabled = true;
			menu_chart.DropDownItems.AddRange(new ToolStripItem[2] { menu_chart_zoom, menu_chart_axes });
			menu_chart.Name = "menu_chart";
			menu_chart.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_chart_zoom, "menu_chart_zoom");
			menu_chart_zoom.BackgroundImage = null;
			menu_chart_zoom.DropDownItems.AddRange(new ToolStripItem[2] { menu_top_zoom_previous, menu_top_zoom_reset });
			menu_chart_zoom.Name = "menu_chart_zoom";
			menu_chart_zoom.ShortcutKeyDisplayString = null;
			menu_chart_zoom.Click += menu_chart_zoom_Click;
			resources.ApplyResources(menu_top_zoom_previous, "menu_top_zoom_previous");
			menu_top_zoom_previous.BackgroundImage = null;
			menu_top_zoom_previous.Name = "menu_top_zoom_previous";
			menu_top_zoom_previous.ShortcutKeyDisplayString = null;
			menu_top_zoom_previous.Click += menu_zoom_previous_Click;
			resources.ApplyResources(menu_top_zoom_reset, "menu_top_zoom_reset");
			menu_top_zoom_reset.BackgroundImage = null;
			menu_top_zoom_reset.Name = "menu_top_zoom_reset";
			menu_top_zoom_reset.ShortcutKeyDisplayString = null;
			menu_top_zoom_reset.Click += menu_zoom_reset_Click;
			resources.ApplyResources(menu_chart_axes, "menu_chart_axes");
			menu_chart_axes.BackgroundImage = null;
			menu_chart_axes.DropDownItems.AddRange(new ToolStripItem[2] { menu_axes_xaxis, menu_axes_yaxis });
			menu_chart_axes.Name = "menu_chart_axes";
			menu_chart_axes.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_axes_xaxis, "menu_axes_xaxis");
			menu_axes_xaxis.BackgroundImage = null;
			menu_axes_xaxis.DropDownItems.AddRange(new ToolStripItem[3] { menu_xaxis_grid, menu_xaxis_gridinterval, dateFormatToolStripMenuItem });
			menu_axes_xaxis.Name = "menu_axes_xaxis";
			menu_axes_xaxis.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_xaxis_grid, "menu_xaxis_grid");
			menu_xaxis_grid.BackgroundImage = null;
			menu_xaxis_grid.Checked = true;
			menu_xaxis_grid.CheckState = CheckState.Checked;
			menu_xaxis_grid.Name = "menu_xaxis_grid";
			menu_xaxis_grid.ShortcutKeyDisplayString = null;
			menu_xaxis_grid.Click += menu_xaxis_grid_Click;
			resources.ApplyResources(menu_xaxis_gridinterval, "menu_xaxis_gridinterval");
			menu_xaxis_gridinterval.BackgroundImage = null;
			menu_xaxis_gridinterval.DropDownItems.AddRange(new ToolStripItem[5] { Xaxis_grid_interval_time, combo_interval_grid_int_x, toolStripSeparator6, Xaxis_grid_interval_unit, combo_interval_grid_unit_x });
			menu_xaxis_gridinterval.Name = "menu_xaxis_gridinterval";
			menu_xaxis_gridinterval.ShortcutKeyDisplayString = null;
			resources.ApplyResources(Xaxis_grid_interval_time, "Xaxis_grid_interval_time");
			Xaxis_grid_interval_time.BackColor = SystemColors.InactiveCaptionText;
			Xaxis_grid_interval_time.BorderStyle = BorderStyle.None;
			Xaxis_grid_interval_time.ForeColor = Color.Black;
			Xaxis_grid_interval_time.Name = "Xaxis_grid_interval_time";
			Xaxis_grid_interval_time.ReadOnly = true;
			resources.ApplyResources(combo_interval_grid_int_x, "combo_interval_grid_int_x");
			combo_interval_grid_int_x.DropDownStyle = ComboBoxStyle.DropDownList;
			combo_interval_grid_int_x.Name = "combo_interval_grid_int_x";
			combo_interval_grid_int_x.SelectedIndexChanged += combo_interval_grid_int_x_SelectedIndexChanged;
			resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
			toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(Xaxis_grid_interval_unit, "Xaxis_grid_interval_unit");
			Xaxis_grid_interval_unit.BackColor = SystemColors.InactiveCaptionText;
			Xaxis_grid_interval_unit.BorderStyle = BorderStyle.None;
			Xaxis_grid_interval_unit.Name = "Xaxis_grid_interval_unit";
			Xaxis_grid_interval_unit.ReadOnly = true;
			resources.ApplyResources(combo_interval_grid_unit_x, "combo_interval_grid_unit_x");
			combo_interval_grid_unit_x.DropDownStyle = ComboBoxStyle.DropDownList;
			combo_interval_grid_unit_x.Name = "combo_interval_grid_unit_x";
			combo_interval_grid_unit_x.SelectedIndexChanged += combo_interval_grid_unit_x_SelectedIndexChanged;
			resources.ApplyResources(dateFormatToolStripMenuItem, "dateFormatToolStripMenuItem");
			dateFormatToolStripMenuItem.BackgroundImage = null;
			dateFormatToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[1] { combo_axis_dateformat });
			dateFormatToolStripMenuItem.Name = "dateFormatToolStripMenuItem";
			dateFormatToolStripMenuItem.ShortcutKeyDisplayString = null;
			resources.ApplyResources(combo_axis_dateformat, "combo_axis_dateformat");
			combo_axis_dateformat.DropDownStyle = ComboBoxStyle.DropDownList;
			combo_axis_dateformat.Name = "combo_axis_dateformat";
			combo_axis_dateformat.SelectedIndexChanged += combo_axis_dateformat_SelectedIndexChanged;
			resources.ApplyResources(menu_axes_yaxis, "menu_axes_yaxis");
			menu_axes_yaxis.BackgroundImage = null;
			menu_axes_yaxis.DropDownItems.AddRange(new ToolStripItem[3] { menu_yaxis_grid, menu_yaxis_scale, menu_yaxis_color });
			menu_axes_yaxis.Name = "menu_axes_yaxis";
			menu_axes_yaxis.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_yaxis_grid, "menu_yaxis_grid");
			menu_yaxis_grid.BackgroundImage = null;
			menu_yaxis_grid.Checked = true;
			menu_yaxis_grid.CheckState = CheckState.Checked;
			menu_yaxis_grid.Name = "menu_yaxis_grid";
			menu_yaxis_grid.ShortcutKeyDisplayString = null;
			menu_yaxis_grid.Click += menu_yaxis_grid_Click;
			resources.ApplyResources(menu_yaxis_scale, "menu_yaxis_scale");
			menu_yaxis_scale.BackgroundImage = null;
			menu_yaxis_scale.DropDownItems.AddRange(new ToolStripItem[2] { yaxis_scale_autoscale, yaxis_scale_define });
			menu_yaxis_scale.Name = "menu_yaxis_scale";
			menu_yaxis_scale.ShortcutKeyDisplayString = null;
			resources.ApplyResources(yaxis_scale_autoscale, "yaxis_scale_autoscale");
			yaxis_scale_autoscale.BackgroundImage = null;
			yaxis_scale_autoscale.Name = "yaxis_scale_autoscale";
			yaxis_scale_autoscale.ShortcutKeyDisplayString = null;
			yaxis_scale_autoscale.Click += yaxis_scale_autoscale_Click;
			resources.ApplyResources(yaxis_scale_define, "yaxis_scale_define");
			yaxis_scale_define.BackgroundImage = null;
			yaxis_scale_define.Name = "yaxis_scale_define";
			yaxis_scale_define.ShortcutKeyDisplayString = null;
			yaxis_scale_define.Click += yaxis_scale_define_Click;
			resources.ApplyResources(menu_yaxis_color, "menu_yaxis_color");
			menu_yaxis_color.BackgroundImage = null;
			menu_yaxis_color.Name = "menu_yaxis_color";
			menu_yaxis_color.ShortcutKeyDisplayString = null;
			menu_yaxis_color.Click += menu_yaxis_color_Click;
			resources.ApplyResources(menu_options, "menu_options");
			menu_options.BackgroundImage = null;
			menu_options.DropDownItems.AddRange(new ToolStripItem[8] { menu_options_portconfiguration, menu_options_directory, menu_options_language, menu_options_unit, menu_options_dateformat, toolStripSeparator7, programSettingsToolStripMenuItem, menu_options_database });
			menu_options.Name = "menu_options";
			menu_options.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_options_portconfiguration, "menu_options_portconfiguration");
			menu_options_portconfiguration.BackgroundImage = null;
			menu_options_portconfiguration.Name = "menu_options_portconfiguration";
			menu_options_portconfiguration.ShortcutKeyDisplayString = null;
			menu_options_portconfiguration.Click += menu_options_portconfiguration_Click;
			resources.ApplyResources(menu_options_directory, "menu_options_directory");
			menu_options_directory.BackgroundImage = null;
			menu_options_directory.Name = "menu_options_directory";
			menu_options_directory.ShortcutKeyDisplayString = null;
			menu_options_directory.Click += menu_options_directory_Click;
			resources.ApplyResources(menu_options_language, "menu_options_language");
			menu_options_language.BackgroundImage = null;
			menu_options_language.Name = "menu_options_language";
			menu_options_language.ShortcutKeyDisplayString = null;
			menu_options_language.Click += menu_options_language_Click;
			resources.ApplyResources(menu_options_unit, "menu_options_unit");
			menu_options_unit.BackgroundImage = null;
			menu_options_unit.DropDownItems.AddRange(new ToolStripItem[2] { menu_unit_celsius, menu_unit_farenheit });
			menu_options_unit.Name = "menu_options_unit";
			menu_options_unit.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_unit_celsius, "menu_unit_celsius");
			menu_unit_celsius.BackgroundImage = null;
			menu_unit_celsius.Checked = true;
			menu_unit_celsius.CheckState = CheckState.Checked;
			menu_unit_celsius.Name = "menu_unit_celsius";
			menu_unit_celsius.ShortcutKeyDisplayString = null;
			menu_unit_celsius.Click += menu_unit_Click;
			resources.ApplyResources(menu_unit_farenheit, "menu_unit_farenheit");
			menu_unit_farenheit.BackgroundImage = null;
			menu_unit_farenheit.Name = "menu_unit_farenheit";
			menu_unit_farenheit.ShortcutKeyDisplayString = null;
			menu_unit_farenheit.Click += menu_unit_Click;
			resources.ApplyResources(menu_options_dateformat, "menu_options_dateformat");
			menu_options_dateformat.BackgroundImage = null;
			menu_options_dateformat.DropDownItems.AddRange(new ToolStripItem[1] { combo_program_dateformat });
			menu_options_dateformat.Name = "menu_options_dateformat";
			menu_options_dateformat.ShortcutKeyDisplayString = null;
			resources.ApplyResources(combo_program_dateformat, "combo_program_dateformat");
			combo_program_dateformat.DropDownStyle = ComboBoxStyle.DropDownList;
			combo_program_dateformat.Name = "combo_program_dateformat";
			combo_program_dateformat.SelectedIndexChanged += combo_program_dateformat_SelectedIndexChanged;
			resources.ApplyResources(toolStripSeparator7, "toolStripSeparator7");
			toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(programSettingsToolStripMenuItem, "programSettingsToolStripMenuItem");
			programSettingsToolStripMenuItem.BackgroundImage = null;
			programSettingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[2] { iconlog_settings_program, iconlog_settings_fo });
			programSettingsToolStripMenuItem.Name = "programSettingsToolStripMenuItem";
			programSettingsToolStripMenuItem.ShortcutKeyDisplayString = null;
			resources.ApplyResources(iconlog_settings_program, "iconlog_settings_program");
			iconlog_settings_program.BackgroundImage = null;
			iconlog_settings_program.Name = "iconlog_settings_program";
			iconlog_settings_program.ShortcutKeyDisplayString = null;
			iconlog_settings_program.Click += iconlog_settings_program_Click;
			resources.ApplyResources(iconlog_settings_fo, "iconlog_settings_fo");
			iconlog_settings_fo.BackgroundImage = null;
			iconlog_settings_fo.Name = "iconlog_settings_fo";
			iconlog_settings_fo.ShortcutKeyDisplayString = null;
			iconlog_settings_fo.Click += iconlog_settings_fo_Click;
			resources.ApplyResources(menu_options_database, "menu_options_database");
			menu_options_database.BackgroundImage = null;
			menu_options_database.Name = "menu_options_database";
			menu_options_database.ShortcutKeyDisplayString = null;
			menu_options_database.Click += menu_options_database_Click;
			resources.ApplyResources(menu_ayuda, "menu_ayuda");
			menu_ayuda.BackgroundImage = null;
			menu_ayuda.DropDownItems.AddRange(new ToolStripItem[2] { menu_help_about, debugToolStripMenuItem });
			menu_ayuda.Name = "menu_ayuda";
			menu_ayuda.ShortcutKeyDisplayString = null;
			resources.ApplyResources(menu_help_about, "menu_help_about");
			menu_help_about.BackgroundImage = null;
			menu_help_about.Name = "menu_help_about";
			menu_help_about.ShortcutKeyDisplayString = null;
			menu_help_about.Click += menu_help_about_Click;
			resources.ApplyResources(debugToolStripMenuItem, "debugToolStripMenuItem");
			debugToolStripMenuItem.BackgroundImage = null;
			debugToolStripMenuItem.Name = "debugToolStripMenuItem";
			debugToolStripMenuItem.ShortcutKeyDisplayString = null;
			debugToolStripMenuItem.Click += debugToolStripMenuItem_Click;
			resources.ApplyResources(openfile, "openfile");
			openfile.FileOk += openfile_FileOk;
			resources.ApplyResources(savefile, "savefile");
			savefile.FileOk += savefile_FileOk;
			backgroundwork_status.WorkerReportsProgress = true;
			backgroundwork_status.WorkerSupportsCancellation = true;
			backgroundwork_status.DoWork += back_DoWork;
			backgroundwork_status.RunWorkerCompleted += back_RunWorkerCompleted;
			backgroundwork_status.ProgressChanged += back_ProgressChanged;
			backgroundwork_read.WorkerReportsProgress = true;
			backgroundwork_read.WorkerSupportsCancellation = true;
			backgroundwork_read.DoWork += backgroundwork_read_DoWork;
			backgroundwork_read.RunWorkerCompleted += backgroundwork_read_RunWorkerCompleted;
			backgroundwork_read.ProgressChanged += backgroundwork_read_ProgressChanged;
			resources.ApplyResources(folderbrowse, "folderbrowse");
			backgroundwork_autodetect.WorkerReportsProgress = true;
			backgroundwork_autodetect.WorkerSupportsCancellation = true;
			backgroundwork_autodetect.DoWork += backgroundwork_autodetect_DoWork;
			backgroundwork_autodetect.RunWorkerCompleted += backgroundwork_autodetect_RunWorkerCompleted;
			backgroundwork_autodetect.ProgressChanged += backgroundwork_autodetect_ProgressChanged;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			AutoValidate = AutoValidate.Disable;
			BackColor = Color.White;
			BackgroundImage = null;
			Controls.Add(container_markers_data);
			Controls.Add(tool);
			Controls.Add(menu);
			Controls.Add(status);
			ForeColor = Color.Black;
			Name = "Main_Window";
			WindowState = FormWindowState.Maximized;
			Load += Main_Window_Load;
			FormClosed += Main_Window_FormClosed;
			container_graph_table.Panel1.ResumeLayout(false);
			container_graph_table.Panel2.ResumeLayout(false);
			container_graph_table.ResumeLayout(false);
			((ISupportInitialize)chart_main).EndInit();
			menu_right_chart.ResumeLayout(false);
			((ISupportInitialize)DataGrid).EndInit();
			container_markers_data.Panel1.ResumeLayout(false);
			container_markers_data.Panel2.ResumeLayout(false);
			container_markers_data.ResumeLayout(false);
			group_markers.ResumeLayout(false);
			group_markers.PerformLayout();
			group_device_info.ResumeLayout(false);
			group_device_info.PerformLayout();
			group_statistical_data.ResumeLayout(false);
			group_statistical_data.PerformLayout();
			tool.ResumeLayout(false);
			tool.PerformLayout();
			status.ResumeLayout(false);
			status.PerformLayout();
			menu.ResumeLayout(false);
			menu.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Builds the form's runtime state. The culture-named resource set is created first because
		/// every later label and error box reads from LanRes, the catch block's too; Program
		/// starts only in a culture that has one.
		/// </summary>
		private void Main_Window_Load(object sender, EventArgs e)
		{
			// Any exception in this block skips the rest of the setup, including
			// Load_Project_Settings, and is reported in a message box.
			try
			{
				info = Thread.CurrentThread.CurrentUICulture;
				// The resource base name is the namespace plus the UI culture name, so there is
				// one embedded resource set per culture name.
				LanRes = new ResourceManager("CytaVo." + info.ToString(), Assembly.GetAssembly(typeof(Main_Window)));
				// The designer sets only the label fonts; the title font of the temperature axis
				// is set here.
				Font font = new Font("Tahoma", 10f, FontStyle.Regular);
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY.TitleFont = font;
				// The order of these items matters. combo_interval_grid_unit_x_SelectedIndexChanged
				// treats index 0 (Auto) as "reset the numeric interval too", and the selected item is
				// cast straight back to DateTimeIntervalType.
				combo_interval_grid_unit_x.Items.Add(DateTimeIntervalType.Auto);
				combo_interval_grid_unit_x.Items.Add(DateTimeIntervalType.Seconds);
				combo_interval_grid_unit_x.Items.Add(DateTimeIntervalType.Minutes);
				combo_interval_grid_unit_x.Items.Add(DateTimeIntervalType.Hours);
				combo_interval_grid_unit_x.Items.Add(DateTimeIntervalType.Days);
				combo_interval_grid_unit_x.Items.Add(DateTimeIntervalType.Weeks);
				// Index 0 is the string "Auto", and every other item is a boxed double.
				// combo_interval_grid_int_x_SelectedIndexChanged relies on this and casts only
				// non-zero indexes to double.
				combo_interval_grid_int_x.Items.Add("Auto");
				combo_interval_grid_int_x.Items.Add(1.0);
				combo_interval_grid_int_x.Items.Add(5.0);
				combo_interval_grid_int_x.Items.Add(10.0);
				combo_interval_grid_int_x.Items.Add(15.0);
				combo_interval_grid_int_x.Items.Add(20.0);
				combo_interval_grid_int_x.Items.Add(30.0);
				// Selecting index 0 on the unit combo raises its handler, which already sets the
				// interval combo to 0 and the grid interval to 0.0. The next line therefore
				// changes nothing and raises no second event.
				combo_interval_grid_unit_x.SelectedIndex = 0;
				combo_interval_grid_int_x.SelectedIndex = 0;
				// These strings are .NET custom date formats. They are used as the chart axis
				// label format and are wrapped as "{0:...}" for the table's time column, so any
				// new entry must be a valid format string.
				combo_axis_dateformat.Items.Add("HH");
				combo_axis_dateformat.Items.Add("HH:mm");
				combo_axis_dateformat.Items.Add("HH:mm:ss");
				combo_axis_dateformat.Items.Add("dd/MM/yy");
				combo_axis_dateformat.Items.Add("MM/dd/yy");
				combo_axis_dateformat.Items.Add("dd-MM-yy");
				combo_axis_dateformat.Items.Add("MM-dd-yy");
				combo_axis_dateformat.Items.Add("dd/MM/yyyy");
				combo_axis_dateformat.Items.Add("MM/dd/yyyy");
				combo_axis_dateformat.Items.Add("dd-MM-yyyy");
				combo_axis_dateformat.Items.Add("MM-dd-yyyy");
				combo_axis_dateformat.Items.Add("HH:mm:ss - dd/MM/yyyy");
				combo_axis_dateformat.Items.Add("HH:mm:ss - MM/dd/yyyy");
				combo_axis_dateformat.Items.Add("dd/MM/yyyy - HH:mm:ss");
				combo_axis_dateformat.Items.Add("MM/dd/yyyy - HH:mm:ss");
				combo_axis_dateformat.Items.Add("HH:mm:ss - dd-MM-yyyy");
				combo_axis_dateformat.Items.Add("HH:mm:ss - MM-dd-yyyy");
				combo_axis_dateformat.Items.Add("dd-MM-yyyy - HH:mm:ss");
				combo_axis_dateformat.Items.Add("MM-dd-yyyy - HH:mm:ss");
				combo_axis_dateformat.Items.Add("HH:mm - dd/MM/yyyy");
				combo_axis_dateformat.Items.Add("HH:mm - MM/dd/yyyy");
				combo_axis_dateformat.Items.Add("dd/MM/yyyy - HH:mm");
				combo_axis_dateformat.Items.Add("MM/dd/yyyy - HH:mm");
				combo_axis_dateformat.Items.Add("HH:mm - dd-MM-yyyy");
				combo_axis_dateformat.Items.Add("HH:mm - MM-dd-yyyy");
				combo_axis_dateformat.Items.Add("dd-MM-yyyy - HH:mm");
				combo_axis_dateformat.Items.Add("MM-dd-yyyy - HH:mm");
				combo_axis_dateformat.Items.Add("HH - dd/MM/yyyy");
				combo_axis_dateformat.Items.Add("HH - MM/dd/yyyy");
				combo_axis_dateformat.Items.Add("dd/MM/yyyy - HH");
				combo_axis_dateformat.Items.Add("MM/dd/yyyy - HH");
				combo_axis_dateformat.Items.Add("HH - dd-MM-yyyy");
				combo_axis_dateformat.Items.Add("HH - MM-dd-yyyy");
				combo_axis_dateformat.Items.Add("dd-MM-yyyy - HH");
				combo_axis_dateformat.Items.Add("MM-dd-yyyy - HH");
				// The program date format is passed to Program_Dlg as a plain string and persisted
				// on every change.
				combo_program_dateformat.Items.Add("dd/MM/yyyy");
				combo_program_dateformat.Items.Add("dd-MM-yyyy");
				combo_program_dateformat.Items.Add("MM/dd/yyyy");
				combo_program_dateformat.Items.Add("MM-dd-yyyy");
				combo_program_dateformat.Items.Add("yyyy/MM/dd");
				combo_program_dateformat.Items.Add("yyyy-MM-dd");
				combo_program_dateformat.Items.Add("yyyy/MMM/dd");
				combo_program_dateformat.Items.Add("yyyy-MMM-dd");
				// The layout combo indexes 0, 1 and 2 map to chart only, table only, and both in
				// menu_view_layout_combo_SelectedIndexChanged. Keep this order if entries are
				// added.
				menu_view_layout_combo.Items.Add(LanRes.GetString("layout_chart"));
				menu_view_layout_combo.Items.Add(LanRes.GetString("layout_table"));
				menu_view_layout_combo.Items.Add(LanRes.GetString("layout_chart_table"));
				// The decimal count is kept as a string because it is spliced into "{0:N" + n +
				// "}". For example, "2" gives "{0:N2}", so 3.14159 shows as 3.14.
				menu_view_decimal_combo.Items.Add("0");
				menu_view_decimal_combo.Items.Add("1");
				menu_view_decimal_combo.Items.Add("2");
				menu_view_decimal_combo.Items.Add("3");
				menu_view_decimal_combo.Items.Add("4");
				// Filled once here so the status bar shows the clock before globaltime's first
				// tick, one second later.
				status_labeltime.Text = DateTime.Now.ToLongTimeString();
				status_labeldate.Text = DateTime.Now.ToShortDateString();
				string directory = Environment.CurrentDirectory;
				// All data folders sit under the current working directory, not the executable's
				// folder. Starting the program from another directory moves them.
				// Directory.CreateDirectory is a no-op for folders that already exist.
				path_root = directory + "\\AppData";
				path_tables = directory + "\\AppData\\Tables";
				path_id = directory + "\\AppData\\ID";
				path_data = directory + "\\AppData\\DataBase";
				path_data_key = directory + "\\AppData\\DataBase\\Key";
				path_data_data = directory + "\\AppData\\DataBase\\Data";
				Directory.CreateDirectory(path_tables);
				Directory.CreateDirectory(path_id);
				Directory.CreateDirectory(path_data);
				Directory.CreateDirectory(path_data_key);
				Directory.CreateDirectory(path_data_data);
				// Clears the status words before any device read, so the battery and serial labels
				// have defined values.
				battery_level_status = 0u;
				adn_status = 0u;
				battery_time_low_status = 0u;
				battery_time_high_status = 0u;
				index_samples_status = 0u;
				samples_rate_status = 0u;
				time_start_low_status = 0u;
				time_start_high_status = 0u;
				flag_read_status = 0u;
				// The unit suffix is read from the menu check state before Load_Project_Settings
				// runs. At this point it reflects the designer default of Celsius, not the saved
				// setting.
				string unit = ((!menu_unit_celsius.Checked) ? " ºF" : " ºC");
				// Column headers come from the language resources; the temperature header is
				// rebuilt in fill_data_table whenever the unit changes.
				DataGrid.Columns[0].HeaderText = LanRes.GetString("grid_index");
				DataGrid.Columns[1].HeaderText = LanRes.GetString("grid_time");
				DataGrid.Columns[2].HeaderText = LanRes.GetString("grid_temperature") + unit;
				DataGrid.Columns[3].HeaderText = "Fo";
				// The splitter handlers are attached before the saved distances are applied below.
				// Restoring those distances therefore fires them and writes the same values back
				// to Settings.
				container_markers_data.SplitterMoved += container_markers_data_SplitterMoved;
				container_graph_table.SplitterMoved += container_graph_table_SplitterMoved;
				// Runs before Load_Project_Settings restores the three view check states, so the
				// collapse state set here follows the designer's check marks.
				check_device_information_area();
				DataBase = new CDataBaseManager();
				// Hidden at start because no file is loaded; warningDataNotSaved prompts only
				// while data is shown, so nothing is asked before the first load.
				FileNametoolStrip.Visible = false;
				// Called last because the handlers it triggers need LanRes, the filled combo boxes
				// and the attached splitter handlers.
				Load_Project_Settings();
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Applies persisted settings to the port and the UI. Each assignment can raise
		/// selection-changed handlers, so settings are written back as the controls are set.
		/// </summary>
		private void Load_Project_Settings()
		{
			// A single try covers the whole method, so the first assignment that throws skips
			// every setting after it.
			try
			{
				serialport_track.PortName = Settings.PortName;
				serialport_track.BaudRate = Settings.BaudRate;
				serialport_track.Parity = Settings.Parity;
				serialport_track.StopBits = Settings.StopBits;
				// The status bar shows the port taken from Settings even before any device has
				// answered on it.
				status_com.Text = serialport_track.PortName;
				// The protocol object shares this SerialPort instance. Any later port change must
				// reassign it, which is why the port dialog and autodetect do the same.
				GarvaRex.m_serialPort = serialport_track;
				// Settings.Unit is true for Celsius and false for Fahrenheit throughout this
				// class.
				if (Settings.Unit)
				{
					menu_unit_celsius.Checked = true;
					menu_unit_farenheit.Checked = false;
				}
				else
				{
					menu_unit_celsius.Checked = false;
					menu_unit_farenheit.Checked = true;
				}
				dialog_color_yaxis.Color = Settings.YColor;
				Change_Color(dialog_color_yaxis.Color);
				// Assigning SelectedItem raises combo_axis_dateformat_SelectedIndexChanged,
				// which also stores the value back into Settings. If the saved string is not in
				// the list, nothing is selected.
				combo_axis_dateformat.SelectedItem = Settings.DateFormat_axis;
				// Raises combo_program_dateformat_SelectedIndexChanged, which saves Settings to
				// disk right away.
				combo_program_dateformat.SelectedItem = Settings.DateFormat_program;
				// Raises menu_view_layout_combo_SelectedIndexChanged, which stores the index back
				// and collapses the panels. A stored value outside -1 to 2 throws
				// ArgumentOutOfRangeException, which the catch below reports.
				menu_view_layout_combo.SelectedIndex = Settings.View_layout;
				// The literal "Default" is a sentinel meaning "use the working directory" rather
				// than a real path.
				if (Settings.InitialDirectory == "Default")
				{
					openfile.InitialDirectory = Environment.CurrentDirectory;
					savefile.InitialDirectory = Environment.CurrentDirectory;
					folderbrowse.SelectedPath = Environment.CurrentDirectory;
				}
				else
				{
					openfile.InitialDirectory = Settings.InitialDirectory;
					savefile.InitialDirectory = Settings.InitialDirectory;
					folderbrowse.SelectedPath = Settings.InitialDirectory;
				}
				// RestoreDirectory brings the process working directory back after each dialog.
				// The AppData folders and the export icon are built from
				// Environment.CurrentDirectory, so this keeps those paths stable.
				openfile.RestoreDirectory = true;
				savefile.RestoreDirectory = true;
				// Setting Checked directly does not run the Click handlers, so no group is shown
				// here; plot_chart decides visibility when data arrives.
				menu_view_device_statistical.Checked = Settings.Statsitical_state;
				menu_view_device_markers.Checked = Settings.Markers_state;
				menu_view_device_information.Checked = Settings.Info_state;
				menu_view_layout_fo.Checked = Settings.Fo_state;
				// A stored distance of 0 means "never saved". The first run then splits the graph
				// and table evenly, for example 1200 px wide gives 600.
				if (Settings.container_graph_splitter != 0)
				{
					container_graph_table.SplitterDistance = Settings.container_graph_splitter;
				}
				else
				{
					container_graph_table.SplitterDistance = container_graph_table.Size.Width / 2;
				}
				// With no saved distance, the lower panel's size is derived from group_markers.
				// The expression mixes its width into a height, so the result depends on the
				// designer size of that group box.
				if (Settings.container_mark_splitter != 0)
				{
					container_markers_data.SplitterDistance = Settings.container_mark_splitter;
				}
				else
				{
					// Raises ArgumentOutOfRangeException, caught below, if the result falls
					// outside the splitter's allowed range.
					container_markers_data.SplitterDistance = container_markers_data.Size.Height - group_markers.Size.Width - group_markers.Size.Width / 5;
				}
				if (Settings.Fo_state)
				{
					// The Fo series and table column start in the saved state;
					// menu_view_layout_fo_Click toggles them later.
					chart_main.Series["Fo"].Enabled = true;
				}
				else
				{
					chart_main.Series["Fo"].Enabled = false;
				}
				DataGrid.Columns[3].Visible = Settings.Fo_state;
				// SelectedItem is matched by string equality against "0" to "4". This raises
				// menu_view_decimal_combo_SelectedIndexChanged, which sets the axis label formats.
				menu_view_decimal_combo.SelectedItem = Settings.Decimals;
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Runs once a second; the labels use the short date and long time patterns of the current
		/// culture.
		/// </summary>
		private void globaltime_Tick(object sender, EventArgs e)
		{
			status_labeltime.Text = DateTime.Now.ToLongTimeString();
			status_labeldate.Text = DateTime.Now.ToShortDateString();
		}

		/// <summary>
		/// Hands the program dialog the shared port and the chosen date format string.
		/// </summary>
		private void tool_bu_programar_Click(object sender, EventArgs e)
		{
			using (Program_Dlg program_Dlg = new Program_Dlg(Settings, (string)combo_program_dateformat.SelectedItem))
			{
				// The dialog's own protocol object is given this form's port, so both objects
				// drive one SerialPort.
				program_Dlg.GarvaRex.m_serialPort = serialport_track;
				program_Dlg.ShowDialog();
			}
		}

		private void tool_bu_leer_Click(object sender, EventArgs e)
		{
			try
			{
				// Dlg is recreated before each run because the previous dialog was closed when its
				// worker completed, and disposed once its ShowDialog returned.
				if (CheckBackground())
				{
					Dlg = new DetectionDlg();
					// RunWorkerAsync would throw InvalidOperationException on a busy worker;
					// CheckBackground has already ruled that out.
					backgroundwork_read.RunWorkerAsync();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void tool_bu_open_Click(object sender, EventArgs e)
		{
			try
			{
				// Clears the previous name. Loading happens in openfile_FileOk, which the dialog
				// raises before it closes.
				openfile.FileName = null;
				openfile.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void tool_bu_save_Click(object sender, EventArgs e)
		{
			// With neither chart nor table visible there is no session, so the save dialog is not
			// offered.
			if (chart_main.Visible || DataGrid.Visible)
			{
				savefile.FileName = null;
				savefile.ShowDialog();
			}
		}

		/// <summary>
		/// Writes the plotted session plus the device labels to the chosen file. On success, the
		/// file name label is shown, and warningDataNotSaved treats that as the "saved" marker.
		/// </summary>
		private void savefile_FileOk(object sender, CancelEventArgs e)
		{
			try
			{
				// Passed to the writer as the file's unit flag, true for Celsius, and
				// openfile_FileOk reads the same flag back.
				bool unit = menu_unit_celsius.Checked;
				// The count passed is the last index (Length - 1), not the number of samples. An
				// empty array here gives uint wrap-around.
				if (!SW.WriteDataIconSaveDialogHASH(savefile.FileName, timetable_plot, (uint)(valor_temperatura_final_plot.Length - 1), valor_temperatura_final_plot, unit, label_value_firmware.Text, label_value_serial.Text, label_value_partnumber.Text, label_value_released.Text, label_value_datasession.Text))
				{
					MessageBox.Show(LanRes.GetString("error_writing_file"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// Showing the label marks the session as saved for warningDataNotSaved.
				FileNametoolStrip.Visible = true;
				FileNametoolStrip.Text = savefile.FileName;
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void tool_bu_detect_Click(object sender, EventArgs e)
		{
			if (CheckBackground())
			{
				Dlg = new DetectionDlg();
				// The argument false is passed to back_DoWork as e.Argument.
				backgroundwork_status.RunWorkerAsync(false);
			}
		}

		private void tool_bu_getstatus_Click(object sender, EventArgs e)
		{
			if (CheckBackground())
			{
				Dlg = new DetectionDlg();
				// Starts the port search; the result message and any new port settings come from
				// backgroundwork_autodetect_RunWorkerCompleted.
				backgroundwork_autodetect.RunWorkerAsync();
			}
		}

		/// <summary>
		/// The button's current check state is read as "zoom is on", and the handler flips zoom on
		/// every axis and keeps all three zoom controls in step.
		/// </summary>
		private void tool_bu_zoom_Click(object sender, EventArgs e)
		{
			// Nothing changes while the chart is hidden, so the controls cannot get out of sync
			// with the axes.
			if (tool_bu_zoom.Checked)
			{
				if (chart_main.Visible)
				{
					// Zoom off: none of the three axes accepts a range selection, and a
					// transparent selection colour hides the rubber band.
					chart_main.ChartAreas["ChartArea_Temperature"].AxisX.ScaleView.Zoomable = false;
					chart_main.ChartAreas["ChartArea_Temperature"].AxisY.ScaleView.Zoomable = false;
					chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.ScaleView.Zoomable = false;
					chart_main.ChartAreas["ChartArea_Temperature"].CursorY.SelectionColor = Color.Transparent;
					chart_main.ChartAreas["ChartArea_Temperature"].CursorX.SelectionColor = Color.Transparent;
					menu_chart_zoom.Checked = false;
					menu_right_chart_zoom.Checked = false;
					tool_bu_zoom.Checked = false;
				}
			}
			else if (chart_main.Visible)
			{
				// Zoom on: dragging over the chart selects a range on X and on both Y axes, drawn
				// in LightSalmon, and that range becomes the new view.
				chart_main.ChartAreas["ChartArea_Temperature"].AxisX.ScaleView.Zoomable = true;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY.ScaleView.Zoomable = true;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.ScaleView.Zoomable = true;
				chart_main.ChartAreas["ChartArea_Temperature"].CursorY.SelectionColor = Color.LightSalmon;
				chart_main.ChartAreas["ChartArea_Temperature"].CursorX.SelectionColor = Color.LightSalmon;
				menu_chart_zoom.Checked = true;
				menu_right_chart_zoom.Checked = true;
				tool_bu_zoom.Checked = true;
			}
		}

		private void tool_bu_zoom_reset_Click(object sender, EventArgs e)
		{
			// ZoomReset(0) discards the whole zoom history. menu_zoom_previous_Click uses
			// ZoomReset(1) to undo one step.
			chart_main.ChartAreas["ChartArea_Temperature"].AxisX.ScaleView.ZoomReset(0);
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY.ScaleView.ZoomReset(0);
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.ScaleView.ZoomReset(0);
		}

		private void tool_bu_print_Click(object sender, EventArgs e)
		{
			// StartDialog returning false leads to page configuration.
			if (chart_main.Visible || DataGrid.Visible)
			{
				ManagerPrinter managerPrinter = new ManagerPrinter();
				managerPrinter.LoadData(chart_main, DataGrid, timetable_plot, valor_temperatura_final_plot);
				managerPrinter.LoadInfo(LanRes, Settings.Unit, label_value_firmware.Text, label_value_serial.Text, label_value_partnumber.Text, label_value_released.Text, label_value_datasession.Text);
				if (!managerPrinter.StartDialog())
				{
					managerPrinter.ConfigurePages();
				}
			}
		}

		private void menu_archivo_salir_Click(object sender, EventArgs e)
		{
			// Closing raises Main_Window_FormClosed, which offers to save and then writes
			// Settings.
			Close();
		}

		/// <summary>
		/// Refused while a worker is busy, so the port is not reconfigured in the middle of a
		/// transfer.
		/// </summary>
		private void menu_options_portconfiguration_Click(object sender, EventArgs e)
		{
			if (!CheckBackground())
			{
				return;
			}
			try
			{
				// The dialog receives the same SerialPort object, not a copy of its values.
				using (Port_Configuration port_Configuration = new Port_Configuration(serialport_track))
				{
					port_Configuration.ShowDialog();
					// The dialog edits serialport_track in place. Its settings are re-read and
					// persisted whether or not the dialog was confirmed.
					GarvaRex.m_serialPort = serialport_track;
					status_com.Text = serialport_track.PortName;
					Settings.PortName = serialport_track.PortName;
					Settings.BaudRate = serialport_track.BaudRate;
					Settings.Parity = serialport_track.Parity;
					Settings.StopBits = serialport_track.StopBits;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Same toggle as tool_bu_zoom_Click, keyed on the menu item's check state instead
		/// of the button's.
		/// </summary>
		private void menu_chart_zoom_Click(object sender, EventArgs e)
		{
			// This handler is also wired to the chart's context-menu zoom item, so all three zoom
			// controls change together whichever one is used.
			if (menu_chart_zoom.Checked)
			{
				if (chart_main.Visible)
				{
					chart_main.ChartAreas["ChartArea_Temperature"].AxisX.ScaleView.Zoomable = false;
					chart_main.ChartAreas["ChartArea_Temperature"].AxisY.ScaleView.Zoomable = false;
					chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.ScaleView.Zoomable = false;
					chart_main.ChartAreas["ChartArea_Temperature"].CursorY.SelectionColor = Color.Transparent;
					chart_main.ChartAreas["ChartArea_Temperature"].CursorX.SelectionColor = Color.Transparent;
					menu_chart_zoom.Checked = false;
					menu_right_chart_zoom.Checked = false;
					tool_bu_zoom.Checked = false;
				}
			}
			else if (chart_main.Visible)
			{
				chart_main.ChartAreas["ChartArea_Temperature"].AxisX.ScaleView.Zoomable = true;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY.ScaleView.Zoomable = true;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.ScaleView.Zoomable = true;
				chart_main.ChartAreas["ChartArea_Temperature"].CursorY.SelectionColor = Color.LightSalmon;
				chart_main.ChartAreas["ChartArea_Temperature"].CursorX.SelectionColor = Color.LightSalmon;
				menu_chart_zoom.Checked = true;
				menu_right_chart_zoom.Checked = true;
				tool_bu_zoom.Checked = true;
			}
		}

		private void menu_xaxis_grid_Click(object sender, EventArgs e)
		{
			// The menu bar item and the context-menu item are kept in step; only the X axis major
			// grid changes.
			if (menu_xaxis_grid.Checked)
			{
				menu_right_chart_grid_X.Checked = false;
				menu_xaxis_grid.Checked = false;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisX.MajorGrid.Enabled = false;
			}
			else
			{
				menu_xaxis_grid.Checked = true;
				menu_right_chart_grid_X.Checked = true;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisX.MajorGrid.Enabled = true;
			}
		}

		private void menu_yaxis_grid_Click(object sender, EventArgs e)
		{
			// The Y grid switch covers the primary and secondary axes together, so the temperature
			// and Fo grids never differ.
			if (menu_yaxis_grid.Checked)
			{
				menu_right_chart_grid_Y.Checked = false;
				menu_yaxis_grid.Checked = false;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY.MajorGrid.Enabled = false;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.MajorGrid.Enabled = false;
			}
			else
			{
				menu_yaxis_grid.Checked = true;
				menu_right_chart_grid_Y.Checked = true;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY.MajorGrid.Enabled = true;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.MajorGrid.Enabled = true;
			}
		}

		private void menu_yaxis_color_Click(object sender, EventArgs e)
		{
			// The dialog opens on the current series colour; cancelling leaves the colour and
			// Settings unchanged.
			dialog_color_yaxis.Color = chart_main.Series["Temperature"].Color;
			if (dialog_color_yaxis.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Stored before recolouring so the choice is saved with the other settings on close.
			Settings.YColor = dialog_color_yaxis.Color;
			Change_Color(dialog_color_yaxis.Color);
		}

		/// <summary>
		/// Recolours the temperature series, the Y axis and its marker from
		/// dialog_color_yaxis.Color rather than the parameter, so the dialog colour must be set
		/// before calling.
		/// </summary>
		private void Change_Color(Color color)
		{
			chart_main.Series["Temperature"].Color = dialog_color_yaxis.Color;
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY.LineColor = dialog_color_yaxis.Color;
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY.LabelStyle.ForeColor = dialog_color_yaxis.Color;
			text_marker_y.ForeColor = dialog_color_yaxis.Color;
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY.TitleForeColor = dialog_color_yaxis.Color;
		}

		private void menu_right_chart_grid_X_Click(object sender, EventArgs e)
		{
			// Mirror of menu_xaxis_grid_Click for the context menu; both items and the axis change
			// together.
			if (menu_right_chart_grid_X.Checked)
			{
				menu_right_chart_grid_X.Checked = false;
				menu_xaxis_grid.Checked = false;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisX.MajorGrid.Enabled = false;
			}
			else
			{
				menu_right_chart_grid_X.Checked = true;
				menu_xaxis_grid.Checked = true;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisX.MajorGrid.Enabled = true;
			}
		}

		private void menu_right_chart_grid_Y_Click(object sender, EventArgs e)
		{
			// Mirror of menu_yaxis_grid_Click for the context menu, again covering both Y axes.
			if (menu_right_chart_grid_Y.Checked)
			{
				menu_right_chart_grid_Y.Checked = false;
				menu_yaxis_grid.Checked = false;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY.MajorGrid.Enabled = false;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.MajorGrid.Enabled = false;
			}
			else
			{
				menu_yaxis_grid.Checked = true;
				menu_right_chart_grid_Y.Checked = true;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY.MajorGrid.Enabled = true;
				chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.MajorGrid.Enabled = true;
			}
		}

		private void yaxis_scale_define_Click(object sender, EventArgs e)
		{
			if (chart_main.Visible)
			{
				// The dialog opens with the axis's current Maximum and Minimum as its starting
				// values.
				using (ScaleDlg scaleDlg = new ScaleDlg(chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Maximum, chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Minimum))
				{
					if (scaleDlg.ShowDialog() == DialogResult.OK)
					{
						double maximum = Convert.ToDouble(scaleDlg.textbox_maximum.Text);
						double minimum = Convert.ToDouble(scaleDlg.textbox_minimum.Text);
						chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Maximum = maximum;
						chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Minimum = minimum;
					}
				}
			}
		}

		/// <summary>
		/// Fits the primary Y axis to the data with a 10 % margin on each side, pushed outward
		/// whatever the sign.
		/// </summary>
		private void yaxis_scale_autoscale_Click(object sender, EventArgs e)
		{
			// Works only while the chart is shown, and scans the plotted temperatures in the
			// current display unit.
			if (chart_main.Visible)
			{
				// The maximum starts at -100 and the minimum at 150. Readings above -100 or below
				// 150 replace them, so an all-empty array leaves -100 and 150 as the bounds.
				float maximum = -100f;
				float minimum = 150f;
				foreach (float temperature in valor_temperatura_final_plot)
				{
					if (temperature > maximum)
					{
						maximum = temperature;
					}
					if (temperature < minimum)
					{
						minimum = temperature;
					}
				}
				// For example, a maximum of 50 becomes 55, and -20 becomes -18. The margin moves
				// toward zero for negative values in this branch.
				if (maximum < 0.0)
				{
					chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Maximum = maximum - maximum * (double)0.1f;
				}
				else
				{
					chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Maximum = maximum + maximum * (double)0.1f;
				}
				// For example, a minimum of -20 becomes -22, and 10 becomes 9.
				if (minimum < 0.0)
				{
					chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Minimum = minimum + minimum * (double)0.1f;
				}
				else
				{
					chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Minimum = minimum - minimum * (double)0.1f;
				}
				// If the new minimum is not below the new maximum (all readings 0), both bounds go
				// back to NaN, which restores automatic scaling.
				if (chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Minimum >= chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Maximum)
				{
					chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Maximum = double.NaN;
					chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Minimum = double.NaN;
				}
			}
		}

		/// <summary>
		/// Choosing the Auto unit (index 0) also resets the numeric interval to Auto, so a fixed
		/// count is never paired with an automatic unit.
		/// </summary>
		private void combo_interval_grid_unit_x_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the X grid's interval type changes; the axis labels keep their own interval
			// settings from the designer.
			chart_main.ChartAreas["ChartArea_Temperature"].AxisX.MajorGrid.IntervalType = (DateTimeIntervalType)combo_interval_grid_unit_x.SelectedItem;
			if (combo_interval_grid_unit_x.SelectedIndex == 0)
			{
				combo_interval_grid_int_x.SelectedIndex = 0;
			}
		}

		private void combo_interval_grid_int_x_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An interval of 0.0 lets the chart choose the grid spacing automatically.
			if (combo_interval_grid_int_x.SelectedIndex == 0)
			{
				chart_main.ChartAreas["ChartArea_Temperature"].AxisX.MajorGrid.Interval = 0.0;
			}
			else
			{
				chart_main.ChartAreas["ChartArea_Temperature"].AxisX.MajorGrid.Interval = (double)combo_interval_grid_int_x.SelectedItem;
			}
		}

		private void menu_zoom_previous_Click(object sender, EventArgs e)
		{
			chart_main.ChartAreas["ChartArea_Temperature"].AxisX.ScaleView.ZoomReset(1);
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY.ScaleView.ZoomReset(1);
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.ScaleView.ZoomReset(1);
		}

		private void menu_zoom_reset_Click(object sender, EventArgs e)
		{
			chart_main.ChartAreas["ChartArea_Temperature"].AxisX.ScaleView.ZoomReset(0);
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY.ScaleView.ZoomReset(0);
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.ScaleView.ZoomReset(0);
		}

		/// <summary>
		/// Changing the axis format also rebuilds the table, because the time column is formatted
		/// with the same string.
		/// </summary>
		private void combo_axis_dateformat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Used as a .NET custom format on the OLE date X values, for example "HH:mm" shows
			// 14:05.
			chart_main.ChartAreas["ChartArea_Temperature"].AxisX.LabelStyle.Format = (string)combo_axis_dateformat.SelectedItem;
			if (DataGrid.Visible)
			{
				fill_data_table(timetable_plot, valor_temperatura_final_plot, valor_fo);
			}
			// Stored after the table refresh, so the saved format always matches the one shown.
			Settings.DateFormat_axis = (string)combo_axis_dateformat.SelectedItem;
		}

		/// <summary>
		/// Shared by both unit items; the sender's Name decides the direction. Clicking the item
		/// that is already checked does nothing, so a conversion is never applied twice.
		/// </summary>
		private void menu_unit_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
			if (toolStripMenuItem.Checked)
			{
				return;
			}
			// The check on the item's Name, not on sender identity, picks the direction; both
			// items share this handler.
			if (toolStripMenuItem.Name == "menu_unit_celsius")
			{
				toolStripMenuItem.Checked = true;
				menu_unit_farenheit.Checked = false;
				Settings.Unit = true;
				if (chart_main.Visible || DataGrid.Visible)
				{
					// The third argument tells plot_chart whether to convert the stored values to
					// Fahrenheit (true) or back to Celsius (false).
					plot_chart(timetable_plot, valor_temperatura_final_plot, false, true, label_value_datasession.Text);
				}
			}
			else
			{
				toolStripMenuItem.Checked = true;
				menu_unit_celsius.Checked = false;
				Settings.Unit = false;
				if (chart_main.Visible || DataGrid.Visible)
				{
					// Converts the shown values in place, for example 100 ºC becomes 100 * 1.8 +
					// 32 = 212 ºF, and recomputes Fo and the table.
					plot_chart(timetable_plot, valor_temperatura_final_plot, true, true, label_value_datasession.Text);
				}
			}
		}

		private void menu_options_directory_Click(object sender, EventArgs e)
		{
			// Only the open and save dialogs pick up the folder at once; export reads
			// Settings.InitialDirectory when it opens.
			if (folderbrowse.ShowDialog() == DialogResult.OK)
			{
				Settings.InitialDirectory = folderbrowse.SelectedPath;
				openfile.InitialDirectory = folderbrowse.SelectedPath;
				savefile.InitialDirectory = folderbrowse.SelectedPath;
			}
		}

		/// <summary>
		/// Offers to save first, then clears the chart points and zeroes the arrays in place. The
		/// arrays keep their length, so later code that reads them sees zero values rather than
		/// null.
		/// </summary>
		private void menu_archivo_clear_Click(object sender, EventArgs e)
		{
			try
			{
				if (chart_main.Visible || DataGrid.Visible)
				{
					// The prompt may open the save dialog, which writes from the arrays, so it
					// must run before they are zeroed.
					warningDataNotSaved();
					// Only the temperature points are removed; the Fo series is hidden with the
					// chart.
					chart_main.Series["Temperature"].Points.Clear();
					Array.Clear(valor_temperatura_final_plot, 0, valor_temperatura_final_plot.Length);
					Array.Clear(timetable_plot, 0, timetable_plot.Length);
					// Hiding the chart and table is what other handlers read as "no data loaded",
					// since they test Visible.
					chart_main.Visible = false;
					group_statistical_data.Visible = false;
					group_markers.Visible = false;
					group_device_info.Visible = false;
					DataGrid.Visible = false;
					FileNametoolStrip.Visible = false;
					FileNametoolStrip.Text = "";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// This setting is saved to disk immediately, while the others are saved only in
		/// Main_Window_FormClosed.
		/// </summary>
		private void combo_program_dateformat_SelectedIndexChanged(object sender, EventArgs e)
		{
			Settings.DateFormat_program = (string)combo_program_dateformat.SelectedItem;
			// Saved immediately, so this format survives even if the program ends without
			// Main_Window_FormClosed.
			Settings.Save();
		}

		private void iconlog_settings_program_Click(object sender, EventArgs e)
		{
			using (ProgramDialogSettings programDialogSettings = new ProgramDialogSettings(Settings))
			{
				programDialogSettings.ShowDialog();
			}
		}

		private void iconlog_settings_fo_Click(object sender, EventArgs e)
		{
			// Fo_Calculation reads the Fo settings only when plot_chart runs, so a change here
			// shows on the next plot or unit switch.
			using (DialogFoParameters dialogFoParameters = new DialogFoParameters(Settings))
			{
				dialogFoParameters.ShowDialog();
			}
		}

		private void menu_help_about_Click(object sender, EventArgs e)
		{
			using (About_Dlg about_Dlg = new About_Dlg())
			{
				about_Dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Shows a one-time notice before exporting. Ticking its checkbox sets
		/// Settings.check_export, and later exports skip the notice.
		/// </summary>
		private void menu_edit_export_Click(object sender, EventArgs e)
		{
			// Declared outside the try so the finally block can dispose the icon whatever path the
			// method takes.
			Bitmap bitmap = null;
			try
			{
				using (CustomMessageBox customMessageBox = new CustomMessageBox())
				{
					// Read once into a local, so ticking the checkbox affects later exports but
					// not the branch chosen now.
					bool check_export = Settings.check_export;
					if (chart_main.Visible || DataGrid.Visible)
					{
						customMessageBox.text_message.Text = LanRes.GetString("export_text_info");
						customMessageBox.text_title = "ICONLog";
						// The icon is loaded from a resources folder under the working directory
						// and disposed once the notice is done.
						bitmap = new Bitmap(Path.Combine(Environment.CurrentDirectory, "resources", "error.png"));
						customMessageBox.icon_message.Image = bitmap;
						if (!check_export)
						{
							if (customMessageBox.ShowDialog() == DialogResult.OK)
							{
								if (customMessageBox.check_display_message.Checked)
								{
									Settings.check_export = true;
								}
								// The export dialog receives the plotted arrays, the device labels
								// and the saved directory, not the table's formatted text.
								using (Export_Dlg export_Dlg = new Export_Dlg(timetable_plot, valor_temperatura_final_plot, valor_fo, label_value_firmware.Text, label_value_serial.Text, label_value_partnumber.Text, label_value_released.Text, label_value_datasession.Text, Settings.InitialDirectory))
								{
									export_Dlg.ShowDialog();
								}
							}
						}
						else
						{
							using (Export_Dlg export_Dlg = new Export_Dlg(timetable_plot, valor_temperatura_final_plot, valor_fo, label_value_firmware.Text, label_value_serial.Text, label_value_partnumber.Text, label_value_released.Text, label_value_datasession.Text, Settings.InitialDirectory))
							{
								export_Dlg.ShowDialog();
							}
						}
					}
					else
					{
						MessageBox.Show(LanRes.GetString("export_not_available"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				if (bitmap != null)
				{
					bitmap.Dispose();
				}
			}
		}

		/// <summary>
		/// Index 0 collapses the table and index 1 collapses the chart, each expanding the other
		/// (Mono's SplitContainer does not do that by itself). Index 2 explicitly expands both,
		/// because SplitContainer keeps whichever panel was last collapsed.
		/// </summary>
		private void menu_view_layout_combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			int selectedIndex = menu_view_layout_combo.SelectedIndex;
			// Stored first so the layout is remembered even for an index the switch does not
			// handle, such as -1.
			Settings.View_layout = selectedIndex;
			switch (selectedIndex)
			{
			case 0:
				container_graph_table.Panel1Collapsed = false;
				container_graph_table.Panel2Collapsed = true;
				break;
			case 1:
				container_graph_table.Panel2Collapsed = false;
				container_graph_table.Panel1Collapsed = true;
				break;
			case 2:
				container_graph_table.Panel1Collapsed = false;
				container_graph_table.Panel2Collapsed = false;
				break;
			}
		}

		/// <summary>
		/// Both splitter handlers store the distance in pixels, so a saved value can fall out of
		/// range after a window resize. That is caught in Load_Project_Settings.
		/// </summary>
		private void container_graph_table_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Called both for user drags and for the distance set in Load_Project_Settings.
			Settings.container_graph_splitter = container_graph_table.SplitterDistance;
		}

		private void container_markers_data_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Same as the graph splitter: any change, including the restore at load, is written
			// back.
			Settings.container_mark_splitter = container_markers_data.SplitterDistance;
		}

		private void menu_view_layout_fo_Click(object sender, EventArgs e)
		{
			try
			{
				if (menu_view_layout_fo.Checked)
				{
					// The series, the table column and Settings.Fo_state change together, so the
					// saved state always matches the view.
					menu_view_layout_fo.Checked = false;
					chart_main.Series["Fo"].Enabled = false;
					DataGrid.Columns[3].Visible = false;
					Settings.Fo_state = false;
				}
				else
				{
					menu_view_layout_fo.Checked = true;
					chart_main.Series["Fo"].Enabled = true;
					DataGrid.Columns[3].Visible = true;
					Settings.Fo_state = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Toggles the statistics panel. When turning it on with data shown, the statistics are
		/// recomputed from the plotted temperatures in the current display unit.
		/// </summary>
		private void menu_view_device_statistical_Click(object sender, EventArgs e)
		{
			try
			{
				if (menu_view_device_statistical.Checked)
				{
					menu_view_device_statistical.Checked = false;
					group_statistical_data.Visible = false;
					Settings.Statsitical_state = false;
				}
				else
				{
					menu_view_device_statistical.Checked = true;
					Settings.Statsitical_state = true;
					if (chart_main.Visible || DataGrid.Visible)
					{
						// Mean and deviation are computed in float over the plotted array in time
						// order.
						float mean = 0f;
						float deviation = 0f;
						float median;
						// Sorting is done on a copy so that the plotted array keeps its time
						// order, which the chart, table and markers index by.
						float[] sorted = new float[valor_temperatura_final_plot.Length];
						valor_temperatura_final_plot.CopyTo(sorted, 0);
						foreach (float temperature in valor_temperatura_final_plot)
						{
							mean += temperature;
						}
						// With an empty array the mean is 0 / 0 = NaN, and sorted[0] below throws,
						// which the catch reports.
						mean /= valor_temperatura_final_plot.Length;
						foreach (float temperature in valor_temperatura_final_plot)
						{
							deviation += (float)Math.Pow((double)temperature - mean, 2.0);
						}
						// This is the sample standard deviation, dividing by n - 1. With a single
						// sample, the divisor is 0 and the result is NaN.
						deviation /= valor_temperatura_final_plot.Length - 1;
						// For example, [10, 20, 30] gives mean 20, deviation sqrt((100 + 0 + 100)
						// / 2) = 10 and median 20.
						deviation = (float)Math.Sqrt(deviation);
						Array.Sort(sorted);
						// For an odd count the middle element is used. For an even count the two
						// middle elements are averaged, so [1, 2, 3, 4] gives 2.5.
						if (sorted.Length % 2 != 0)
						{
							median = sorted[sorted.Length / 2];
						}
						else
						{
							median = (float)(((double)sorted[sorted.Length / 2 - 1] + sorted[sorted.Length / 2]) / 2.0);
						}
						// After sorting, the first and last elements are the minimum and maximum
						// temperatures. The times shown are the first and last timestamps, not the
						// times of those extremes.
						string unit = ((!menu_unit_celsius.Checked) ? "ºF" : "ºC");
						label_value_median.Text = string.Format("{0:N2} " + unit, median);
						label_value_mean.Text = string.Format("{0:N2} " + unit, mean);
						label_value_deviation.Text = string.Format("{0:N2} " + unit, deviation);
						label_value_min_temp.Text = string.Format("{0:N2} " + unit, sorted[0]);
						label_value_max_temp.Text = string.Format("{0:N2} " + unit, sorted[sorted.Length - 1]);
						label_value_min_time.Text = string.Format("{0:T} {0:d}", timetable_plot[0]);
						label_value_max_time.Text = string.Format("{0:T} {0:d}", timetable_plot[timetable_plot.Length - 1]);
						group_statistical_data.Visible = true;
					}
				}
				// Runs on both branches, so turning the last group off also collapses the lower
				// panel.
				check_device_information_area();
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void menu_view_device_information_Click(object sender, EventArgs e)
		{
			if (menu_view_device_information.Checked)
			{
				menu_view_device_information.Checked = false;
				group_device_info.Visible = false;
				Settings.Info_state = false;
			}
			else
			{
				menu_view_device_information.Checked = true;
				Settings.Info_state = true;
				// The group appears only with data shown; check_device_information_area still
				// opens the panel for an empty group.
				if (chart_main.Visible || DataGrid.Visible)
				{
					group_device_info.Visible = true;
				}
			}
			check_device_information_area();
		}

		private void menu_view_device_markers_Click(object sender, EventArgs e)
		{
			if (menu_view_device_markers.Checked)
			{
				menu_view_device_markers.Checked = false;
				group_markers.Visible = false;
				Settings.Markers_state = false;
			}
			else
			{
				menu_view_device_markers.Checked = true;
				Settings.Markers_state = true;
				// Markers depend only on the chart, so they stay hidden in table-only data views.
				if (chart_main.Visible)
				{
					group_markers.Visible = true;
				}
			}
			check_device_information_area();
		}

		private void menu_view_device_information_area_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The lower panel stays open while any of its three groups is enabled in the menu, even if
		/// the group itself is hidden because no data is loaded.
		/// </summary>
		private void check_device_information_area()
		{
			if (menu_view_device_information.Checked || menu_view_device_statistical.Checked || menu_view_device_markers.Checked)
			{
				container_markers_data.Panel2Collapsed = false;
				menu_view_device_information_area.Checked = true;
			}
			else
			{
				menu_view_device_information_area.Checked = false;
				container_markers_data.Panel2Collapsed = true;
			}
		}

		/// <summary>
		/// Returns the running Fo total per sample. Each sample at or above fo_min_value adds (step
		/// in minutes) times 10^((T - reference) / Settings.Zoom); samples below the minimum add 0.
		/// The value read from Settings.Zoom is used as the z divisor.
		/// </summary>
		private float[] Fo_Calculation(int incremento_tiempo, bool grados, bool convert)
		{
			// The temperatures are copied so the unit conversion below never changes the plotted
			// array.
			float[] celsius = new float[valor_temperatura_final_plot.Length];
			valor_temperatura_final_plot.CopyTo(celsius, 0);
			int i;
			// The temperatures are converted from Fahrenheit to Celsius when grados equals
			// convert, so Fo is always computed in Celsius. For example, 212 becomes (212 - 32) /
			// 1.8 = 100.
			if (grados == convert)
			{
				for (i = 0; i < celsius.Length; i++)
				{
					celsius[i] = (float)((celsius[i] - 32.0) / 1.8f);
				}
			}
			// The three Fo parameters are read from Settings on every call, so a change applies to
			// the next calculation.
			float minimum = Settings.fo_min_value;
			float z = Settings.Zoom;
			float reference = Settings.fo_temperature_reference;
			// The sample step is given in seconds and converted to minutes, so 60 s gives 1.0 and
			// 30 s gives 0.5.
			float step = (float)((float)incremento_tiempo / 60.0);
			float[] fo = new float[celsius.Length];
			float lethality = 0f;
			// A single pass both weights each sample and accumulates the total.
			for (i = 0; i < celsius.Length; i++)
			{
				if (celsius[i] >= minimum)
				{
					// Worked example with reference 121.1, z 10 and a 1 min step: 121.1 adds 1.0,
					// 111.1 adds 0.1, and 131.1 adds 10.
					double exponent = ((double)celsius[i] - reference) / z;
					lethality = step * (float)Math.Pow(10.0, exponent);
				}
				// The first element starts the running sum, and each later element adds its own
				// lethality to the previous total. The series therefore never decreases.
				if (i == 0)
				{
					fo[i] = lethality;
				}
				else
				{
					// For example, three samples at the reference temperature with a 1 min step
					// give 1, 2 and 3.
					fo[i] = lethality + fo[i - 1];
				}
				// This is reset every pass so that a sample below the minimum contributes 0 rather
				// than repeating the previous sample's value.
				lethality = 0f;
			}
			return fo;
		}

		/// <summary>
		/// Rebuilds every row from the plotted arrays. The row count follows
		/// valor_temperatura_final_plot, so timetable_plot and fo must be at least as long.
		/// </summary>
		private void fill_data_table(DateTime[] timetable, float[] valor_temperatura_final, float[] fo)
		{
			int i;
			// Removes every earlier row before rebuilding, so a shorter new session leaves no
			// stale rows.
			DataGrid.Rows.Clear();
			string unit = ((!menu_unit_celsius.Checked) ? " ºF" : " ºC");
			DataGrid.Columns[2].HeaderText = LanRes.GetString("grid_temperature") + unit;
			// The selected axis format is wrapped as a composite format item. For example, "HH:mm"
			// becomes "{0:HH:mm}".
			string time_format = "{0:" + (string)combo_axis_dateformat.SelectedItem + "}";
			// Settings.Decimals is spliced in as the precision, so "1" shows 3.14159 as 3.1.
			string format = "{0:N" + Settings.Decimals + "}";
			// Added at once: Mono lays the grid out again after each row added alone.
			DataGridViewRow[] rows = new DataGridViewRow[valor_temperatura_final_plot.Length];
			for (i = 0; i < valor_temperatura_final_plot.Length; i++)
			{
				object[] values = new object[4]
				{
					i.ToString(),
					string.Format(time_format, timetable_plot[i]),
					string.Format(format, valor_temperatura_final_plot[i]),
					string.Format(format, fo[i])
				};
				rows[i] = new DataGridViewRow();
				// CreateCells fills the cells in column order: index, time, temperature, Fo.
				rows[i].CreateCells(DataGrid, values);
			}
			// All rows go in with one AddRange call rather than one Add per row.
			DataGrid.Rows.AddRange(rows);
			DataGrid.Visible = true;
		}

		/// <summary>
		/// Percentage 0 is a signal to open the progress dialog. ShowDialog is modal and runs a
		/// nested message loop on the UI thread, so later progress reports are still delivered
		/// while it is open.
		/// </summary>
		private void back_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			int progressPercentage = e.ProgressPercentage;
			try
			{
				switch (progressPercentage)
				{
				case 0:
					Dlg.ShowDialog();
					// Close does not dispose a form shown with ShowDialog, so it is disposed here
					// once RunWorkerCompleted has closed it.
					Dlg.Dispose();
					break;
				default:
					// The dialog's close flag turns the next progress report into a cancellation
					// request. The worker sees it only when it next checks CancellationPending.
					if (Dlg.flag_close)
					{
						backgroundwork_status.CancelAsync();
					}
					else
					{
						// Progress values from 1 to 100 move the bar; the worker never reports 0
						// again after opening the dialog.
						Dlg.SetBarPercentage(progressPercentage);
						Dlg.Refresh();
					}
					break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void backgroundwork_read_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Same scheme as back_ProgressChanged, but cancelling backgroundwork_read.
			int progressPercentage = e.ProgressPercentage;
			try
			{
				switch (progressPercentage)
				{
				case 0:
					Dlg.ShowDialog();
					Dlg.Dispose();
					break;
				default:
					if (Dlg.flag_close)
					{
						backgroundwork_read.CancelAsync();
					}
					else
					{
						Dlg.SetBarPercentage(progressPercentage);
						Dlg.Refresh();
					}
					break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Only backgroundwork_read's cancel flag is checked here, so this is meaningful only
		/// inside that worker's DoWork.
		/// </summary>
		private bool check_cancel(DoWorkEventArgs e)
		{
			// Setting e.Cancel makes RunWorkerCompleted report Cancelled, so the read handler
			// shows the cancel message and not an error.
			if (backgroundwork_read.CancellationPending)
			{
				e.Cancel = true;
				return true;
			}
			return false;
		}

		private void backgroundwork_autodetect_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			int progressPercentage = e.ProgressPercentage;
			try
			{
				switch (progressPercentage)
				{
				case 0:
					Dlg.ShowDialog();
					Dlg.Dispose();
					break;
				default:
					if (Dlg.flag_close)
					{
						backgroundwork_autodetect.CancelAsync();
						break;
					}
					// UserState carries the port name being probed and must be a string, or the
					// cast throws.
					Dlg.text_message.Text = LanRes.GetString("searching_port") + (string)e.UserState;
					Dlg.SetBarPercentage(progressPercentage);
					Dlg.Refresh();
					break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Any failure while updating the dialog also requests cancellation, so the search
				// does not keep running without visible progress.
				backgroundwork_autodetect.CancelAsync();
			}
		}

		/// <summary>
		/// e.Result is read only when the worker was not cancelled. Reading Result on a cancelled
		/// run would throw InvalidOperationException.
		/// </summary>
		private void backgroundwork_autodetect_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// Closing the dialog first ends the ShowDialog call in the progress handler and
				// lets it dispose the dialog.
				Dlg.Close();
				if (e.Cancelled)
				{
					MessageBox.Show(LanRes.GetString("ic_detecting_cancelled"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else if (!(bool)e.Result)
				{
					// back_RunWorkerCompleted also routes failed status reads here, so they show
					// this same not-detected message.
					MessageBox.Show(LanRes.GetString("ic_notdetected"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					// On success, the port the worker left configured is adopted as the current
					// one. It is shared with the protocol object and copied into Settings.
					GarvaRex.m_serialPort = serialport_track;
					status_com.Text = serialport_track.PortName;
					Settings.PortName = serialport_track.PortName;
					Settings.BaudRate = serialport_track.BaudRate;
					Settings.Parity = serialport_track.Parity;
					Settings.StopBits = serialport_track.StopBits;
					MessageBox.Show(LanRes.GetString("ic_foundin") + serialport_track.PortName, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private bool check_cancel_detection(DoWorkEventArgs e)
		{
			// Counterpart of check_cancel for the autodetect worker; it tests only that worker's
			// flag.
			if (backgroundwork_autodetect.CancellationPending)
			{
				e.Cancel = true;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the selected row's time and temperature by row index, which matches the sample
		/// index because the table is rebuilt in sample order.
		/// </summary>
		private void DataGrid_SelectionChanged(object sender, EventArgs e)
		{
			if (DataGrid.CurrentRow != null && DataGrid.CurrentRow.Selected)
			{
				int index = DataGrid.SelectedRows[0].Index;
				DateTime selectionStart = timetable_plot[index];
				float temperature = valor_temperatura_final_plot[index];
			}
		}

		private void DataGrid_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Only reacts when the grid has focus; the row entered need not be selected yet, as when
			// fill_data_table makes row 0 current.
			if (DataGrid.Focused)
			{
				int index = e.RowIndex;
				DateTime selectionStart = timetable_plot[index];
				float temperature = valor_temperatura_final_plot[index];
			}
		}

		/// <summary>
		/// The save prompt runs before the settings are saved, and the settings are saved even if
		/// the prompt throws.
		/// </summary>
		private void Main_Window_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				warningDataNotSaved();
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// Runs after the prompt whatever it did, so view and port choices are kept even if
			// saving failed.
			Settings.Save();
		}

		/// <summary>
		/// Runs after a zoom or scroll on Y only. It finds the last sample whose time is at or
		/// before the visible X minimum and moves the cursor to the sample after it.
		/// </summary>
		private void chart_main_AxisViewChanged(object sender, ViewEventArgs e)
		{
			int i = 0;
			CursorEventArgs cursorEventArgs = null;
			int last = 0;
			try
			{
				if (e.Axis.AxisName != AxisName.Y)
				{
					return;
				}
				double viewMaximum = chart_main.ChartAreas["ChartArea_Temperature"].AxisX.ScaleView.ViewMaximum;
				double viewMinimum = chart_main.ChartAreas["ChartArea_Temperature"].AxisX.ScaleView.ViewMinimum;
				last = 0;
				for (i = 0; i < valor_temperatura_final_plot.Length; i++)
				{
					// Chart X values for DateTime points are OLE dates in days, so the samples
					// compare directly with the view bounds.
					double time = timetable_plot[i].ToOADate();
					if (viewMinimum >= time)
					{
						last = i;
					}
				}
				cursorEventArgs = new CursorEventArgs(null, null, 0.0);
				// last + 1 indexes past the end when the view minimum is at or after the last
				// sample. The resulting IndexOutOfRangeException is caught below.
				cursorEventArgs.NewPosition = timetable_plot[last + 1].ToOADate();
				// A null sender marks a call from code; the handler only reads e.NewPosition.
				chart_main_CursorPositionChanging(null, cursorEventArgs);
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The mouse wheel scrolls the Y view only when it is zoomed. Delta 0 does nothing.
		/// </summary>
		private void chart_main_MouseWheel(object sender, MouseEventArgs e)
		{
			AxisScaleView axisScaleView = null;
			try
			{
				if (e.Delta > 0)
				{
					axisScaleView = chart_main.ChartAreas["ChartArea_Temperature"].AxisY.ScaleView;
					if (axisScaleView.IsZoomed)
					{
						// One wheel notch scrolls by the Y axis SmallScrollSize, 0.1 units in the
						// designer.
						axisScaleView.Scroll(ScrollType.SmallIncrement);
					}
				}
				else if (e.Delta < 0)
				{
					axisScaleView = chart_main.ChartAreas["ChartArea_Temperature"].AxisY.ScaleView;
					if (axisScaleView.IsZoomed)
					{
						axisScaleView.Scroll(ScrollType.SmallDecrement);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The chart needs focus to receive MouseWheel and PreviewKeyDown events.
		/// </summary>
		private void chart_main_MouseEnter(object sender, EventArgs e)
		{
			// Without focus the chart would not receive wheel and arrow-key events.
			chart_main.Focus();
		}

		/// <summary>
		/// Only one of the three workers may run at a time, since they all use the same serial port
		/// and the same Dlg field.
		/// </summary>
		private bool CheckBackground()
		{
			if (backgroundwork_autodetect.IsBusy || backgroundwork_read.IsBusy || backgroundwork_status.IsBusy)
			{
				return false;
			}
			return true;
		}

		private void debugToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void menu_options_database_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// One setting drives both the Y axis label precision and the table precision. For example,
		/// "3" shows 12.5 as 12.500.
		/// </summary>
		private void menu_view_decimal_combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Stored as the string itself, so fill_data_table and the cursor marker build the same
			// "{0:N...}" format.
			Settings.Decimals = (string)menu_view_decimal_combo.SelectedItem;
			string format = "{0:N" + Settings.Decimals + "}";
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY.LabelStyle.Format = format;
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY2.LabelStyle.Format = format;
			if (DataGrid.Visible)
			{
				fill_data_table(timetable_plot, valor_temperatura_final_plot, valor_fo);
			}
		}

		/// <summary>
		/// Asks to save only when data is shown and FileNametoolStrip is hidden. Only a successful
		/// save shows that label, and loading a new reading or clearing hides it again.
		/// </summary>
		private void warningDataNotSaved()
		{
			// Without visible data there is nothing to lose, so no prompt is shown.
			if (!chart_main.Visible && !DataGrid.Visible)
			{
				return;
			}
			if (!FileNametoolStrip.Visible)
			{
				DialogResult dialogResult = MessageBox.Show(LanRes.GetString("warningDataNotSaved"), "ICONLog", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				switch (dialogResult)
				{
				case DialogResult.Yes:
					// This opens the save dialog. Saving happens in savefile_FileOk, so cancelling
					// the dialog leaves the data unsaved without another prompt.
					tool_bu_save_Click(null, null);
					break;
				}
			}
		}

		/// <summary>
		/// Keeps the status words in the order the logger sends them.
		/// </summary>
		private void store_status(ushort[] status)
		{
			// The array must hold at least 11 words; both callers allocate exactly 11. Each ushort
			// widens to uint without change.
			battery_level_status = status[0];
			adn_status = status[1];
			battery_time_low_status = status[2];
			battery_time_high_status = status[3];
			index_samples_status = status[4];
			samples_rate_status = status[5];
			firmware_status = status[6];
			birthday_status = status[7];
			time_start_low_status = status[8];
			time_start_high_status = status[9];
			flag_read_status = status[10];
		}

		private void back_DoWork(object sender, DoWorkEventArgs e)
		{
			// Sized for the eleven status words that store_status unpacks.
			ushort[] status = new ushort[11];
			// Progress 0 opens the dialog on the UI thread. ReportProgress posts the call and does
			// not wait, so the status read starts at once.
			backgroundwork_status.ReportProgress(0);
			// A true return from ReadStatus is treated as failure, so e.Result holds true only
			// when the status was read.
			e.Result = !GarvaRex.ReadStatus(status, out id_single_read);
			if ((bool)e.Result)
			{
				store_status(status);
			}
			else
			{
				// On failure GarvaRex.WriteSynch is called before the worker ends; the read worker
				// does the same after every failed step.
				GarvaRex.WriteSynch();
			}
		}

		private void back_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// A cancelled or failed detection ends as an autodetection does.
				if (e.Cancelled || !(bool)e.Result)
				{
					backgroundwork_autodetect_RunWorkerCompleted(sender, e);
					return;
				}
				// The dialog is closed only on success here; the failure path closes it inside the
				// autodetect handler.
				Dlg.Close();
				// battery.decode turns the raw level word into the value shown with two decimals
				// and a volt suffix.
				status_battery.Text = string.Format("{0:N2} V", battery.decode((ushort)battery_level_status));
				// The status word is shown as a plain decimal number.
				status_serial_number.Text = adn_status.ToString();
				// The part number is a fixed literal, not read from the device.
				status_part_number.Text = "IC-1T";
				status_com.Text = serialport_track.PortName;
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Reads the status, every stored sample in blocks of up to 64, then turns the raw values
		/// into temperatures through the logger's calibration table. Sample i was taken at start +
		/// i * samples rate.
		/// </summary>
		private void backgroundwork_read_DoWork(object sender, DoWorkEventArgs e)
		{
			ushort[] status = new ushort[11];
			ushort[] raw;
			float[,] table;
			byte count;
			int i;
			CConvertResistanceTemperature convert = new CConvertResistanceTemperature();
			// Opens the progress dialog before any port traffic.
			backgroundwork_read.ReportProgress(0);
			// Failure is the default, so every early return below ends as a read error unless
			// e.Cancel was set.
			e.Result = false;
			// Cleared so that a failed status read leaves 0, which the completed handler reads as
			// "no calibration check made".
			adn_read = 0u;
			// As in back_DoWork, a true return means the status read failed.
			if (GarvaRex.ReadStatus(status, out id_single_read))
			{
				GarvaRex.WriteSynch();
				return;
			}
			store_status(status);
			adn_read = adn_status;
			valor_index_samples_read = index_samples_status;
			battery_level_read = battery_level_status;
			birthday_read = birthday_status;
			firmware_read = firmware_status;
			// The joined value is taken as seconds after the fixed base date constructed here.
			time_start_initial_read = new DateTime(2000, 1, 1).AddSeconds(time_start_low_status | (time_start_high_status << 16));
			// The count comes from a 16-bit status word, so raw holds at most 65535 samples and
			// the ushort start index below cannot wrap.
			raw = new ushort[valor_index_samples_read];
			// A logger that has stored no sample yet has nothing to show.
			if (raw.Length == 0)
			{
				return;
			}
			for (i = 0; i < raw.Length; i += count)
			{
				// Blocks of at most 64: for example, 150 samples are read as 64, 64 and 22
				// starting at 0, 64 and 128.
				count = (byte)Math.Min(64, raw.Length - i);
				// Cancellation is checked before each block. A true return from ReadSamples is
				// treated as failure, and the block is written into raw starting at i.
				if (check_cancel(e) || GarvaRex.ReadSamples((ushort)i, count, raw, i))
				{
					GarvaRex.WriteSynch();
					return;
				}
				// For 150 samples this reports 42, 85 and 100. Math.Max keeps every report at
				// least 1, because a 0 would open the dialog again.
				backgroundwork_read.ReportProgress(Math.Max(1, (i + count) * 100 / raw.Length));
			}
			// Without a calibration table for this serial number the result stays false; the
			// completed handler checks again to choose its message.
			if (!SR.CheckTableCalibration(adn_read.ToString()))
			{
				return;
			}
			// The table is keyed by the serial number as a decimal string.
			table = SR.ReadTableCalibration(adn_read.ToString());
			timetable_read = new DateTime[raw.Length];
			valor_temperatura_final_read = new float[raw.Length];
			for (i = 0; i < raw.Length; i++)
			{
				// Samples are evenly spaced: with a rate of 60, sample 3 is at start + 180 s.
				timetable_read[i] = time_start_initial_read.AddSeconds((double)i * samples_rate_status);
				// Each raw word is converted through the calibration table; the values come out in
				// Celsius.
				valor_temperatura_final_read[i] = convert.FrequencyToTemperature(table, raw[i]);
			}
			// Success is set only after both arrays are complete, so the UI never plots a partial
			// read.
			e.Result = true;
		}

		private void backgroundwork_read_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// Closing first ends the modal ShowDialog in the progress handler whichever
				// outcome follows.
				Dlg.Close();
				if (e.Cancelled)
				{
					MessageBox.Show(LanRes.GetString("ic_read_cancelled"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else if (!(bool)e.Result)
				{
					// A non-zero serial means the status was read, so a missing table is the
					// likely cause; otherwise a general read error is shown.
					if (adn_read != 0 && !SR.CheckTableCalibration(adn_read.ToString()))
					{
						MessageBox.Show(LanRes.GetString("ic_no_calibration") + adn_read, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					else
					{
						MessageBox.Show(LanRes.GetString("ic_read_error"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				else
				{
					// Must come before the labels and plot_chart replace the shown session,
					// because a Yes here saves from them.
					warningDataNotSaved();
					// High byte as major and low byte as a two-digit minor, for example 0x0205
					// shows as 2.05.
					label_value_firmware.Text = string.Format("{0}.{1:D2}", firmware_read >> 8, firmware_read & 0xFF);
					label_value_serial.Text = adn_read.ToString();
					label_value_partnumber.Text = "IC-1T";
					// The birthday word counts days after the same fixed base date used for the
					// start time.
					label_value_released.Text = new DateTime(2000, 1, 1).AddDays(birthday_read).ToShortDateString();
					// A fresh device read has not been saved, so the saved marker is cleared.
					FileNametoolStrip.Visible = false;
					// The logger's values are in Celsius: converted when the menu shows Fahrenheit.
					plot_chart(timetable_read, valor_temperatura_final_read, true, !menu_unit_celsius.Checked, id_single_read);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void backgroundwork_autodetect_DoWork(object sender, DoWorkEventArgs e)
		{
			// The port is handed over before the search. SearchPort gets the worker and e so it
			// can report the probed port names and react to cancellation.
			GarvaRex.m_serialPort = serialport_track;
			e.Result = GarvaRex.SearchPort(backgroundwork_autodetect, e);
		}

		/// <summary>
		/// Shows time and temperatures. With convert, temps are converted in place to Fahrenheit
		/// (grados true) or back to Celsius (grados false); without it they are already in the unit
		/// the menu shows, Celsius with grados true and Fahrenheit with grados false.
		/// </summary>
		private void plot_chart(DateTime[] time, float[] temps, bool grados, bool convert, string session)
		{
			int i;
			// The unit label follows the menu, which callers set before calling plot_chart.
			string text = ((!menu_unit_celsius.Checked) ? "ºF" : "ºC");
			if (convert)
			{
				for (i = 0; i < temps.Length; i++)
				{
					// For example, 25 ºC becomes 25 * 1.8 + 32 = 77 ºF, and 77 ºF goes back to 25
					// ºC.
					temps[i] = (grados ? (temps[i] * 1.8f + 32f) : ((temps[i] - 32f) / 1.8f));
				}
			}
			// The arrays are stored by reference, so later conversions act on the caller's arrays
			// too.
			timetable_plot = time;
			valor_temperatura_final_plot = temps;
			// The step comes from the first two timestamps, for example 10:00:00 and 10:00:30 give
			// 30 s. A session with one sample passes 0, so every Fo increment is 0.
			valor_fo = Fo_Calculation((time.Length > 1) ? (int)(time[1] - time[0]).TotalSeconds : 0, grados, convert);
			// Both series are cleared so points from the previous session do not remain.
			chart_main.Series["Temperature"].Points.Clear();
			chart_main.Series["Fo"].Points.Clear();
			for (i = 0; i < temps.Length; i++)
			{
				// Points are added with DateTime X values, which the chart stores as OLE dates;
				// the cursor and marker code rely on that.
				chart_main.Series["Temperature"].Points.AddXY(time[i], temps[i]);
				chart_main.Series["Fo"].Points.AddXY(time[i], valor_fo[i]);
			}
			chart_main.ChartAreas["ChartArea_Temperature"].AxisY.Title = LanRes.GetString("grid_temperature") + " [ " + text + " ]";
			label_value_datasession.Text = session;
			chart_main.Visible = true;
			// Snaps the cursor to the sample nearest its old position and refreshes the marker
			// text for the new data.
			chart_main_CursorPositionChanging(null, new CursorEventArgs(null, null, chart_main.ChartAreas["ChartArea_Temperature"].CursorX.Position));
			// The table is rebuilt from the same arrays, so rows and chart points share indexes.
			fill_data_table(time, temps, valor_fo);
			group_device_info.Visible = menu_view_device_information.Checked;
			group_markers.Visible = menu_view_device_markers.Checked;
			check_device_information_area();
			// The statistics handler computes the panel when it turns it on.
			if (menu_view_device_statistical.Checked)
			{
				menu_view_device_statistical.Checked = false;
				menu_view_device_statistical_Click(null, null);
			}
			// Reapplies the saved layout now that the chart and table have been made visible.
			menu_view_layout_combo_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Refuses a file whose hashes do not match, then shows it in the menu's unit.
		/// </summary>
		private unsafe void openfile_FileOk(object sender, CancelEventArgs e)
		{
			string fileName = openfile.FileName;
			// Passed by address to the temperature reader; afterwards it holds the file's unit
			// flag, true for Celsius as written by savefile_FileOk.
			bool unit = true;
			float[] temps = null;
			string[] device_info = null;
			try
			{
				// The hash check runs before anything on screen changes, so a rejected file leaves
				// the current session intact.
				if (!SR.CheckDataIconHash(fileName))
				{
					MessageBox.Show(LanRes.GetString("file_not_valid"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// The prompt comes before the labels are overwritten, since saving reads them.
				warningDataNotSaved();
				temps = SR.ReadDataIconTemperatureOpenDialog(fileName, &unit);
				device_info = SR.ReadDataIconInfoOpenDialog(fileName);
				label_value_firmware.Text = device_info[0];
				label_value_serial.Text = device_info[1];
				label_value_partnumber.Text = device_info[2];
				label_value_released.Text = device_info[3];
				// Conversion happens exactly when the file's unit differs from the menu: a Celsius
				// file shown in Fahrenheit gives grados true and convert true.
				plot_chart(SR.ReadDataIconTimeOpenDialog(fileName), temps, unit, unit != menu_unit_celsius.Checked, device_info[4]);
				// A file just opened counts as saved, so closing or clearing will not prompt.
				FileNametoolStrip.Visible = true;
				FileNametoolStrip.Text = fileName;
			}
			catch (Exception ex)
			{
				MessageBox.Show(LanRes.GetString("exception_message") + "\n" + ex.Message, "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void menu_options_language_Click(object sender, EventArgs e)
		{
			using (Installer_Dialog.Form1 form = new Installer_Dialog.Form1())
			{
				form.ShowDialog();
			}
			// LanRes is built once in Main_Window_Load from the UI culture, so a new language
			// applies only after a restart.
			MessageBox.Show(LanRes.GetString("language_next_start"), "ICONLog", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Index of the plotted sample nearest to an X position given as OLE date.
		/// </summary>
		internal int marker_index(double position)
		{
			int nearest = 0;
			int i;
			// Linear scan using strict less-than, so ties keep the earlier sample: with samples at
			// 0, 10 and 20 s, a position of 5 s gives index 0. An empty array returns 0.
			for (i = 1; i < timetable_plot.Length; i++)
			{
				if (Math.Abs(timetable_plot[i].ToOADate() - position) < Math.Abs(timetable_plot[nearest].ToOADate() - position))
				{
					nearest = i;
				}
			}
			return nearest;
		}

		/// <summary>
		/// Puts the cursor on the sample nearest the new position and shows that sample in the
		/// markers panel, in the shown unit and decimals.
		/// </summary>
		private void chart_main_CursorPositionChanging(object sender, CursorEventArgs e)
		{
			if (timetable_plot == null || timetable_plot.Length == 0)
			{
				return;
			}
			int index = marker_index(e.NewPosition);
			string unit = ((!menu_unit_celsius.Checked) ? " ºF" : " ºC");
			// Snaps the cursor line onto the sample, so the marker shows a real reading and never
			// an interpolated value.
			chart_main.ChartAreas["ChartArea_Temperature"].CursorX.Position = timetable_plot[index].ToOADate();
			text_marker_x.Text = string.Format("{0:" + (string)combo_axis_dateformat.SelectedItem + "}", timetable_plot[index]);
			// Uses the same decimals setting as the table and axis, followed by the unit suffix.
			text_marker_y.Text = string.Format("{0:N" + Settings.Decimals + "}", valor_temperatura_final_plot[index]) + unit;
		}

		/// <summary>
		/// The left and right arrows move the cursor one sample.
		/// </summary>
		private void chart_main_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if ((e.KeyCode != Keys.Left && e.KeyCode != Keys.Right) || timetable_plot == null || timetable_plot.Length == 0)
			{
				return;
			}
			int index = marker_index(chart_main.ChartAreas["ChartArea_Temperature"].CursorX.Position) + ((e.KeyCode == Keys.Left) ? (-1) : 1);
			// Clamped to the valid range, so Left on the first sample and Right on the last leave
			// the cursor in place.
			index = Math.Max(0, Math.Min(timetable_plot.Length - 1, index));
			chart_main_CursorPositionChanging(null, new CursorEventArgs(null, null, timetable_plot[index].ToOADate()));
		}
	}
}
