/*
 * Drives the scheduling dialog against a logger reached through the shared ProgramLink fixture,
 * with one port per test run. Dialog builds the form in English and points its protocol object at
 * the fixture's port. Validate sets the schedule controls and collects the message box texts that
 * validation raises. The first test walks the refusal cases and the effect of the back button. The
 * second programs the logger, then reads the status back over a second connection to check what
 * was stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CytaVo;
using Xunit;

public class ProgramTests : IClassFixture<ProgramLink>
{
	readonly ProgramLink link;

	public ProgramTests(ProgramLink link)
	{
		this.link = link;
	}

	static Program_Dlg Dialog(string port)
	{
		Ui.English();
		Program_Dlg dialog = new Program_Dlg(Main_Window.Settings, "dd/MM/yyyy");
		// SerialPort waits indefinitely by default, so these half-second timeouts make a silent
		// logger fail the test instead of hanging it.
		dialog.GarvaRex.m_serialPort = new System.IO.Ports.SerialPort(port) { ReadTimeout = 500, WriteTimeout = 500 };
		dialog.Show();
		return dialog;
	}

	static List<string> Validate(Program_Dlg dialog, DateTime start, bool by_date, DateTime stop, int rate_index, int samples)
	{
		Ui.Get<DateTimePicker>(dialog, "datetime_start").Value = start;
		Ui.Get<DateTimePicker>(dialog, "datetime_stop").Value = stop;
		Ui.Get<RadioButton>(dialog, by_date ? "radio_date" : "radio_samples").Checked = true;
		Ui.Get<HScrollBar>(dialog, "scroll_samplesrate").Value = rate_index;
		// Setting Value in code does not raise Scroll, so the handler is invoked by hand to let
		// the dialog pick up the new slider position.
		Ui.Call(dialog, "scroll_samplesrate_Scroll", null, null);
		Ui.Get<HScrollBar>(dialog, "scroll_samplesnumber").Value = samples;
		Ui.Call(dialog, "scroll_samplesnumber_Scroll", null, null);
		// Ui.Run closes each box as it opens and returns its text, so an empty list means the
		// schedule was accepted.
		return Ui.Run(() => Ui.Click(dialog, "bu_validate_Click"));
	}

	static bool Programmable(Program_Dlg dialog)
	{
		return Ui.Get<Button>(dialog, "button_program").Enabled;
	}

	[Fact]
	public void ValidateRefusesEachBadScheduleWithItsMessage()
	{
		Program_Dlg dialog = Dialog(link.Port);
		DateTime start = DateTime.Now.AddHours(1);
		Assert.Equal(new[] { Ui.En("program_date_before") }, Validate(dialog, DateTime.Now.AddMinutes(-1), false, start, 7, 10));
		Assert.Equal(new[] { Ui.En("program_date_before") }, Validate(dialog, start, true, start.AddMinutes(-5), 7, 10));
		Assert.Equal(new[] { Ui.En("program_start_high") }, Validate(dialog, start, true, start.AddSeconds(30), 7, 10));
		Assert.Equal(new[] { Ui.En("program_samples_14000") }, Validate(dialog, start, true, start.AddHours(4), 0, 10));
		Assert.False(Programmable(dialog));
		Assert.Empty(Validate(dialog, start, true, start.AddMinutes(10), 7, 10));
		Assert.True(Programmable(dialog));
		Assert.Equal("11", Ui.Get<TextBox>(dialog, "text_samplesnumber_summary").Text);
		Ui.Click(dialog, "bu_back_Click");
		Assert.False(Programmable(dialog));
		// Back in the samples mode, the slider's count is the one validated, not the stop date's.
		Ui.Get<RadioButton>(dialog, "radio_samples").Checked = true;
		Assert.Empty(Ui.Run(() => Ui.Click(dialog, "bu_validate_Click")));
		Assert.Equal("10", Ui.Get<TextBox>(dialog, "text_samplesnumber_summary").Text);
		dialog.Close();
	}

	[Fact]
	public void ProgramSendsTheScheduleToTheLogger()
	{
		Program_Dlg dialog = Dialog(link.Port);
		DateTime start = DateTime.Now.AddHours(1);
		// Drops the sub-second ticks, because the stored start is read back below as whole seconds
		// since 2000-01-01 and compared for equality.
		start = start.AddTicks(-(start.Ticks % TimeSpan.TicksPerSecond));
		Ui.Get<TextBox>(dialog, "text_idsingle").Text = "STERIL-9";
		Assert.Empty(Validate(dialog, start, false, start, 8, 25));
		// Programming runs on the work_program worker, so messages are pumped until it is no
		// longer busy.
		Assert.Equal(new[] { Ui.En("program_ic_ok") }, Ui.Run(() => Ui.Click(dialog, "button_program_Click"), () => !Ui.Get<System.ComponentModel.BackgroundWorker>(dialog, "work_program").IsBusy));
		Assert.Equal("4322", Ui.Get<TextBox>(dialog, "text_serialnumber").Text);
		// The dialog's port is closed so that link.Open can open the same port for the read-back.
		dialog.GarvaRex.m_serialPort.Close();
		dialog.Close();

		ushort[] status = new ushort[11];
		string id;
		CProtocolTrack protocol = new CProtocolTrack { m_serialPort = link.Open() };
		Assert.False(protocol.ReadStatus(status, out id));
		protocol.m_serialPort.Close();
		Assert.Equal("STERIL-9", id);
		Assert.Equal(120, status[5]);
		Assert.Equal(start, new DateTime(2000, 1, 1).AddSeconds(status[8] | (status[9] << 16)));
		Assert.Equal(0x033B, status[0]);
		Assert.Equal(3.59f, new CStreamReader().ReadBattery("4322"), 3);
	}
}
