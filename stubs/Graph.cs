// Stand-in for the Mooseworks graph control: the chart of the graph forms (cardioDistGraph,
// WorkoutHistoryGraph, FitTestRep1). Their designer code builds a Graph with a border,
// legend, grids, markers, plots, title, axes and axis scrollbars; at run time they set the
// title text, the left axis label, the x labels and the plots' type and name, then Clear()
// it and give it new YValues (one row of values per plot).
// The graph draws for real with System.Drawing: each YValues row through its plot (bars for
// PlotType.Bar, a line otherwise) in the plot's colour, scaled from 0 to the largest value,
// with the title, the left axis label, the x labels and, when visible, a legend.
// Constructor arguments that nothing is drawn with are ignored.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mooseworks.GI
{
	public enum LabelFormat { Default, General, Numeric, Date, DateTime, Custom }

	public enum PlotType { Line, Spline, Bar }

	public enum Symbol { None, Circle, Square, X }

	public enum LegendPlacement { Left, Bottom }

	public enum LegendSymbol { Box, Line, X }

	public enum ScrollMode { None }

	public enum AxisType { Linear }

	public enum AxisPlacement { Left, Right }

	/// <summary>The border drawn around the graph, in its colour.</summary>
	public class Border
	{
		internal readonly Color Color;

		public Border(BorderStyle style, Color color, Color shadowColor, int width)
		{
			Color = color;
		}
	}

	/// <summary>The legend: each plot's colour box and name, shown when visible.</summary>
	public class Legend
	{
		internal readonly bool Visible;
		internal readonly Font Font;
		internal readonly Color ForeColor;

		public Legend(bool visible, Font font, Color foreColor, Color backColor, LegendPlacement placement, LegendSymbol symbol)
		{
			Visible = visible;
			Font = font;
			ForeColor = foreColor;
		}
	}

	/// <summary>A grid of the plot area (not drawn).</summary>
	public class Grid
	{
		public Grid(bool visibleX, bool visibleY, Color color, int width)
		{
		}
	}

	/// <summary>A marker line (not drawn).</summary>
	public class Marker
	{
		public Marker(Color color, bool visible)
		{
		}
	}

	/// <summary>An axis scrollbar (not drawn).</summary>
	public class AxisScrollbar
	{
		public AxisScrollbar(ScrollMode mode, double min, double max)
		{
		}
	}

	/// <summary>One series: how the YValues row of the same index is drawn, and its legend name.</summary>
	public class Plot
	{
		internal readonly Color Color;

		public Plot(Color color, bool visible, PlotType plotType, string name, int yAxis, Symbol symbol,
			Image symbolImage, int lineWidth, double min, double max, Color symbolColor, Color fillColor,
			bool fill, bool stacked)
		{
			Color = color;
			PlotType = plotType;
			Name = name;
			Symbol = symbol;
		}

		public PlotType PlotType { get; set; }

		public Symbol Symbol { get; set; }

		public string Name { get; set; }
	}

	/// <summary>The title drawn at the top of the graph.</summary>
	public class Title
	{
		internal readonly bool Visible;
		internal readonly Font Font;
		internal readonly Color Color;

		public Title(bool visible, string text, Font font, Color color)
		{
			Visible = visible;
			Text = text;
			Font = font;
			Color = color;
		}

		public string Text { get; set; }
	}

	/// <summary>The x axis; the graph draws its XLabels along it in the label font.</summary>
	public class XAxis
	{
		internal readonly Font LabelFont;

		public XAxis(double min, double max, DateTime minDate, DateTime maxDate, int majorTickCount,
			int minorTickCount, Color color, Color labelColor, Color titleColor, Color tickColor,
			Font labelFont, Font titleFont, int lineWidth, string title, string dateFormat,
			LabelFormat labelFormat, AxisType axisType, bool visible, bool reversed)
		{
			LabelFont = labelFont;
			MajorTickCount = majorTickCount;
			LabelFormat = labelFormat;
		}

		public int MajorTickCount { get; set; }

		public LabelFormat LabelFormat { get; set; }
	}

	/// <summary>A y axis; the left one's Label is drawn beside the plot area.</summary>
	public class YAxis
	{
		internal readonly Font LabelFont;

		public YAxis(double min, double max, DateTime minDate, DateTime maxDate, int majorTickCount,
			int minorTickCount, Color color, Color labelColor, Color titleColor, Color tickColor,
			Font labelFont, Font titleFont, int lineWidth, string label, string dateFormat,
			LabelFormat labelFormat, AxisType axisType, bool visible, AxisPlacement placement)
		{
			LabelFont = labelFont;
			Label = label;
		}

		public string Label { get; set; }
	}

	/// <summary>The graph control.</summary>
	public class Graph : Control
	{
		private Border border;
		private Legend legend;
		private Plot[] plots = new Plot[0];
		private Title title;
		private XAxis xAxis;
		private YAxis yLeftAxis;
		private string[] xLabels = new string[0];
		private double[,] yValues = new double[0, 0];
		private Color plotBackgroundColor = Color.White;

		public Graph()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.White;
		}

		public Border Border
		{
			get { return border; }
			set { border = value; Invalidate(); }
		}

		public Legend Legend
		{
			get { return legend; }
			set { legend = value; Invalidate(); }
		}

		public Grid MajorGrid { get; set; }

		public Grid MinorGrid { get; set; }

		public Marker[] Markers { get; set; }

		public Color PlotBackgroundColor
		{
			get { return plotBackgroundColor; }
			set { plotBackgroundColor = value; Invalidate(); }
		}

		public Image PlotBackgroundImage { get; set; }

		/// <summary>Plots[i] draws row i of YValues.</summary>
		public Plot[] Plots
		{
			get { return plots; }
			set { plots = value ?? new Plot[0]; Invalidate(); }
		}

		public Title Title
		{
			get { return title; }
			set { title = value; Invalidate(); }
		}

		public XAxis XAxis
		{
			get { return xAxis; }
			set { xAxis = value; Invalidate(); }
		}

		public AxisScrollbar XAxisScrollbar { get; set; }

		public YAxis YLeftAxis
		{
			get { return yLeftAxis; }
			set { yLeftAxis = value; Invalidate(); }
		}

		public AxisScrollbar YLeftAxisScrollbar { get; set; }

		public YAxis YRightAxis { get; set; }

		public AxisScrollbar YRightAxisScrollbar { get; set; }

		public bool XAxisAutoScale { get; set; }

		/// <summary>Labels spread evenly along the x axis, first at the left end, last at the right.</summary>
		public string[] XLabels
		{
			get { return xLabels; }
			set { xLabels = value ?? new string[0]; Invalidate(); }
		}

		/// <summary>The data: row i is drawn by Plots[i], one value per x position.</summary>
		public double[,] YValues
		{
			get { return yValues; }
			set { yValues = value ?? new double[0, 0]; Invalidate(); }
		}

		/// <summary>Drops the data (YValues becomes empty) and repaints.</summary>
		public void Clear()
		{
			yValues = new double[0, 0];
			Invalidate();
		}

		/// <summary>The number of YValues rows that have a plot to draw them.</summary>
		private int DrawnRows()
		{
			return Math.Min(yValues.GetLength(0), plots.Length);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle area = ClientRectangle;
			if (area.Width < 20 || area.Height < 20) {
				return;
			}
			int top = 2;
			int bottom = area.Bottom - 2;
			int left = 2;

			if (title != null && title.Visible && !string.IsNullOrEmpty(title.Text)) {
				Font font = title.Font ?? Font;
				using (Brush brush = new SolidBrush(title.Color)) {
					SizeF size = g.MeasureString(title.Text, font);
					g.DrawString(title.Text, font, brush, (area.Width - size.Width) / 2, top);
					top += (int)size.Height + 2;
				}
			}

			int rows = DrawnRows();
			if (legend != null && legend.Visible && rows > 0) {
				Font font = legend.Font ?? Font;
				int lineHeight = (int)g.MeasureString("Ag", font).Height;
				bottom -= lineHeight;
				int x = left + 4;
				using (Brush textBrush = new SolidBrush(legend.ForeColor)) {
					for (int i = 0; i < rows; i++) {
						string name = plots[i].Name ?? "";
						using (Brush box = new SolidBrush(plots[i].Color)) {
							g.FillRectangle(box, x, bottom + (lineHeight - 8) / 2, 8, 8);
						}
						g.DrawString(name, font, textBrush, x + 10, bottom);
						x += 10 + (int)g.MeasureString(name, font).Width + 8;
					}
				}
				bottom -= 2;
			}

			Font axisFont = (xAxis != null ? xAxis.LabelFont : null) ?? Font;
			int labelHeight = (int)g.MeasureString("Ag", axisFont).Height;
			if (xLabels.Length > 0) {
				bottom -= labelHeight;
			}

			double max = 0;
			int count = yValues.GetLength(1);
			for (int r = 0; r < rows; r++) {
				for (int c = 0; c < count; c++) {
					max = Math.Max(max, yValues[r, c]);
				}
			}
			if (max <= 0) {
				max = 1;
			}
			string maxText = max.ToString("0.##");

			// The left axis label, turned to read upwards, then the value scale.
			Font yFont = (yLeftAxis != null ? yLeftAxis.LabelFont : null) ?? Font;
			if (yLeftAxis != null && !string.IsNullOrEmpty(yLeftAxis.Label)) {
				SizeF size = g.MeasureString(yLeftAxis.Label, yFont);
				int plotMiddle = (top + bottom) / 2;
				g.TranslateTransform(left, plotMiddle + size.Width / 2);
				g.RotateTransform(-90);
				g.DrawString(yLeftAxis.Label, yFont, Brushes.Black, 0, 0);
				g.ResetTransform();
				left += (int)size.Height + 2;
			}
			int scaleWidth = (int)Math.Max(g.MeasureString(maxText, yFont).Width, g.MeasureString("0", yFont).Width);
			g.DrawString(maxText, yFont, Brushes.Black, left, top);
			g.DrawString("0", yFont, Brushes.Black, left, bottom - labelHeight);
			left += scaleWidth + 2;

			Rectangle plot = new Rectangle(left, top, area.Right - 6 - left, bottom - top);
			if (plot.Width < 4 || plot.Height < 4) {
				return;
			}
			using (Brush back = new SolidBrush(plotBackgroundColor)) {
				g.FillRectangle(back, plot);
			}

			if (count > 0 && rows > 0) {
				float slot = (float)plot.Width / count;
				for (int r = 0; r < rows; r++) {
					Plot p = plots[r];
					if (p.PlotType == PlotType.Bar) {
						float barWidth = Math.Max(1f, slot * 0.8f / rows);
						using (Brush brush = new SolidBrush(p.Color)) {
							for (int c = 0; c < count; c++) {
								float height = (float)(yValues[r, c] / max * plot.Height);
								if (height > 0) {
									float x = plot.Left + slot * c + slot * 0.1f + barWidth * r;
									g.FillRectangle(brush, x, plot.Bottom - height, barWidth, height);
								}
							}
						}
					} else if (count > 1) {
						PointF[] points = new PointF[count];
						for (int c = 0; c < count; c++) {
							points[c] = new PointF(plot.Left + slot * c + slot / 2,
								plot.Bottom - (float)(Math.Max(0, yValues[r, c]) / max * plot.Height));
						}
						using (Pen pen = new Pen(p.Color, 2)) {
							g.DrawLines(pen, points);
						}
					}
				}
			}
			g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
			g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

			for (int i = 0; i < xLabels.Length; i++) {
				string text = xLabels[i] ?? "";
				float width = g.MeasureString(text, axisFont).Width;
				float x;
				if (xLabels.Length == 1) {
					x = plot.Left + (plot.Width - width) / 2;
				} else {
					x = plot.Left + (float)plot.Width * i / (xLabels.Length - 1) - width * i / (xLabels.Length - 1);
				}
				g.DrawString(text, axisFont, Brushes.Black, x, plot.Bottom + 1);
			}

			if (border != null) {
				using (Pen pen = new Pen(border.Color)) {
					g.DrawRectangle(pen, 0, 0, area.Width - 1, area.Height - 1);
				}
			}
		}
	}
}
