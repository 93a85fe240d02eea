/*
 * File tests: a plotted window is saved to a temporary .icl path by setting the save dialog's
 * FileName and calling its FileOk handler. The file is then opened in a second window the same way
 * through the open dialog, and the samples, labels, grid and file-name label are compared. Other
 * facts write a header with BinaryWriter, flip one byte, switch units before and after saving,
 * export a CSV, and clear the view. Unit passes the clicked menu item as sender to one shared unit
 * handler.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CytaVo;
using Xunit;

public class FileTests
{
	static string TempFile()
	{
		// A new Guid gives each test its own file, so facts running one after another never share
		// a path.
		return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".icl");
	}

	static void Save(Main_Window window, string path)
	{
		Ui.Get<SaveFileDialog>(window, "savefile").FileName = path;
		Ui.Call(window, "savefile_FileOk", null, new CancelEventArgs());
	}

	static System.Collections.Generic.List<string> Open(Main_Window window, string path)
	{
		Ui.Get<OpenFileDialog>(window, "openfile").FileName = path;
		return Ui.Run(() => Ui.Call(window, "openfile_FileOk", null, new CancelEventArgs()));
	}

	static void Unit(Main_Window window, string item)
	{
		Ui.Call(window, "menu_unit_Click", Ui.Get<ToolStripMenuItem>(window, item), EventArgs.Empty);
	}

	[Fact]
	public void SavedFileOpensWithTheSameSamplesLabelsAndSession()
	{
		Main_Window window = Ui.MainWindow();
		Ui.Plot(window, 25f, 100f, 121.1f, 60f);
		Ui.Get<Label>(window, "label_value_serial").Text = "4321";
		string path = TempFile();
		Save(window, path);
		// The time array is kept so that it can be compared with the reopened window's.
		DateTime[] time = window.timetable_plot;

		Main_Window other = Ui.MainWindow();
		Assert.Empty(Open(other, path));
		Assert.Equal(time, other.timetable_plot);
		Assert.Equal(new[] { 25f, 100f, 121.1f, 60f }, other.valor_temperatura_final_plot);
		Assert.Equal(window.valor_fo, other.valor_fo);
		Assert.Equal("4321", Ui.Get<Label>(other, "label_value_serial").Text);
		Assert.Equal("RUN-1", Ui.Get<Label>(other, "label_value_datasession").Text);
		// One grid row per sample: four samples give four rows.
		Assert.Equal(4, Ui.Get<DataGridView>(other, "DataGrid").Rows.Count);
		Assert.Equal(path, Ui.Get<ToolStripLabel>(other, "FileNametoolStrip").Text);
		window.Hide();
		other.Hide();
	}

	[Fact]
	public void HeaderOfAFileWithNoSamplesIsRead()
	{
		string path = TempFile();
		string[] header = { "1.02", "4321", "IC-1T", "16/03/2021", "RUN-1" };
		using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
		{
			// Two strings, a zero uint and true are written ahead of the five header fields.
			// BinaryWriter prefixes each string with its length, and the reader must return the
			// five fields unchanged.
			writer.Write("key");
			writer.Write("hash");
			writer.Write(0u);
			writer.Write(true);
			Array.ForEach(header, writer.Write);
		}
		Assert.Equal(header, new CStreamReader().ReadDataIconInfoOpenDialog(path));
		File.Delete(path);
	}

	[Fact]
	public void FileWithOneByteChangedIsRefusedAndNothingIsShown()
	{
		Main_Window window = Ui.MainWindow();
		Ui.Plot(window, 25f, 100f);
		string path = TempFile();
		Save(window, path);
		byte[] bytes = File.ReadAllBytes(path);
		// The lowest bit of the second-to-last byte is flipped. Opening must then report the file
		// as not valid and load no samples.
		bytes[bytes.Length - 2] ^= 1;
		File.WriteAllBytes(path, bytes);

		Main_Window other = Ui.MainWindow();
		Assert.Equal(new[] { Ui.En("file_not_valid") }, Open(other, path));
		Assert.Null(other.timetable_plot);
		window.Hide();
		other.Hide();
	}

	[Fact]
	public void UnitMenuConvertsBothWaysAndFoStaysTheSame()
	{
		Main_Window window = Ui.MainWindow();
		Ui.Plot(window, 100f, 121.1f, 111.1f);
		// Reference 121.1 and z 10 over one-minute samples: 100 adds 10^-2.11, 121.1 adds 1, 111.1 adds 0.1.
		float[] fo = window.valor_fo;
		// fo holds running sums, so the third entry adds up all three terms from the comment
		// above.
		Assert.Equal(1.1 + Math.Pow(10, -2.11), fo[2], 4);
		// A table row clicked first: the table has the focus while the unit change rebuilds it.
		DataGridView grid = Ui.Get<DataGridView>(window, "DataGrid");
		// Focus and a current cell are set first, so the unit change below rebuilds a grid that
		// has the focus.
		grid.Focus();
		grid.CurrentCell = grid.Rows[1].Cells[0];
		Assert.True(grid.Focused);

		Unit(window, "menu_unit_farenheit");
		Assert.True(window.Visible);
		Assert.Equal(3, grid.Rows.Count);
		// Converted values: 100 × 1.8 + 32 = 212, 121.1 → 249.98 and 111.1 → 231.98, compared
		// after rounding to two decimals.
		Assert.Equal(new[] { 212f, 249.98f, 231.98f }, window.valor_temperatura_final_plot.Select(t => (float)Math.Round(t, 2)));
		// Fo must not change with the unit, and it is compared within 1e-4.
		Assert.Equal(fo, window.valor_fo, new Close5());
		Assert.Equal(Ui.En("grid_temperature") + " ºF", grid.Columns[2].HeaderText);

		string path = TempFile();
		// The file is saved while Fahrenheit is shown. The new window still opens it as the
		// Celsius values.
		Save(window, path);
		Unit(window, "menu_unit_celsius");
		Assert.Equal(new[] { 100f, 121.1f, 111.1f }, window.valor_temperatura_final_plot.Select(t => (float)Math.Round(t, 2)));

		Main_Window other = Ui.MainWindow();
		Open(other, path);
		Assert.Equal(new[] { 100f, 121.1f, 111.1f }, other.valor_temperatura_final_plot.Select(t => (float)Math.Round(t, 2)));
		Assert.Equal(fo, other.valor_fo, new Close5());
		window.Hide();
		other.Hide();
	}

	/// <summary>
	/// Compares floats with a tolerance of 1e-4. GetHashCode returns one constant, so values equal
	/// within the tolerance never hash apart.
	/// </summary>
	class Close5 : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return Math.Abs(a - b) < 1e-4; }
		public int GetHashCode(float a) { return 0; }
	}

	[Fact]
	public void ExportWritesUtf16LinesWithHeaderAndFo()
	{
		Ui.English();
		DateTime start = new DateTime(2026, 3, 1, 10, 0, 0);
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
		using (Export_Dlg dialog = new Export_Dlg(new[] { start, start.AddMinutes(1) }, new[] { 25.5f, 121.25f }, new[] { 0f, 1500.25f },
		                                          "1.02", "4321", "IC-1T", "16/03/2021", "RUN-1", "Default"))
		{
			Ui.Click(dialog, "Export_Dlg_Load");
			Ui.Get<ComboBox>(dialog, "combo_decimals").SelectedItem = "2";
			// Two decimals with a comma separator produce lines such as 25.50 with a decimal
			// point, with fields split by commas.
			Ui.Get<ComboBox>(dialog, "combo_separator").SelectedItem = ',';
			Ui.Get<SaveFileDialog>(dialog, "savefile").FileName = path;
			Assert.Equal(new[] { Ui.En("export_finished_ok") }, Ui.Run(() => Ui.Call(dialog, "savefile_FileOk", null, new CancelEventArgs())));
		}
		Assert.Equal(new[]
		{
			"Firmware," + Ui.En("export_serialnumber") + "," + Ui.En("export_partnumber") + "," + Ui.En("export_datareleased") + "," + Ui.En("export_sessionname") + "," + Ui.En("export_samplesnumber") + "," + Ui.En("export_samplesrate"),
			"1.02,4321,IC-1T,16/03/2021,RUN-1,2,60",
			Ui.En("export_index") + "," + Ui.En("export_date") + "," + Ui.En("export_temperature") + ",Fo",
			"0,01/03/2026 10:00:00,25.50,0.00",
			"1,01/03/2026 10:01:00,121.25,1500.25",
		}, File.ReadAllLines(path, Encoding.Unicode));
		// FF FE is the UTF-16 little-endian byte-order mark that Encoding.Unicode writes.
		Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(path).Take(2));
	}

	[Fact]
	public void ExportWithNothingShownSaysSo()
	{
		Main_Window window = Ui.MainWindow();
		Assert.Equal(new[] { Ui.En("export_not_available") }, Ui.Run(() => Ui.Click(window, "menu_edit_export_Click")));
		window.Hide();
	}

	[Fact]
	public void ClearEmptiesTheView()
	{
		Main_Window window = Ui.MainWindow();
		Ui.Plot(window, 25f, 100f);
		// The first clear, with unsaved data, gives the warning and hides the grid. The second,
		// with nothing shown, gives no entries.
		Assert.Equal(new[] { Ui.En("warningDataNotSaved") }, Ui.Run(() => Ui.Click(window, "menu_archivo_clear_Click")));
		Assert.False(Ui.Get<DataGridView>(window, "DataGrid").Visible);
		Assert.Empty(Ui.Run(() => Ui.Click(window, "menu_archivo_clear_Click")));
		window.Hide();
	}
}
