/*
 * Device tests against serial links started by a script. The ReadLink class fixture keeps one link
 * on /dev/ttyUSB7 for the whole class, while some facts create their own Link on /dev/ttyUSB5 or
 * use ports where no link is set up. Window points the main window's serial port at a port before
 * a fact clicks a toolbar button. Work passes that click to Ui.Run along with a check that the
 * named BackgroundWorker is no longer busy and a cancel flag. The protocol and calibration facts
 * call CProtocolTrack and CConvertResistanceTemperature with no window at all.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using CytaVo;
using Xunit;

public class DeviceTests : IClassFixture<ReadLink>
{
	/// <summary>
	/// IClassFixture makes xUnit create this link once for the class and dispose it after the last
	/// fact.
	/// </summary>
	readonly ReadLink link;

	public DeviceTests(ReadLink link)
	{
		this.link = link;
	}

	static Main_Window Window(string port)
	{
		Main_Window window = Ui.MainWindow();
		window.serialport_track.PortName = port;
		return window;
	}

	static System.Collections.Generic.List<string> Work(Main_Window window, string button, string worker, bool cancel = false)
	{
		return Ui.Run(() => Ui.Click(window, button), () => !Ui.Get<System.ComponentModel.BackgroundWorker>(window, worker).IsBusy, cancel);
	}

	[Fact]
	public void DetectShowsBatterySerialAndPartNumber()
	{
		Main_Window window = Window(link.Port);
		Assert.Empty(Work(window, "tool_bu_detect_Click", "backgroundwork_status"));
		Assert.Equal("4321", Ui.Get<ToolStripStatusLabel>(window, "status_serial_number").Text);
		Assert.Equal("IC-1T", Ui.Get<ToolStripStatusLabel>(window, "status_part_number").Text);
		// The value is formatted with N2 under the current culture, so the expected text follows
		// the same decimal separator as the label.
		Assert.Equal(string.Format("{0:N2} V", 3.6), Ui.Get<ToolStripStatusLabel>(window, "status_battery").Text);
		window.Hide();
	}

	[Fact]
	public void DetectWithNoLoggerSaysSo()
	{
		// None of these tests sets up a link on /dev/ttyUSB6, so detection must report that no
		// logger was found.
		Main_Window window = Window("/dev/ttyUSB6");
		Assert.Equal(new[] { Ui.En("ic_notdetected") }, Work(window, "tool_bu_detect_Click", "backgroundwork_status"));
		window.Hide();
	}

	[Fact]
	public void DetectFindsALoggerPluggedInAgainWithoutAutodetect()
	{
		Main_Window window = Window("/dev/ttyUSB5");
		// The Link on /dev/ttyUSB5 answers as serial 777, and after detection the window's Dlg is
		// expected to be disposed.
		using (new Link("/dev/ttyUSB5", "--adn 777"))
		{
			Assert.Empty(Work(window, "tool_bu_detect_Click", "backgroundwork_status"));
			Assert.True(window.Dlg.IsDisposed);
		}
		using (new Link("/dev/ttyUSB5", "--adn 778 --battery 2.87"))
		{
			// The first exchange fails on the port of the logger that is gone, and closes it.
			Work(window, "tool_bu_detect_Click", "backgroundwork_status");
			// The second detect, on the reopened port, must succeed and show the new logger's 778
			// serial and 2.87 V battery.
			Assert.Empty(Work(window, "tool_bu_detect_Click", "backgroundwork_status"));
		}
		Assert.Equal("778", Ui.Get<ToolStripStatusLabel>(window, "status_serial_number").Text);
		Assert.Equal(string.Format("{0:N2} V", 2.87), Ui.Get<ToolStripStatusLabel>(window, "status_battery").Text);
		window.serialport_track.Close();
		window.Hide();
	}

	[Fact]
	public void ReadShowsTheLoggedRunThroughTheCalibration()
	{
		Main_Window window = Window(link.Port);
		Assert.Empty(Work(window, "tool_bu_leer_Click", "backgroundwork_read"));
		// ReadLink logs 3600 samples one second apart, starting 3600 seconds ago. That gives the
		// length, the one-second step and the 3590 to 3610 second window for the first time.
		Assert.Equal(3600, window.timetable_plot.Length);
		Assert.Equal(TimeSpan.FromSeconds(1), window.timetable_plot[1] - window.timetable_plot[0]);
		Assert.InRange((DateTime.Now - window.timetable_plot[0]).TotalSeconds, 3590, 3610);
		Assert.InRange(window.valor_temperatura_final_plot[0], 24.9f, 25.1f);
		Assert.InRange(window.valor_temperatura_final_plot.Max(), 121f, 122f);
		Assert.True(window.valor_fo[3599] > 1f);
		Assert.Equal("4321", Ui.Get<Label>(window, "label_value_serial").Text);
		Assert.Equal("RUN-7", Ui.Get<Label>(window, "label_value_datasession").Text);
		window.Hide();
	}

	[Fact]
	public void CancelStopsTheReadWithAMessage()
	{
		Main_Window window = Window(link.Port);
		// With cancel set, the read must end with the cancelled message and leave no time table.
		Assert.Equal(new[] { Ui.En("ic_read_cancelled") }, Work(window, "tool_bu_leer_Click", "backgroundwork_read", true));
		Assert.Null(window.timetable_plot);
		window.Hide();
	}

	[Fact]
	public void ReadWithoutCalibrationTableSaysSoAndShowsNothing()
	{
		string table = Path.Combine(Environment.CurrentDirectory, "AppData", "ID", "4321.data");
		// The table for serial 4321 is moved out of AppData/ID, where Link places it, so the read
		// finds none. The finally block moves it back even if an assertion fails, because the
		// fixture link is shared with the other facts.
		File.Move(table, table + ".away");
		try
		{
			Main_Window window = Window(link.Port);
			Assert.Equal(new[] { Ui.En("ic_no_calibration") + "4321" }, Work(window, "tool_bu_leer_Click", "backgroundwork_read"));
			Assert.Null(window.timetable_plot);
			window.Hide();
		}
		finally
		{
			File.Move(table + ".away", table);
		}
	}

	[Fact]
	public void AutodetectSetsThePortThatAnswers()
	{
		Main_Window window = Window("/dev/ttyUSB6");
		// Autodetect starts from /dev/ttyUSB6 and must report the fixture's port. It must also
		// store that port in both the serial port and the settings.
		Assert.Equal(new[] { Ui.En("ic_foundin") + link.Port }, Work(window, "tool_bu_getstatus_Click", "backgroundwork_autodetect"));
		Assert.Equal(link.Port, window.serialport_track.PortName);
		Assert.Equal(link.Port, Main_Window.Settings.PortName);
		window.Hide();
	}

	[Fact]
	public void PortDialogOkWithNoPortChosenKeepsThePort()
	{
		Ui.English();
		SerialPort port = new SerialPort("COM5");
		using (Port_Configuration dialog = new Port_Configuration(port))
		{
			dialog.Show();
			// OK is pressed without choosing a port, so the port passed in must keep COM5.
			Ui.Click(dialog, "button_ok_Click");
		}
		Assert.Equal("COM5", port.PortName);
	}

	[Fact]
	public void RefusedRequestAndBadChecksumAreErrors()
	{
		CProtocolTrack protocol = new CProtocolTrack { m_serialPort = link.Open() };
		// In this fact, true marks the failing case: ReadSamples asked for 5000 returns true and
		// WriteSynch returns false. TestErrores gives false for the three-byte frame and true once
		// the lowest bit of its last byte is flipped.
		Assert.True(protocol.ReadSamples(5000, 1, new ushort[1], 0));
		Assert.False(protocol.WriteSynch());
		tTrama reply = new tTrama { Buff = new byte[] { (byte)'S', 0x40, 0x3D }, length = 3 };
		Assert.False(protocol.TestErrores(ref reply, ref reply));
		reply.Buff[2] ^= 1;
		Assert.True(protocol.TestErrores(ref reply, ref reply));
		protocol.m_serialPort.Close();
	}

	[Fact]
	public void CalibrationInterpolatesInResistanceBetweenTheEnclosingRows()
	{
		CConvertResistanceTemperature convert = new CConvertResistanceTemperature();
		float r0 = convert.TemperatureToResistance(0), r100 = convert.TemperatureToResistance(100), r150 = convert.TemperatureToResistance(150);
		// The third column of each row is 40 times a resistance and the fourth is its temperature.
		// The first two columns are left as 0 and 1.
		float[,] table = { { 0, 1, 40 * r0, 0 }, { 0, 1, 40 * r100, 100 }, { 0, 1, 40 * r150, 150 } };
		Assert.Equal(50.0, convert.FrequencyToTemperature(table, 40 * convert.TemperatureToResistance(50)), 1);
		// 20 × (r0 + r100) is 40 times the mean resistance. The expected result is that
		// resistance's temperature, not the 50 midpoint, so interpolation runs in resistance.
		Assert.Equal(convert.ResistanceToTemperature((r0 + r100) / 2), convert.FrequencyToTemperature(table, 20 * (r0 + r100)), 3);
		// Above the last row and below the first, the result must still be the temperature of
		// frequency ÷ 40 read as a resistance.
		Assert.Equal(convert.ResistanceToTemperature(2 * r150 - r100), convert.FrequencyToTemperature(table, 40 * (2 * r150 - r100)), 2);
		Assert.Equal(convert.ResistanceToTemperature(2 * r0 - r100), convert.FrequencyToTemperature(table, 40 * (2 * r0 - r100)), 2);
	}
}
