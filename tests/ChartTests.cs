/*
 * Chart tests: each fact opens a main window, plots values or sets text, calls the window's
 * handlers by name, and then checks the chart area, the marker boxes, menus, layout or a dialog
 * before hiding the window. The three helpers read the temperature chart area, read the text of a
 * marker box, and send a key straight to the chart's preview-key handler, so no real mouse or
 * keyboard input is involved. The last two facts build ScaleDlg and DialogFoParameters directly,
 * and use Refused to find which characters a KeyPress handler swallows.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using CytaVo;
using Xunit;

public class ChartTests
{
	static ChartArea Area(Main_Window window)
	{
		return Ui.Get<Chart>(window, "chart_main").ChartAreas["ChartArea_Temperature"];
	}

	static string Marker(Main_Window window, string box)
	{
		return Ui.Get<TextBox>(window, box).Text;
	}

	static void Key(Main_Window window, Keys key)
	{
		Ui.Call(window, "chart_main_PreviewKeyDown", null, new PreviewKeyDownEventArgs(key));
	}

	[Fact]
	public void ClickAndArrowKeysPutTheMarkersOnTheNearestSample()
	{
		Main_Window window = Ui.MainWindow();
		Ui.Plot(window, 25f, 50.123f, 75f);
		// The cursor is asked for a point 20 seconds after the second sample. The assertions
		// expect it to snap back to that sample's exact time, with the x marker at 10:01:00 and
		// 50.123 shown to two decimals as 50.12 ºC.
		Ui.Call(window, "chart_main_CursorPositionChanging", null, new CursorEventArgs(null, null, window.timetable_plot[1].AddSeconds(20).ToOADate()));
		Assert.Equal(window.timetable_plot[1].ToOADate(), Area(window).CursorX.Position);
		Assert.Equal("10:01:00", Marker(window, "text_marker_x"));
		Assert.Equal("50.12 ºC", Marker(window, "text_marker_y"));
		// From sample 1, the first Right press reaches sample 2, which is the last of the three
		// samples. The second press leaves the cursor there, so 75.00 ºC shows, and one Left press
		// returns to sample 1.
		Key(window, Keys.Right);
		Key(window, Keys.Right);
		Assert.Equal("75.00 ºC", Marker(window, "text_marker_y"));
		Key(window, Keys.Left);
		Assert.Equal("10:01:00", Marker(window, "text_marker_x"));
		window.Hide();
	}

	[Fact]
	public void ZoomButtonAndMenusStayInStepWithTheAxes()
	{
		Main_Window window = Ui.MainWindow();
		Ui.Plot(window, 25f, 50f);
		Ui.Click(window, "tool_bu_zoom_Click");
		Assert.True(Area(window).AxisX.ScaleView.Zoomable && Area(window).AxisY.ScaleView.Zoomable);
		Assert.True(Ui.Get<ToolStripMenuItem>(window, "menu_chart_zoom").Checked && Ui.Get<ToolStripMenuItem>(window, "menu_right_chart_zoom").Checked);
		// Switching zoom off from the menu must also clear the toolbar button, so the button, both
		// menus and both axes stay in one state.
		Ui.Click(window, "menu_chart_zoom_Click");
		Assert.False(Area(window).AxisX.ScaleView.Zoomable || Ui.Get<ToolStripButton>(window, "tool_bu_zoom").Checked);
		window.Hide();
	}

	[Fact]
	public void GridMenusToggleTheGridsAndStayInStep()
	{
		Main_Window window = Ui.MainWindow();
		// The X grid starts enabled, because the first click is expected to turn it off and to
		// uncheck the right-click menu's matching item.
		Ui.Click(window, "menu_xaxis_grid_Click");
		Assert.False(Area(window).AxisX.MajorGrid.Enabled || Ui.Get<ToolStripMenuItem>(window, "menu_right_chart_grid_X").Checked);
		Ui.Click(window, "menu_right_chart_grid_X_Click");
		Assert.True(Area(window).AxisX.MajorGrid.Enabled && Ui.Get<ToolStripMenuItem>(window, "menu_xaxis_grid").Checked);
		// One Y click turns off both AxisY and AxisY2 grids, and it must also uncheck the main
		// menu's Y item.
		Ui.Click(window, "menu_right_chart_grid_Y_Click");
		Assert.False(Area(window).AxisY.MajorGrid.Enabled || Area(window).AxisY2.MajorGrid.Enabled || Ui.Get<ToolStripMenuItem>(window, "menu_yaxis_grid").Checked);
		window.Hide();
	}

	[Fact]
	public void EachLayoutShowsWhatItNamesInAnyOrder()
	{
		Main_Window window = Ui.MainWindow();
		SplitContainer container = Ui.Get<SplitContainer>(window, "container_graph_table");
		ToolStripComboBox layout = Ui.Get<ToolStripComboBox>(window, "menu_view_layout_combo");
		// Going to 1 and back to 0 shows that a layout does not depend on the one before it. Index
		// 0 shows Panel1 alone and index 1 shows Panel2 alone.
		layout.SelectedIndex = 1;
		layout.SelectedIndex = 0;
		Assert.False(container.Panel1Collapsed);
		Assert.True(container.Panel2Collapsed);
		layout.SelectedIndex = 1;
		Assert.True(container.Panel1Collapsed);
		Assert.False(container.Panel2Collapsed);
		// Index 2 is only selected here, with no assertion on the panels.
		layout.SelectedIndex = 2;
		window.Hide();
	}

	[Fact]
	public void CancelInTheColourDialogKeepsTheColour()
	{
		Main_Window window = Ui.MainWindow();
		Color before = Main_Window.Settings.YColor;
		ColorDialog dialog = Ui.Get<ColorDialog>(window, "dialog_color_yaxis");
		// CommonDialog's private form field is read by reflection so that a handler can be
		// attached to the form's Shown event.
		Form form = (Form)typeof(CommonDialog).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
		// A colour clicked in Mono's dialog is its Color at once, whatever button then closes it.
		form.Shown += (s, e) => dialog.Color = Color.Blue;
		// Exactly one entry is expected from the click. Afterwards the setting and the series
		// colour must both still equal the colour read before.
		Assert.Single(Ui.Run(() => Ui.Click(window, "menu_yaxis_color_Click")));
		Assert.Equal(before, Main_Window.Settings.YColor);
		Assert.Equal(before, Ui.Get<Chart>(window, "chart_main").Series["Temperature"].Color);
		window.Hide();
	}

	[Fact]
	public void AutoscaleFitsTheDataWithATenPercentMargin()
	{
		Main_Window window = Ui.MainWindow();
		Ui.Plot(window, 20f, 120f, 60f);
		Ui.Click(window, "yaxis_scale_autoscale_Click");
		// The margin is ten percent of each extreme rather than of the span: 120 × 1.1 = 132 and
		// 20 × 0.9 = 18. A margin based on the span would give 130 and 10.
		Assert.Equal(132.0, Area(window).AxisY.Maximum, 3);
		Assert.Equal(18.0, Area(window).AxisY.Minimum, 3);
		window.Hide();
	}

	/// <summary>
	/// The keys of text that a box's KeyPress filter swallows.
	/// </summary>
	static char[] Refused(Form dialog, string handler, params char[] keys)
	{
		// Each key gets a fresh KeyPressEventArgs, and a key counts as refused when the handler
		// set Handled. ToArray runs the handler for every key, in order.
		return keys.Where(key =>
		{
			KeyPressEventArgs press = new KeyPressEventArgs(key);
			Ui.Call(dialog, handler, null, press);
			return press.Handled;
		}).ToArray();
	}

	[Fact]
	public void ScaleDialogRefusesMinimumNotBelowMaximumAndValuesOutOfRange()
	{
		Ui.English();
		using (ScaleDlg dialog = new ScaleDlg(100, 0))
		{
			dialog.Show();
			// A minus sign and the decimal point can be typed, not the comma that reads as a thousands separator.
			Assert.Equal(new[] { ',' }, Refused(dialog, "textbox_KeyPress", '-', '.', ','));
			dialog.textbox_maximum.Text = "20";
			// Equal limits (20 and 20) draw the first warning. A maximum of 170 draws the second
			// and leaves the result not OK, while 160 with −40 draws none and sets OK.
			dialog.textbox_minimum.Text = "20";
			Assert.Equal(new[] { Ui.En("scale_dlg_warning_1") }, Ui.Run(() => Ui.Click(dialog, "bu_ok_Click")));
			dialog.textbox_maximum.Text = "170";
			Assert.Equal(new[] { Ui.En("scale_dlg_warning_2") }, Ui.Run(() => Ui.Click(dialog, "bu_ok_Click")));
			Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
			dialog.textbox_maximum.Text = "160";
			dialog.textbox_minimum.Text = "-40";
			Assert.Empty(Ui.Run(() => Ui.Click(dialog, "bu_ok_Click")));
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
		}
	}

	[Fact]
	public void FoParametersAreStoredOnlyWhenEachBoxHoldsANumber()
	{
		Ui.English();
		Settings settings = new Settings();
		float reference = settings.fo_temperature_reference;
		using (DialogFoParameters dialog = new DialogFoParameters(settings))
		{
			dialog.Show();
			// The To box swallows neither a decimal point nor a digit.
			Assert.Empty(Refused(dialog, "text_To_KeyPress", '.', '5'));
			Ui.Get<TextBox>(dialog, "text_To").Text = "115.5";
			// With z empty, accepting stores nothing and the dialog stays visible. Once z holds
			// 10, the 115.5 is stored and the dialog hides.
			Ui.Get<TextBox>(dialog, "text_z").Text = "";
			Ui.Click(dialog, "bu_accept_Click");
			Assert.Equal(reference, settings.fo_temperature_reference);
			Assert.True(dialog.Visible);
			Ui.Get<TextBox>(dialog, "text_z").Text = "10";
			Ui.Click(dialog, "bu_accept_Click");
			Assert.Equal(115.5f, settings.fo_temperature_reference);
			Assert.False(dialog.Visible);
		}
	}
}
