/*
 * Print tests build a ManagerPrinter from rows indexed from 0, with temperatures from 20 upwards
 * at one-minute steps, and an array of chosen pages. Print calls Pd_PrintPage by hand on a bitmap
 * page until HasMorePages is false, recording the current page and next table row after each call.
 * One fact prints through PrintDocument to a PostScript file and reads it back with Ghostscript.
 * Another fact checks the statistics.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using CytaVo;
using Xunit;

public class PrintTests
{
	static ManagerPrinter Printer(int rows, params int[] pages)
	{
		DataGridView grid = new DataGridView { AllowUserToAddRows = false };
		grid.Columns.Add("Index", "Index");
		grid.Columns.Add("Temperature", "Temperature");
		DateTime[] time = new DateTime[rows];
		float[] temps = new float[rows];
		for (int i = 0; i < rows; i++)
		{
			time[i] = new DateTime(2026, 3, 1).AddMinutes(i);
			temps[i] = 20 + i;
			grid.Rows.Add(i.ToString(), temps[i].ToString());
		}
		ManagerPrinter printer = new ManagerPrinter();
		printer.LoadData(new Chart { Width = 400, Height = 300 }, grid, time, temps);
		printer.LoadInfo(new ResourceManager("CytaVo.en", typeof(Main_Window).Assembly), true, "1.02", "4321", "IC-1T", "16/03/2021", "RUN-1");
		// PrintPages holds one flag per page, where 1 prints the page and 0 skips it. For example,
		// 0, 1, 0 prints page 2 alone.
		printer.PrintPages = pages;
		return printer;
	}

	/// <summary>
	/// Prints page after page as PrintDocument does; each entry is the page printed and the next table row.
	/// </summary>
	static List<string> Print(ManagerPrinter printer)
	{
		List<string> pages = new List<string>();
		PrintPageEventArgs e;
		do
		{
			using (Bitmap sheet = new Bitmap(850, 1100))
			using (Graphics graphics = Graphics.FromImage(sheet))
			{
				// The margin rectangle is 650 by 900 and sits 100 in from the top-left of the 850
				// by 1100 sheet.
				e = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
				printer.Pd_PrintPage(null, e);
				pages.Add(e.Cancel ? "cancelled" : printer.current_page + "/" + printer.iRow);
			}
		} while (e.HasMorePages && pages.Count < 100);
		return pages;
	}

	[Fact]
	public void ChosenPagesPrintInOrderWithTheTableOverAsManyPagesAsItNeeds()
	{
		List<string> pages = Print(Printer(100, 1, 1, 1));
		// With all three pages chosen, page 1 comes first, then page 2 repeats while table rows
		// remain, and page 3 ends the job with all 100 rows passed.
		Assert.Equal(new[] { "1/0", "2/0" }, pages.GetRange(0, 2));
		Assert.True(pages.Count > 3);
		Assert.All(pages.GetRange(2, pages.Count - 3), page => Assert.StartsWith("2/", page));
		Assert.Equal("3/100", pages[pages.Count - 1]);
	}

	[Fact]
	public void OnlyTheChosenPageIsPrinted()
	{
		Assert.Equal(new[] { "2/0" }, Print(Printer(10, 0, 1, 0)));
		Assert.Equal(new[] { "3/10" }, Print(Printer(10, 0, 0, 1)));
	}

	[Fact]
	public void NoPageChosenStartsNoPrintJobAndDisposingOpensNoDialog()
	{
		ManagerPrinter printer = Printer(10, 0, 0, 0);
		// With no page chosen, nothing is expected from ConfigurePages and Dispose, and the print
		// dialog must end disposed.
		Assert.Empty(Ui.Run(() => { printer.ConfigurePages(); printer.Dispose(); }));
		Assert.True(printer.DialogPrinter.IsDisposed);
	}

	/// <summary>
	/// Prints on Mono's printing system as the print dialog's OK does, into a PostScript file, on a
	/// CUPS queue that takes no jobs (tests/run.sh adds it), and reads its text back with Ghostscript.
	/// </summary>
	[Fact]
	public void PrintedTableHoldsEveryRowOnce()
	{
		string path = Path.GetTempFileName();
		PrintDocument document = new PrintDocument();
		document.PrinterSettings.PrinterName = "TestPrinter";
		document.PrinterSettings.PrintToFile = true;
		document.PrinterSettings.PrintFileName = path;
		document.PrintPage += Printer(300, 0, 0, 1).Pd_PrintPage;
		document.Print();
		ProcessStartInfo gs = new ProcessStartInfo("gs", "-q -sDEVICE=txtwrite -o - " + path) { UseShellExecute = false, RedirectStandardOutput = true };
		string text;
		using (Process process = Process.Start(gs))
		{
			text = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
		}
		File.Delete(path);
		// Spaces are collapsed and only lines of two whole numbers are kept, which are the index
		// and temperature cells. All other page text is dropped.
		string[] rows = text.Split('\n').Select(line => Regex.Replace(line.Trim(), "\\s+", " ")).Where(line => Regex.IsMatch(line, "^\\d+ \\d+$")).ToArray();
		// Every row from 0 to 299 must appear exactly once and in order, paired with 20 to 319.
		Assert.Equal(Enumerable.Range(0, 300).Select(i => i + " " + (20 + i)), rows);
	}

	[Fact]
	public void StatisticsOfTheSamples()
	{
		ManagerPrinter printer = Printer(4);
		// As when the page is printed again: each calculation starts afresh.
		printer.CalculateEstadisticas();
		printer.CalculateEstadisticas();
		// For the samples 20, 21, 22 and 23, the mean is 21.5 and the even-count median is (21 +
		// 22) ÷ 2 = 21.5. The squared deviations sum to 5, and 5 ÷ (4 − 1) under a root gives
		// 1.29099, the sample deviation.
		Assert.Equal(21.5f, printer.mean);
		Assert.Equal(21.5f, printer.median);
		Assert.Equal(1.2909944, printer.standard_dev, 5);
		Assert.Equal(20f, printer.min_temp);
		Assert.Equal(23f, printer.max_temp);
		printer = Printer(3);
		printer.CalculateEstadisticas();
		// Three samples, 20, 21 and 22, have the odd-count median 21, which is the middle value.
		Assert.Equal(21f, printer.median);
	}
}
