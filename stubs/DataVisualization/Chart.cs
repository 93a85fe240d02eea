// Stand-in for the chart control of System.Windows.Forms.DataVisualization, written for this project
// (Debian's Mono ships that assembly unfinished). It draws only what CytaVo uses: line series over a
// DateTime X axis, the Y axis and the Y2 axis (Fo), titles, label formats, grids, a legend and the X
// cursor; a click moves the cursor, a drag zooms the zoomable axes, Scroll moves a zoomed view.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public enum AxisName { X, Y, X2, Y2 }
	public enum AxisType { Primary, Secondary }
	public enum ChartDashStyle { Solid, Dash, DashDot }
	public enum ChartImageAlignmentStyle { Center }
	public enum ChartValueType { Auto, DateTime }
	public enum DateTimeIntervalType { Auto, Weeks, Days, Hours, Minutes, Seconds }
	public enum Docking { Top, Bottom }
	public enum IntervalAutoMode { FixedCount, VariableCount }
	public enum LegendSeparatorStyle { None, DoubleLine }
	public enum ScrollType { SmallDecrement, SmallIncrement }
	public enum SeriesChartType { Line }
	public enum TextOrientation { Auto, Rotated270 }

	/// <summary>Base of every part: a change that shows repaints the chart that owns the part.</summary>
	public abstract class ChartElement
	{
		internal static readonly Font StandardFont = new Font("Microsoft Sans Serif", 8f);
		internal ChartElement parent;
		internal Chart chart;

		internal Chart Owner
		{
			get
			{
				ChartElement e = this;
				while (e.parent != null) e = e.parent;
				return e.chart;
			}
		}

		internal void Set<T>(ref T field, T value)
		{
			field = value;
			Chart c = Owner;
			if (c != null) c.Invalidate();
		}
	}

	public abstract class ChartNamedElement : ChartElement
	{
		public string Name { get; set; }
	}

	public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
	{
		readonly Chart chart;

		internal ChartNamedElementCollection(Chart chart) { this.chart = chart; }

		public T this[string name]
		{
			get
			{
				foreach (T item in this)
					if (item.Name == name) return item;
				throw new ArgumentException("No chart element named " + name);
			}
		}

		protected override void InsertItem(int index, T item)
		{
			// A name already in the collection is accepted here, and the name indexer then finds
			// only the first match; the real collection throws ArgumentException for a duplicate
			// name.
			item.chart = chart;
			base.InsertItem(index, item);
			chart.Invalidate();
		}
	}

	public class Chart : Control, ISupportInitialize
	{
		static readonly double[] TimeSteps = { 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 10800, 21600, 43200, 86400, 172800, 604800 };
		Rectangle plot;		// plot area of the last drawing, which the mouse works in
		Point dragFrom, dragTo;
		bool dragging;

		public Chart()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
			ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
			Legends = new ChartNamedElementCollection<Legend>(this);
			Series = new ChartNamedElementCollection<Series>(this);
		}

		public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
		public ChartNamedElementCollection<Legend> Legends { get; }
		public ChartNamedElementCollection<Series> Series { get; }
		public BorderSkin BorderSkin { get; } = new BorderSkin();
		public Color BorderlineColor { get; set; }
		public ChartDashStyle BorderlineDashStyle { get; set; }
		public int BorderlineWidth { get; set; } = 1;

		public event EventHandler<CursorEventArgs> CursorPositionChanging;
		public event EventHandler<ViewEventArgs> AxisViewChanged;

		/// <summary>
		/// BeginInit and EndInit do nothing in this stub, so settings made between them take effect
		/// at once.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }

		internal void OnAxisViewChanged(Axis axis)
		{
			AxisViewChanged?.Invoke(this, new ViewEventArgs(axis));
		}

		/// <summary>Smallest and largest value of the enabled series on an axis; false when there is none.</summary>
		internal bool DataRange(Axis axis, out double min, out double max)
		{
			min = double.MaxValue;
			max = double.MinValue;
			foreach (Series s in Series)
			{
				if (!s.Enabled || (axis.AxisName == AxisName.Y && s.YAxisType != AxisType.Primary) || (axis.AxisName == AxisName.Y2 && s.YAxisType != AxisType.Secondary))
					continue;
				foreach (double v in axis.AxisName == AxisName.X ? s.Points.X : s.Points.Y)
				{
					if (double.IsNaN(v) || double.IsInfinity(v)) continue;
					min = Math.Min(min, v);
					max = Math.Max(max, v);
				}
			}
			return min <= max;
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Draw(e.Graphics, ClientRectangle);
		}

		/// <summary>Draws the whole chart into the rectangle; OnPaint and so DrawToBitmap come here.</summary>
		internal void Draw(Graphics g, Rectangle r)
		{
			using (Brush back = new SolidBrush(BackColor)) g.FillRectangle(back, r);
			if (ChartAreas.Count == 0) return;
			// Only the first chart area is laid out and drawn, and every enabled series is drawn
			// in it whatever its ChartArea names; the real chart draws each area with the series
			// assigned to it.
			ChartArea area = ChartAreas[0];
			Axis ax = area.AxisX, ay = area.AxisY, az = area.AxisY2;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			// Legends take rows at the top and the bottom.
			int top = r.Top + 6, bottom = r.Bottom - 6;
			foreach (Legend l in Legends)
			{
				List<Series> items = new List<Series>();
				foreach (Series s in Series)
					if (s.Enabled && (s.Legend == l.Name || (string.IsNullOrEmpty(s.Legend) && l == Legends[0]))) items.Add(s);
				if (items.Count == 0) continue;
				int h = l.Font.Height + 4;
				DrawLegend(g, l.Font, items, r.Left + r.Width / 2, l.Docking == Docking.Bottom ? (bottom -= h) : top);
				if (l.Docking != Docking.Bottom) top += h;
			}

			bool y2 = false;
			foreach (Series s in Series) y2 |= s.Enabled && s.YAxisType == AxisType.Secondary;
			double[] xv = View(ax), yv = View(ay), zv = View(az);

			// Vertical layout first: the Y labels depend on the height, the horizontal layout on them.
			int xTitle = TitleHeight(ax);
			int plotTop = top + ay.LabelStyle.Font.Height / 2, plotBottom = bottom - ax.LabelStyle.Font.Height - 4 - xTitle;
			double ys = Step(ay, yv, plotBottom - plotTop, 40), zs = Step(az, zv, plotBottom - plotTop, 40);
			int yw = LabelWidth(g, ay, Ticks(yv, ys)), zw = y2 ? LabelWidth(g, az, Ticks(zv, zs)) : 0;
			int xw = LabelWidth(g, ax, new List<double> { xv[0], xv[1] });
			int left = r.Left + 6 + TitleHeight(ay) + yw + 4;
			int right = r.Right - 6 - (y2 ? TitleHeight(az) + zw + 4 : xw / 2);
			plot = Rectangle.FromLTRB(left, plotTop, right, plotBottom);
			if (plot.Width < 10 || plot.Height < 10) return;

			// X labels get an automatic spacing wide enough for them; the X grid may have its own.
			double xs = 0;
			foreach (double t in TimeSteps)
				if ((xs = t / 86400) / (xv[1] - xv[0]) * plot.Width >= xw + 16) break;
			while (xs / (xv[1] - xv[0]) * plot.Width < xw + 16) xs *= 2;
			double xg = Step(ax, xv, plot.Width, 0);
			if (xg == 0) xg = xs;

			if (ax.MajorGrid.Enabled)
				foreach (double t in Ticks(xv, xg)) Line(g, ax.MajorGrid, 1, X(t, xv), plot.Top, X(t, xv), plot.Bottom);
			if (ay.MajorGrid.Enabled)
				foreach (double t in Ticks(yv, ys)) Line(g, ay.MajorGrid, 1, plot.Left, Y(t, yv), plot.Right, Y(t, yv));
			if (y2 && az.MajorGrid.Enabled)
				foreach (double t in Ticks(zv, zs)) Line(g, az.MajorGrid, 1, plot.Left, Y(t, zv), plot.Right, Y(t, zv));

			GraphicsState state = g.Save();
			g.IntersectClip(plot);
			foreach (Series s in Series)
			{
				if (!s.Enabled) continue;
				double[] v = s.YAxisType == AxisType.Secondary ? zv : yv;
				List<PointF> points = new List<PointF>();
				for (int i = 0; i < s.Points.X.Count; i++)
					if (!double.IsNaN(s.Points.Y[i])) points.Add(new PointF(X(s.Points.X[i], xv), Y(s.Points.Y[i], v)));
				if (points.Count > 1)
					using (Pen pen = new Pen(s.Color, s.BorderWidth)) g.DrawLines(pen, points.ToArray());
			}
			Cursor cursor = area.CursorX;
			if (cursor.Position >= xv[0] && cursor.Position <= xv[1])
				Line(g, cursor.LineColor, cursor.LineWidth, cursor.LineDashStyle, X(cursor.Position, xv), plot.Top, X(cursor.Position, xv), plot.Bottom);
			Color sel = area.CursorX.SelectionColor;
			if (dragging && sel.A > 0)
				using (Brush b = new SolidBrush(Color.FromArgb(Math.Min((int)sel.A, 120), sel)))
					g.FillRectangle(b, Rectangle.FromLTRB(Math.Min(dragFrom.X, dragTo.X), Math.Min(dragFrom.Y, dragTo.Y), Math.Max(dragFrom.X, dragTo.X), Math.Max(dragFrom.Y, dragTo.Y)));
			g.Restore(state);

			// Axis lines, labels and titles.
			Line(g, ax.LineColor, ax.LineWidth, ChartDashStyle.Solid, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
			Line(g, ay.LineColor, ay.LineWidth, ChartDashStyle.Solid, plot.Left, plot.Top, plot.Left, plot.Bottom);
			foreach (double t in Ticks(xv, xs))
				DrawText(g, Label(ax, t), ax.LabelStyle.Font, ax.LabelStyle.ForeColor, X(t, xv), plot.Bottom + 3 + ax.LabelStyle.Font.Height / 2, 0);
			foreach (double t in Ticks(yv, ys))
				DrawText(g, Label(ay, t), ay.LabelStyle.Font, ay.LabelStyle.ForeColor, plot.Left - 4 - yw / 2f, Y(t, yv), 0);
			DrawText(g, ax.Title, ax.TitleFont, ax.TitleForeColor, plot.Left + plot.Width / 2f, plot.Bottom + 4 + ax.LabelStyle.Font.Height + xTitle / 2f, 0);
			DrawText(g, ay.Title, ay.TitleFont, ay.TitleForeColor, r.Left + 6 + TitleHeight(ay) / 2f, plot.Top + plot.Height / 2f, -90);
			if (y2)
			{
				Line(g, az.LineColor, az.LineWidth, ChartDashStyle.Solid, plot.Right, plot.Top, plot.Right, plot.Bottom);
				foreach (double t in Ticks(zv, zs))
					DrawText(g, Label(az, t), az.LabelStyle.Font, az.LabelStyle.ForeColor, plot.Right + 4 + zw / 2f, Y(t, zv), 0);
				DrawText(g, az.Title, az.TitleFont, az.TitleForeColor, r.Right - 6 - TitleHeight(az) / 2f, plot.Top + plot.Height / 2f, -90);
			}
			if (BorderlineColor.A > 0 && BorderlineWidth > 0)
				Line(g, BorderlineColor, BorderlineWidth, BorderlineDashStyle, r.Left, r.Top, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1, r.Left, r.Bottom - 1, r.Left, r.Top);
		}

		void DrawLegend(Graphics g, Font font, List<Series> items, int center, int y)
		{
			float width = 0;
			foreach (Series s in items) width += 28 + g.MeasureString(s.Name, font).Width;
			float x = center - width / 2;
			foreach (Series s in items)
			{
				float w = g.MeasureString(s.Name, font).Width;
				using (Pen pen = new Pen(s.Color, 3)) g.DrawLine(pen, x, y + font.Height / 2f + 2, x + 18, y + font.Height / 2f + 2);
				DrawText(g, s.Name, font, Color.Black, x + 22 + w / 2, y + font.Height / 2f + 2, 0);
				x += 28 + w;
			}
		}

		/// <summary>The visible range of an axis, never empty.</summary>
		static double[] View(Axis a)
		{
			double lo = a.ScaleView.ViewMinimum, hi = a.ScaleView.ViewMaximum;
			return new[] { lo, hi > lo ? hi : lo + 1 };
		}

		/// <summary>Grid step of an axis: its MajorGrid interval when set, else a round number
		/// giving lines at least `spacing` pixels apart (0 on X, where the label spacing decides).</summary>
		static double Step(Axis a, double[] view, int pixels, int spacing)
		{
			double unit = a.AxisName == AxisName.X ? Axis.Days(a.MajorGrid.IntervalType) : 1;
			double step = a.MajorGrid.Interval > 0 && unit > 0 ? a.MajorGrid.Interval * unit
				: spacing == 0 ? 0 : Axis.NiceStep((view[1] - view[0]) / Math.Max(1, pixels / spacing));
			while (step > 0 && (view[1] - view[0]) / step > 500) step *= 2;
			return step;
		}

		static List<double> Ticks(double[] view, double step)
		{
			List<double> ticks = new List<double>();
			double first = Math.Ceiling(view[0] / step - 1e-9) * step;
			for (int i = 0; first + i * step <= view[1] + step * 1e-9; i++)
				ticks.Add(Math.Abs(first + i * step) < step * 1e-9 ? 0 : first + i * step);
			return ticks;
		}

		/// <summary>A label in the axis format: a composite format ("{0:N2}") or a plain one ("HH:mm:ss").</summary>
		static string Label(Axis a, double v)
		{
			string format = a.LabelStyle.Format ?? "";
			// An X value is always formatted as a date, whatever the series' XValueType says; the
			// real chart formats numeric X values as numbers unless the value type is a date or
			// time.
			object value = a.AxisName == AxisName.X ? (object)DateTime.FromOADate(v) : v;
			if (format.Contains("{")) return string.Format(CultureInfo.CurrentCulture, format, value);
			return ((IFormattable)value).ToString(format, CultureInfo.CurrentCulture);
		}

		static int LabelWidth(Graphics g, Axis a, List<double> ticks)
		{
			float w = 0;
			foreach (double t in ticks) w = Math.Max(w, g.MeasureString(Label(a, t), a.LabelStyle.Font).Width);
			return (int)Math.Ceiling(w);
		}

		static int TitleHeight(Axis a)
		{
			return string.IsNullOrEmpty(a.Title) ? 0 : a.TitleFont.Height + 8;
		}

		float X(double v, double[] view) { return Map(plot.Left + (v - view[0]) / (view[1] - view[0]) * plot.Width); }
		float Y(double v, double[] view) { return Map(plot.Bottom - (v - view[0]) / (view[1] - view[0]) * plot.Height); }
		static float Map(double p) { return (float)Math.Max(-100000, Math.Min(100000, p)); }

		static void Line(Graphics g, Grid grid, int width, params float[] xy)
		{
			Line(g, grid.LineColor, width, grid.LineDashStyle, xy);
		}

		static void Line(Graphics g, Color color, int width, ChartDashStyle dash, params float[] xy)
		{
			if (width <= 0 || color.A == 0) return;
			using (Pen pen = new Pen(color, width))
			{
				pen.DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dash.ToString());
				for (int i = 2; i + 1 < xy.Length; i += 2) g.DrawLine(pen, xy[i - 2], xy[i - 1], xy[i], xy[i + 1]);
			}
		}

		/// <summary>Text centred on a point, turned by `angle` degrees (-90 reads upwards).</summary>
		static void DrawText(Graphics g, string text, Font font, Color color, float x, float y, float angle)
		{
			if (string.IsNullOrEmpty(text)) return;
			GraphicsState state = g.Save();
			g.TranslateTransform(x, y);
			g.RotateTransform(angle);
			using (Brush brush = new SolidBrush(color))
			using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				g.DrawString(text, font, brush, new RectangleF(-1000, -font.Height, 2000, 2 * font.Height), format);
			g.Restore(state);
		}

		Point Inside(Point p)
		{
			return new Point(Math.Max(plot.Left, Math.Min(plot.Right, p.X)), Math.Max(plot.Top, Math.Min(plot.Bottom, p.Y)));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left && ChartAreas.Count > 0 && plot.Contains(e.Location))
			{
				dragging = true;
				dragFrom = dragTo = e.Location;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!dragging) return;
			dragTo = Inside(e.Location);
			Invalidate();
		}

		/// <summary>A drag zooms the zoomable axes to the dragged rectangle; anything else is a click,
		/// which moves CursorX there.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!dragging || e.Button != MouseButtons.Left) return;
			dragging = false;
			dragTo = Inside(e.Location);
			Invalidate();
			ChartArea area = ChartAreas[0];
			double[] xv = View(area.AxisX);
			List<Axis> axes = new List<Axis>();
			List<double[]> views = new List<double[]>();
			// A drag zooms whenever the axis is Zoomable, which defaults to true, and
			// IsUserSelectionEnabled is never read; the real chart zooms by mouse only when the
			// cursor's IsUserSelectionEnabled is set as well.
			if (area.AxisX.ScaleView.Zoomable && Math.Abs(dragTo.X - dragFrom.X) >= 4)
			{
				axes.Add(area.AxisX);
				views.Add(new[] { Value(Math.Min(dragFrom.X, dragTo.X), xv, false), Value(Math.Max(dragFrom.X, dragTo.X), xv, false) });
			}
			foreach (Axis a in new[] { area.AxisY, area.AxisY2 })
				if (a.ScaleView.Zoomable && Math.Abs(dragTo.Y - dragFrom.Y) >= 4)
				{
					double[] v = View(a);
					axes.Add(a);
					views.Add(new[] { Value(Math.Max(dragFrom.Y, dragTo.Y), v, true), Value(Math.Min(dragFrom.Y, dragTo.Y), v, true) });
				}
			if (axes.Count > 0)
			{
				for (int i = 0; i < axes.Count; i++) axes[i].ScaleView.Zoom(views[i][0], views[i][1]);
				foreach (Axis a in axes) OnAxisViewChanged(a);
			}
			else if (area.CursorX.IsUserEnabled)
			{
				double x = Value(dragTo.X, xv, false);
				// Position is set before the event is raised and NewPosition is not read back, so
				// a handler that changes NewPosition has no effect here; the real chart raises
				// CursorPositionChanging before moving and takes the handler's NewPosition.
				area.CursorX.Position = x;
				CursorPositionChanging?.Invoke(this, new CursorEventArgs(area, area.AxisX, x));
			}
		}

		double Value(int pixel, double[] view, bool vertical)
		{
			double f = vertical ? (plot.Bottom - pixel) / (double)plot.Height : (pixel - plot.Left) / (double)plot.Width;
			return view[0] + f * (view[1] - view[0]);
		}
	}

	public class BorderSkin
	{
		public Color BackSecondaryColor { get; set; }
		public Color PageColor { get; set; }
	}

	public class ChartArea : ChartNamedElement
	{
		public ChartArea()
		{
			AxisX = new Axis(this, AxisName.X);
			AxisX2 = new Axis(this, AxisName.X2);
			AxisY = new Axis(this, AxisName.Y);
			AxisY2 = new Axis(this, AxisName.Y2);
			CursorX = new Cursor(this);
			CursorY = new Cursor(this);
		}

		public Axis AxisX { get; }
		public Axis AxisX2 { get; }
		public Axis AxisY { get; }
		public Axis AxisY2 { get; }
		public Cursor CursorX { get; }
		public Cursor CursorY { get; }
		public string AlignWithChartArea { get; set; }
		public ChartImageAlignmentStyle BackImageAlignment { get; set; }
		public Color ShadowColor { get; set; }
	}

	public class Axis : ChartElement
	{
		string title = "";
		Font titleFont = StandardFont;
		Color titleForeColor = Color.Black, lineColor = Color.Black;
		double maximum = double.NaN, minimum = double.NaN;

		internal Axis(ChartArea area, AxisName name)
		{
			parent = area;
			AxisName = name;
			LabelStyle = new LabelStyle { parent = this };
			MajorGrid = new Grid { parent = this };
			MajorTickMark = new TickMark { parent = this };
			ScaleView = new AxisScaleView { parent = this };
		}

		public AxisName AxisName { get; }
		public LabelStyle LabelStyle { get; }
		public Grid MajorGrid { get; }
		public TickMark MajorTickMark { get; }
		public AxisScaleView ScaleView { get; }
		public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
		/// <summary>
		/// IntervalType, IntervalOffsetType and IntervalAutoMode of the axis are never read in this
		/// stub; the real axis uses them for labels, grid and ticks that have no interval of their
		/// own.
		/// </summary>
		public DateTimeIntervalType IntervalType { get; set; }
		public DateTimeIntervalType IntervalOffsetType { get; set; }
		public IntervalAutoMode IntervalAutoMode { get; set; }
		/// <summary>
		/// IsLabelAutoFit is stored only, so labels always keep their font and stay horizontal; the
		/// real chart, with it on, may shrink, turn or stagger labels to fit.
		/// </summary>
		public bool IsLabelAutoFit { get; set; } = true;
		public int LineWidth { get; set; } = 1;
		public TextOrientation TextOrientation { get; set; }
		public string Title { get { return title; } set { Set(ref title, value); } }
		public Font TitleFont { get { return titleFont; } set { Set(ref titleFont, value); } }
		public Color TitleForeColor { get { return titleForeColor; } set { Set(ref titleForeColor, value); } }
		public Color LineColor { get { return lineColor; } set { Set(ref lineColor, value); } }

		/// <summary>The axis end: the value set, or while that is NaN the automatic one from the data.</summary>
		public double Maximum { get { return double.IsNaN(maximum) ? Automatic(true) : maximum; } set { Set(ref maximum, value); } }
		public double Minimum { get { return double.IsNaN(minimum) ? Automatic(false) : minimum; } set { Set(ref minimum, value); } }

		/// <summary>X spans the data exactly; Y and Y2 take in zero and are widened to round numbers.</summary>
		double Automatic(bool upper)
		{
			double lo, hi;
			Chart c = Owner;
			if (c == null || !c.DataRange(this, out lo, out hi))
			{
				lo = 0;
				hi = 1;
			}
			if (AxisName == AxisName.X)
				return upper ? (hi > lo ? hi : lo + 1.0 / 1440) : lo;
			lo = Math.Min(lo, 0);		// as the real chart's IsStartedFromZero
			hi = Math.Max(hi, 0);
			if (hi == lo) hi = 1;
			double step = NiceStep((hi - lo) / 10);
			return upper ? Math.Ceiling(hi / step) * step : Math.Floor(lo / step) * step;
		}

		internal static double NiceStep(double raw)
		{
			if (!(raw > 0)) return 1;
			double p = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / p;
			return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * p;
		}

		/// <summary>Length of an interval unit in days (the unit of X values); 0 for Auto.</summary>
		internal static double Days(DateTimeIntervalType type)
		{
			switch (type)
			{
				case DateTimeIntervalType.Seconds: return 1.0 / 86400;
				case DateTimeIntervalType.Minutes: return 1.0 / 1440;
				case DateTimeIntervalType.Hours: return 1.0 / 24;
				case DateTimeIntervalType.Days: return 1;
				case DateTimeIntervalType.Weeks: return 7;
				default: return 0;
			}
		}
	}

	public class LabelStyle : ChartElement
	{
		string format = "";
		Color foreColor = Color.Black;

		public string Format { get { return format; } set { Set(ref format, value); } }
		public Color ForeColor { get { return foreColor; } set { Set(ref foreColor, value); } }
		public Font Font { get; set; } = StandardFont;
		/// <summary>
		/// Interval and IntervalType are not read: X labels are spaced by their measured width and
		/// Y labels follow the grid step, whereas the real chart places labels at this interval
		/// when it is set.
		/// </summary>
		public double Interval { get; set; }
		public DateTimeIntervalType IntervalType { get; set; }
	}

	/// <summary>Major grid: Interval 0 (or IntervalType Auto on X) means automatic spacing.</summary>
	public class Grid : ChartElement
	{
		bool enabled = true;
		double interval;
		DateTimeIntervalType intervalType;

		public bool Enabled { get { return enabled; } set { Set(ref enabled, value); } }
		public double Interval { get { return interval; } set { Set(ref interval, value); } }
		public DateTimeIntervalType IntervalType { get { return intervalType; } set { Set(ref intervalType, value); } }
		/// <summary>
		/// IntervalOffset and IntervalOffsetType are ignored, so grid lines always fall on whole
		/// multiples of the step; the real chart shifts them by the offset.
		/// </summary>
		public double IntervalOffset { get; set; }
		public DateTimeIntervalType IntervalOffsetType { get; set; }
		public Color LineColor { get; set; } = Color.Black;
		public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
	}

	/// <summary>Tick marks are not drawn.</summary>
	public class TickMark : Grid
	{
	}

	/// <summary>
	/// No scroll bar is drawn and these settings are unused, so a zoomed view moves only through
	/// Scroll; the real chart shows a scroll bar on a zoomed axis by default.
	/// </summary>
	public class AxisScrollBar
	{
		public Color LineColor { get; set; }
		public double Size { get; set; }
	}

	/// <summary>Zoom history of one axis: each zoom pushes a view, ZoomReset pops them.</summary>
	public class AxisScaleView : ChartElement
	{
		readonly Stack<double[]> views = new Stack<double[]>();

		Axis Axis { get { return (Axis)parent; } }
		public bool Zoomable { get; set; } = true;
		public double MinSize { get; set; } = double.NaN;
		public double SmallScrollSize { get; set; } = double.NaN;
		public double SmallScrollMinSize { get; set; } = 1;
		public DateTimeIntervalType SmallScrollSizeType { get; set; }
		public DateTimeIntervalType SmallScrollMinSizeType { get; set; }
		public bool IsZoomed { get { return views.Count > 0; } }
		public double ViewMinimum { get { return IsZoomed ? views.Peek()[0] : Axis.Minimum; } }
		public double ViewMaximum { get { return IsZoomed ? views.Peek()[1] : Axis.Maximum; } }

		/// <summary>Undoes that many zoom steps; 0 undoes them all.</summary>
		public void ZoomReset(int numberOfViews)
		{
			for (int i = 0; views.Count > 0 && (numberOfViews == 0 || i < numberOfViews); i++) views.Pop();
			Owner?.Invalidate();
		}

		internal void Zoom(double min, double max)
		{
			if (max - min < MinSize)
			{
				min = (min + max - MinSize) / 2;
				max = min + MinSize;
			}
			views.Push(new[] { min, max });
			Owner?.Invalidate();
		}

		/// <summary>Moves a zoomed view by SmallScrollSize (a tenth of the view when unset), within the axis.</summary>
		public void Scroll(ScrollType scrollType)
		{
			if (!IsZoomed) return;
			double[] v = views.Peek();
			double unit = Axis.AxisName == AxisName.X ? Axis.Days(SmallScrollSizeType) : 0;
			double step = SmallScrollSize > 0 ? SmallScrollSize * (unit > 0 ? unit : 1) : (v[1] - v[0]) / 10;
			double lo = Axis.Minimum, hi = Axis.Maximum, shift = scrollType == ScrollType.SmallIncrement ? step : -step;
			shift = v[1] - v[0] < hi - lo ? Math.Max(lo - v[0], Math.Min(hi - v[1], shift)) : 0;
			v[0] += shift;
			v[1] += shift;
			Chart c = Owner;
			if (c == null) return;
			c.Invalidate();
			c.OnAxisViewChanged(Axis);
		}
	}

	/// <summary>Only CursorX is drawn (a line at Position) and moved by clicks.</summary>
	public class Cursor : ChartElement
	{
		double position = double.NaN;

		internal Cursor(ChartArea area) { parent = area; }

		/// <summary>X value of the cursor (an OLE date on the DateTime axis); NaN hides it.</summary>
		public double Position { get { return position; } set { Set(ref position, value); } }
		public void SetCursorPosition(double newPosition) { Position = newPosition; }
		/// <summary>
		/// Interval and its interval types are stored but never used, so a click puts the cursor at
		/// the exact clicked value; the real cursor rounds its position to this interval.
		/// </summary>
		public double Interval { get; set; } = 1;
		public DateTimeIntervalType IntervalType { get; set; }
		public DateTimeIntervalType IntervalOffsetType { get; set; }
		public bool IsUserEnabled { get; set; }
		public bool IsUserSelectionEnabled { get; set; }
		public Color LineColor { get; set; } = Color.Red;
		public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
		public int LineWidth { get; set; } = 1;
		public Color SelectionColor { get; set; } = Color.LightGray;
	}

	/// <summary>The legend lists the names of its enabled series, centred at the top or bottom.</summary>
	public class Legend : ChartNamedElement
	{
		/// <summary>
		/// Alignment, BackColor, IsTextAutoFit and the title settings are not used: every legend is
		/// one centred row with no background or title.
		/// </summary>
		public StringAlignment Alignment { get; set; }
		public Color BackColor { get; set; }
		/// <summary>
		/// Docking defaults to Top here, the first value of this enum, which has no Right; the real
		/// legend docks at the right by default.
		/// </summary>
		public Docking Docking { get; set; }
		public Font Font { get; set; } = StandardFont;
		public Color InterlacedRowsColor { get; set; }
		public bool IsTextAutoFit { get; set; }
		public Color TitleBackColor { get; set; }
		public Font TitleFont { get; set; }
		public LegendSeparatorStyle TitleSeparator { get; set; }
	}

	public class Series : ChartNamedElement
	{
		Color color = Color.Black;
		bool enabled = true;

		public Series() { Points = new DataPointCollection { parent = this }; }

		public DataPointCollection Points { get; }
		public Color Color { get { return color; } set { Set(ref color, value); } }
		public bool Enabled { get { return enabled; } set { Set(ref enabled, value); } }
		/// <summary>
		/// BorderColor, ChartType, Font and XValueType are stored only: every series is drawn as a
		/// line in Color with BorderWidth.
		/// </summary>
		public Color BorderColor { get; set; }
		public int BorderWidth { get; set; } = 1;
		public string ChartArea { get; set; }
		public SeriesChartType ChartType { get; set; }
		public Font Font { get; set; }
		public string Legend { get; set; }
		public ChartValueType XValueType { get; set; }
		public AxisType YAxisType { get; set; }
	}

	/// <summary>Points as X and Y values; a DateTime X is kept as its OLE date, as the real chart does.</summary>
	public class DataPointCollection : ChartElement
	{
		internal readonly List<double> X = new List<double>(), Y = new List<double>();

		public int AddXY(object xValue, object yValue)
		{
			X.Add(xValue is DateTime ? ((DateTime)xValue).ToOADate() : Convert.ToDouble(xValue, CultureInfo.InvariantCulture));
			Y.Add(Convert.ToDouble(yValue, CultureInfo.InvariantCulture));
			Owner?.Invalidate();
			return X.Count - 1;
		}

		public void Clear()
		{
			X.Clear();
			Y.Clear();
			Owner?.Invalidate();
		}
	}

	public class CursorEventArgs : EventArgs
	{
		public CursorEventArgs(ChartArea chartArea, Axis axis, double newPosition)
		{
			ChartArea = chartArea;
			Axis = axis;
			NewPosition = newPosition;
		}

		public ChartArea ChartArea { get; }
		public Axis Axis { get; }
		public double NewPosition { get; set; }
	}

	public class ViewEventArgs : EventArgs
	{
		public ViewEventArgs(Axis axis) { Axis = axis; }

		public Axis Axis { get; }
	}
}
