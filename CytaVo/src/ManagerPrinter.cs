/*
 * Prints a temperature recording on up to three kinds of page: a chart image, a statistics and
 * device-information page, and a table of the visible data grid columns. A caller fills it through
 * LoadData and LoadInfo, lets the user pick pages with StartDialog, which writes the PrintPages
 * flags, and then starts the job with ConfigurePages. The print document calls Pd_PrintPage once
 * per page; it walks PrintPages through current_page and hands each flagged page to PrintPageLoop,
 * while iRow carries the data table across pages. Fonts, the string format and the dialog are
 * owned here and released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Data.SqlClient;
using System.Windows.Forms.DataVisualization.Charting;
using CytaVo;

partial class ManagerPrinter : IDisposable
{
    /// <summary>
    /// Copied from the dialog on acceptance; FillPageVector turns them into the PrintPages flags.
    /// </summary>
    public bool Add_Status = false;
    public bool Add_Chart = false;
    public bool Add_DataTable = false;

    public int number_of_pages = 0;

    public StringFormat strFormat;

    /// <summary>
    /// Index of the next data grid row to print; PrintDataTable advances it and LoadData resets it
    /// to 0, so a table spanning several pages resumes where the previous page stopped.
    /// </summary>
    public int iRow = 0;

    /// <summary>
    /// One flag per page kind, 1 to print and 0 to skip, in print order: 0 chart, 1 statistics, 2
    /// data table. PrintPageLoop and Pd_PrintPage rely on these positions.
    /// </summary>
    public int[] PrintPages = new int[3];

    /// <summary>
    /// Created with the manager and reused for every StartDialog call, so the boxes keep their last
    /// state between calls; disposed in Dispose.
    /// </summary>
    public SetupPrinter DialogPrinter = new SetupPrinter();

    // charts
    public System.Windows.Forms.DataVisualization.Charting.Chart ChartToPrint;
    public System.Windows.Forms.DataGridView DataToPrint;

    // headers
    public ValueType BorderHeader;
    public Font HeaderFont;
    public Font DataGridFont;
    public Font InfoTitleFont;
    public Font StatusFont;

    // values
    public DateTime[] vector_time_in;
    public float[] vector_temperature_in;

    public string firmware_in;
    public string serial_in;
    public string released_in;
    public string session_in;
    public string reference_in;

    // status
    public float mean;
    public float median;
    public float standard_dev;

    public float max_temp;
    public float min_temp;

    public DateTime max_time;
    public DateTime min_time;

    // units
    public string unidad;

    public string PrinterName;

    public System.Resources.ResourceManager Language_in;

    public ManagerPrinter()
    {
        // Shared by header and cell text in PrintDataTable: left-aligned, vertically centred in
        // each cell, and cut with an ellipsis when wider than the column.
        strFormat = new StringFormat();
        strFormat.Alignment = StringAlignment.Near;
        strFormat.LineAlignment = StringAlignment.Center;
        strFormat.Trimming = StringTrimming.EllipsisCharacter;

        HeaderFont = new Font("Tahoma", 12);
        DataGridFont = new Font("Tahoma", 8);

        InfoTitleFont = new Font("Tahoma", 12, FontStyle.Bold);
        StatusFont = new Font("Tahoma", 10);
    }

    /// <summary>
    /// PrinterName is set only when the print dialog is accepted. The result is always true.
    /// With no page chosen no job starts (Mono's printing ignores e.Cancel and prints a blank page).
    /// </summary>
    public bool ConfigurePages()
    {
        // No 1 anywhere in PrintPages, e.g. {0,0,0}, means every page was deselected.
        if (Array.IndexOf(PrintPages, 1) < 0)
        {
            return true;
        }
        PrintDocument PrintDoc = new PrintDocument();
        PrintDoc.PrintPage += new PrintPageEventHandler(this.Pd_PrintPage);
       
        PrintDialog PrintPrev = new PrintDialog();
        PrintPrev.Document = PrintDoc;

        // Print raises Pd_PrintPage for each page before the dialog and document are disposed
        // below.
        if (PrintPrev.ShowDialog() == DialogResult.OK)
        {
            PrinterName = PrintDoc.PrinterSettings.PrinterName;
            PrintDoc.Print();
        }
        PrintPrev.Dispose();
        PrintDoc.Dispose();

        return true;
    }

    public bool StartDialog()
    {
        // Returns false when the user accepts and true otherwise, so a true result means printing
        // was cancelled; on cancel the Add_ flags and PrintPages keep their earlier values.
        if (DialogPrinter.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            Add_Status = DialogPrinter.check_status;
            Add_Chart = DialogPrinter.check_chart;
            Add_DataTable = DialogPrinter.check_datagrid;

            FillPageVector();

            return false;
        }

        return true;

    }

    public void FillPageVector()
    {
        // Convert.ToInt32 maps true to 1 and false to 0; the index order here must match the cases
        // in PrintPageLoop.
        PrintPages[0] = Convert.ToInt32(Add_Chart);
        PrintPages[1] = Convert.ToInt32(Add_Status);
        PrintPages[2] = Convert.ToInt32(Add_DataTable);
    }

    public void PrintPageLoop(int current_page, PrintPageEventArgs Page)
    {
        // Any other value draws nothing.
        switch (current_page)
        {

            case 0:
                PrintChart(Page);
                break;

            case 1:
                PrintStatus(Page);
                break;

            case 2:
                PrintDataTable(Page);
                break;
        }
    }

    public void PrintStatus(PrintPageEventArgs Page)
    {
        float y1;

        // Statistics are recalculated on each statistics page from vector_temperature_in. Each
        // section starts at the y returned by the previous one, so the order of these calls sets
        // the layout from top to bottom.
        CalculateEstadisticas();

        y1 = PrintEstadisticas(Page);
        y1 = PrintInfoDevice(y1, Page);
        PrintGeneralInfo(y1, Page);
    }

    public void LoadData(System.Windows.Forms.DataVisualization.Charting.Chart MainChart,
                         System.Windows.Forms.DataGridView DataGrid,
                         DateTime[] vector_time,
                         float[] vector_temperature)
    {
        // Only references are stored; the chart and grid are read when the pages are drawn, so
        // later changes to them appear in the print.
        this.ChartToPrint = MainChart;
        this.DataToPrint = DataGrid;
        this.vector_time_in = vector_time;
        this.vector_temperature_in = vector_temperature;
        this.iRow = 0;
    }

    public void CalculateEstadisticas()
    {
        /* Mean, max and min values */
        float[] temperature_aux = new float[vector_temperature_in.Length];
        // The copy is sorted for the median, minimum and maximum, leaving the caller's array in
        // its original order.
        vector_temperature_in.CopyTo(temperature_aux, 0);

        mean = 0;
        foreach (float sample in vector_temperature_in)
        {
            mean += sample;
        }

        mean = mean / vector_temperature_in.Length;

        /* Standard deviation values */
        standard_dev = 0;
        foreach (float sample in vector_temperature_in)
        {
            standard_dev = standard_dev + (float)Math.Pow(sample - mean, 2);
        }

        // Dividing by n - 1 gives the sample standard deviation: for {1, 2, 3} the mean is 2, the
        // squares sum to 2, and 2 / 2 = 1, so the deviation is 1.
        standard_dev = standard_dev / (vector_temperature_in.Length - 1);
        standard_dev = (float)Math.Sqrt(standard_dev);

        /* median values */
        Array.Sort(temperature_aux);
        // An odd count takes the middle element, e.g. 5 sorted values give index 2; an even count
        // averages the two middle ones, e.g. {1,2,3,4} gives (2+3)/2 = 2.5.
        if ((temperature_aux.Length % 2) != 0)
        {
            median = temperature_aux[temperature_aux.Length / 2];
        }
        else
        {
            median = (temperature_aux[temperature_aux.Length / 2 - 1] + temperature_aux[temperature_aux.Length / 2]) / 2;
        }

        /* Minimum and maximum values */
        min_temp = temperature_aux[0];
        // After sorting, the first and last elements are the minimum and maximum temperature.
        max_temp = temperature_aux[temperature_aux.Length - 1];

        min_time = vector_time_in[0];
        max_time = vector_time_in[vector_time_in.Length - 1];
    }

    public void LoadInfo(ResourceManager Language,bool unit, string firmware, string serial_number, string part_number, string released, string session)
    {
        this.firmware_in = firmware;
        this.released_in = released;
        this.session_in = session;
        this.Language_in = Language;

        this.serial_in = serial_number;
        this.reference_in = part_number;

        /* Units */
        if (unit)
        {
            // A true unit selects the Celsius label and false the Fahrenheit one; nothing here
            // converts the temperatures themselves.
            unidad = "ºC";
        }
        else
        {
            unidad = "ºF";
        }
    }

    public string GetTotalSamples()
    {
        string sample;
        sample = vector_temperature_in.Length.ToString();
        return sample;
    }

    /// <summary>
    /// Index in PrintPages of the next page to print.
    /// </summary>
    public int current_page = 0;

    /// <summary>
    /// Prints the next flagged page. The data table stays the current page until its last row is
    /// printed. With no page flagged the job is cancelled, so nothing is printed.
    /// </summary>
    public void Pd_PrintPage(object sender, PrintPageEventArgs e)
    {
        // Skips unflagged pages, e.g. with {0,1,1} a current_page of 0 moves to 1.
        while (current_page < PrintPages.Length && PrintPages[current_page] == 0)
        {
            current_page++;
        }
        if (current_page == PrintPages.Length)
        {
            e.Cancel = true;
            return;
        }
        // Mono's printing places text in points whatever the page unit, while lines and images follow
        // it: with points as the page unit, and the bounds in points, both land where they are placed.
        e.Graphics.PageUnit = GraphicsUnit.Point;
        // The new PrintPageEventArgs carries the same graphics with its bounds converted, so the
        // drawing methods read margins in points.
        PrintPageLoop(current_page, new PrintPageEventArgs(e.Graphics, ToPoints(e.MarginBounds), ToPoints(e.PageBounds), e.PageSettings));
        // The data table page stays current while rows remain, so the next call prints its
        // continuation; every other page is printed once.
        if (current_page != 2 || iRow >= DataToPrint.Rows.Count)
        {
            current_page++;
        }
        // More pages follow only if a 1 lies at or after current_page: with {1,0,1}, after the
        // chart current_page is 1 and IndexOf finds index 2, so HasMorePages is true.
        e.HasMorePages = Array.IndexOf(PrintPages, 1, current_page) >= 0;
    }

    /// <summary>
    /// The bounds a page is given, in hundredths of an inch, in points.
    /// </summary>
    private static Rectangle ToPoints(Rectangle bounds)
    {
        // 72 points per inch against 100 hundredths, with integer truncation: a margin of 100
        // becomes 72 and a width of 850 becomes 612.
        return new Rectangle(bounds.X * 72 / 100, bounds.Y * 72 / 100, bounds.Width * 72 / 100, bounds.Height * 72 / 100);
    }

    public void PrintChart(PrintPageEventArgs Page)
    {
        // Only the left, top and width of the margins are used; e.g. an 800 x 600 chart on a
        // 540-point-wide area is drawn 540 x 405.
        Rectangle area = Page.MarginBounds;
        // The chart is rendered at its on-screen size, and the bitmap is released after drawing.
        using (Bitmap image = new Bitmap(ChartToPrint.Width, ChartToPrint.Height))
        {
            ChartToPrint.DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));
            // Fitted to the page width, keeping the chart's proportions.
            Page.Graphics.DrawImage(image, area.Left, area.Top, area.Width, area.Width * image.Height / image.Width);
        }
    }

    /// <summary>
    /// Prints a bold title and then one line per text from y on, and returns the y after them.
    /// </summary>
    private float PrintSection(PrintPageEventArgs Page, float y, string title, params string[] lines)
    {
        // Lines are indented 20 units past the title. The title is followed by 1.5 of its font's
        // line height, each line by 1.3 of the status font's, and the section ends with one extra
        // status line as a gap.
        float x = Page.MarginBounds.Left;
        Page.Graphics.DrawString(title, InfoTitleFont, Brushes.Black, x, y);
        y += InfoTitleFont.GetHeight(Page.Graphics) * 1.5f;
        foreach (string line in lines)
        {
            Page.Graphics.DrawString(line, StatusFont, Brushes.Black, x + 20, y);
            y += StatusFont.GetHeight(Page.Graphics) * 1.3f;
        }
        return y + StatusFont.GetHeight(Page.Graphics);
    }

    public float PrintEstadisticas(PrintPageEventArgs Page)
    {
        // unidad is appended to every value, and {1:N2} shows two decimals, e.g. 21.456 as 21.46.
        // The max and min lines add a time shown as long time and short date in the current
        // culture.
        string format = "{0}: {1:N2} " + unidad;
        // This section is placed at the top margin, so it must be the first section on the page.
        return PrintSection(Page, Page.MarginBounds.Top, Language_in.GetString("print_statistics"),
            string.Format(format, Language_in.GetString("print_mean"), mean),
            string.Format(format, Language_in.GetString("print_median"), median),
            string.Format(format, Language_in.GetString("print_deviation"), standard_dev),
            string.Format(format + "  ({2}: {3:T} {3:d})", Language_in.GetString("print_max"), max_temp, Language_in.GetString("print_time"), max_time),
            string.Format(format + "  ({2}: {3:T} {3:d})", Language_in.GetString("print_min"), min_temp, Language_in.GetString("print_time"), min_time));
    }

    /// <summary>
    /// Starts at the y left by the statistics section and returns the y below its own lines.
    /// </summary>
    public float PrintInfoDevice(float y, PrintPageEventArgs Page)
    {
        return PrintSection(Page, y, Language_in.GetString("print_device_info"),
            Language_in.GetString("print_firmware") + ": " + firmware_in,
            Language_in.GetString("export_serialnumber") + ": " + serial_in,
            Language_in.GetString("export_partnumber") + ": " + reference_in,
            Language_in.GetString("export_datareleased") + ": " + released_in,
            Language_in.GetString("export_sessionname") + ": " + session_in);
    }

    /// <summary>
    /// The last section on the statistics page; PrintStatus does not use the y it returns.
    /// </summary>
    public float PrintGeneralInfo(float y, PrintPageEventArgs Page)
    {
        return PrintSection(Page, y, Language_in.GetString("print_general_info"),
            Language_in.GetString("print_total_samples") + ": " + GetTotalSamples());
    }

    /// <summary>
    /// Prints the header and then rows from iRow on while they fit; iRow is left at the first row
    /// not printed.
    /// </summary>
    public void PrintDataTable(PrintPageEventArgs Page)
    {
        Rectangle area = Page.MarginBounds;
        // Only visible columns are printed, each given an equal share of the width, e.g. 540
        // across 3 columns gives 180.
        List<DataGridViewColumn> columns = DataToPrint.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible).ToList();
        float width = area.Width / (float)columns.Count;
        // Rows are 1.5 data-font lines tall, and the header is 1.5 times that.
        float height = DataGridFont.GetHeight(Page.Graphics) * 1.5f;
        float y = area.Top;
        int c;

        for (c = 0; c < columns.Count; c++)
        {
            Page.Graphics.DrawString(columns[c].HeaderText, HeaderFont, Brushes.Black, new RectangleF(area.Left + c * width, y, width, height * 1.5f), strFormat);
        }
        y += height * 1.5f;
        Page.Graphics.DrawLine(Pens.Black, area.Left, y, area.Right, y);
        // A row is drawn only if its whole height fits above the bottom margin. iRow keeps its
        // value when the loop stops, and Pd_PrintPage checks it to decide whether the table needs
        // another page.
        for (; iRow < DataToPrint.Rows.Count && y + height <= area.Bottom; iRow++, y += height)
        {
            for (c = 0; c < columns.Count; c++)
            {
                // Cells are looked up by the column's grid Index, so hidden columns in between are
                // skipped; Convert.ToString turns a null value into an empty string.
                Page.Graphics.DrawString(Convert.ToString(DataToPrint.Rows[iRow].Cells[columns[c].Index].Value), DataGridFont, Brushes.Black, new RectangleF(area.Left + c * width, y, width, height), strFormat);
            }
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Releases the dialog, every font and the string format created in the constructor;
            // none of them may be used afterwards.
            DialogPrinter.Dispose();
            HeaderFont.Dispose();
            DataGridFont.Dispose();
            InfoTitleFont.Dispose();
            StatusFont.Dispose();
            strFormat.Dispose();
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        // take yourself off the Finalization queue 
        // to prevent finalization code for this object
        // from executing a second time.
        GC.SuppressFinalize(this);
    }
}
