// Stand-in for System.Web.UI.DataVisualization.Charting (the ASP.NET Chart control of
// System.Web.DataVisualization.dll); Mono has only the Windows Forms chart. Built into this site's own
// assembly under the same namespace (nothing else referenced defines it). Only the members the code uses.
// The chart really draws its titles, series (column, bar, line/spline, point, area, pie), value labels,
// axes, legend and text annotations with System.Drawing, renders itself as an <img> holding that PNG,
// and SaveImage writes the same picture to a file or stream. Layout is plain: every series is drawn in
// one plot area, points of all series sharing an X label share a slot on the category axis. As the real
// chart, it keeps its series (Data) and its other elements (Appearance) in view state only when
// EnableViewState is set (off by default), so a postback can save the picture an earlier request drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100, Column,
        StackedColumn, StackedColumn100, Area, SplineArea, StackedArea, StackedArea100, Pie, Doughnut, Stock,
        Candlestick, Range, SplineRange, RangeBar, RangeColumn, Radar, Polar, ErrorBar, BoxPlot, Renko,
        ThreeLineBreak, Kagi, PointAndFigure, Funnel, Pyramid
    }

    public enum Docking { Top, Right, Bottom, Left }
    public enum AxisEnabled { Auto, True, False }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum ChartImageFormat { Png, Jpeg, Bmp, Gif, Tiff, Emf, EmfDual, EmfPlus }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum BorderSkinStyle { None, Emboss, Raised, Sunken, FrameThin1, FrameThin2, FrameThin3, FrameThin4, FrameThin5, FrameThin6, FrameTitle1, FrameTitle2, FrameTitle3, FrameTitle4, FrameTitle5, FrameTitle6, FrameTitle7, FrameTitle8 }
    public enum LegendStyle { Column, Row, Table }
    public enum LegendTableStyle { Auto, Wide, Tall }
    public enum LabelOutsidePlotAreaStyle { Yes, No, Partial }
    [Flags] public enum SerializationContents { Default = 1, Data = 2, Appearance = 4, All = Default | Data | Appearance }

    [Serializable]
    public class ElementPosition
    {
        public ElementPosition() { Auto = true; }
        public ElementPosition(float x, float y, float width, float height) { X = x; Y = y; Width = width; Height = height; }

        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public bool Auto { get; set; }
    }

    /// <summary>A collection of named chart elements: indexed by position or by Name (unknown name throws, as in the real chart).</summary>
    public class NamedCollection<T> : Collection<T> where T : class
    {
        readonly Func<T, string> nameOf;

        internal NamedCollection(Func<T, string> nameOf) { this.nameOf = nameOf; }

        public T this[string name]
        {
            get
            {
                T item = this.FirstOrDefault(i => nameOf(i) == name);
                if (item == null) throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the '" + typeof(T).Name + "Collection'.");
                return item;
            }
        }

        public T FindByName(string name) { return this.FirstOrDefault(i => nameOf(i) == name); }
    }

    [Serializable]
    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public int LineWidth { get; set; } = 1;
        public Color LineColor { get; set; } = Color.Gainsboro;
    }

    [Serializable]
    public class TickMark
    {
        public bool Enabled { get; set; } = true;
    }

    [Serializable]
    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
        public string Format { get; set; } = "";
        public Font Font { get; set; } = new Font("Arial", 8f);
        /// <summary>
        /// Angle and Interval are never read. Category labels turn 90 degrees only when they would
        /// not fit, whereas the real chart rotates them by Angle and spaces them by Interval.
        /// </summary>
        public int Angle { get; set; }
        public double Interval { get; set; }

        internal string Apply(double value)
        {
            if (string.IsNullOrEmpty(Format)) return value.ToString("G6", CultureInfo.CurrentCulture);
            return Format.Contains("{") ? string.Format(Format, value) : value.ToString(Format, CultureInfo.CurrentCulture);
        }
    }

    [ParseChildren(true)]
    [Serializable]
    public class Axis
    {
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = new Font("Arial", 8f);
        public Color TitleForeColor { get; set; } = Color.Black;
        [PersistenceMode(PersistenceMode.InnerProperty)] public Grid MajorGrid { get; } = new Grid();
        /// <summary>
        /// MajorTickMark is kept but never drawn; the real axis draws tick marks by it.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)] public TickMark MajorTickMark { get; } = new TickMark();
        [PersistenceMode(PersistenceMode.InnerProperty)] public LabelStyle LabelStyle { get; set; } = new LabelStyle();
        public double Interval { get; set; }
        /// <summary>
        /// On AxisX, Minimum and Maximum are never read because categories are laid out by slot,
        /// and only AxisY's bound the value scale; the real chart limits the X axis by them too.
        /// </summary>
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public AxisEnabled Enabled { get; set; } = AxisEnabled.Auto;
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        public bool IsStartedFromZero { get; set; } = true;
    }

    [ParseChildren(true)]
    [Serializable]
    public class ChartArea
    {
        public ChartArea() { }
        public ChartArea(string name) { Name = name; }

        public string Name { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public Axis AxisX { get; } = new Axis();
        [PersistenceMode(PersistenceMode.InnerProperty)] public Axis AxisY { get; } = new Axis();
        public Color BackColor { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public Color BorderColor { get; set; } = Color.Black;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.NotSet;
        /// <summary>
        /// Position and InnerPlotPosition are never read. The plot fills whatever the titles and
        /// legend leave, while the real chart places the area and its plot by these percentages.
        /// </summary>
        public ElementPosition Position { get; set; } = new ElementPosition();
        public ElementPosition InnerPlotPosition { get; set; } = new ElementPosition();

        /// <summary>The scale is worked out when the chart is drawn, from the points it then holds.</summary>
        public void RecalculateAxesScale() { }
    }

    public class ChartAreaCollection : NamedCollection<ChartArea>
    {
        public ChartAreaCollection() : base(a => a.Name) { }

        public ChartArea Add(string name)
        {
            ChartArea area = new ChartArea(name);
            Add(area);
            return area;
        }
    }

    [ParseChildren(true)]
    [Serializable]
    public class Title
    {
        public Title() { }
        public Title(string text) { Text = text; }
        public Title(string text, Docking docking) { Text = text; Docking = docking; }
        public Title(string text, Docking docking, Font font, Color color) { Text = text; Docking = docking; Font = font; ForeColor = color; }

        public string Name { get; set; }
        public string Text { get; set; } = "";
        public Docking Docking { get; set; } = Docking.Top;
        public Font Font { get; set; } = new Font("Arial", 8f);
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Empty;
        /// <summary>
        /// Alignment is ignored, and a title docked Left or Right is drawn like a Top one, across
        /// the top; the real chart aligns it and docks it at the side.
        /// </summary>
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
    }

    public class TitleCollection : NamedCollection<Title>
    {
        public TitleCollection() : base(t => t.Name) { }

        public Title Add(string text)
        {
            Title title = new Title(text);
            Add(title);
            return title;
        }
    }

    [ParseChildren(true)]
    [Serializable]
    public class Legend
    {
        public Legend() { }
        public Legend(string name) { Name = name; }

        public string Name { get; set; }
        public Docking Docking { get; set; } = Docking.Right;
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
        public Color BackColor { get; set; } = Color.Empty;
        public Font Font { get; set; } = new Font("Arial", 8f);
        /// <summary>
        /// LegendStyle, TableStyle and Title are never read. Entries wrap in rows when docked top
        /// or bottom and stack in one column otherwise, and no legend title is drawn, as the real
        /// chart would draw one.
        /// </summary>
        public LegendStyle LegendStyle { get; set; } = LegendStyle.Table;
        public LegendTableStyle TableStyle { get; set; } = LegendTableStyle.Auto;
        public bool Enabled { get; set; } = true;
        public string Title { get; set; } = "";
    }

    public class LegendCollection : NamedCollection<Legend>
    {
        public LegendCollection() : base(l => l.Name) { }

        public Legend Add(string name)
        {
            Legend legend = new Legend(name);
            Add(legend);
            return legend;
        }
    }

    [Serializable]
    public class SmartLabelStyle
    {
        /// <summary>
        /// SmartLabelStyle is never read, so overlapping labels are not moved apart as the real
        /// chart moves them.
        /// </summary>
        public bool Enabled { get; set; } = true;
        public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; } = LabelOutsidePlotAreaStyle.Partial;
    }

    [Serializable]
    public class DataPoint
    {
        public DataPoint() { YValues = new double[] { 0 }; }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new[] { yValue }; }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public string AxisLabel { get; set; } = "";
        public string Label { get; set; } = "";
        public Color LabelForeColor { get; set; } = Color.Empty;
        public int LabelAngle { get; set; }
        public Color Color { get; set; } = Color.Empty;
        /// <summary>
        /// ToolTip, here and on Series, is never rendered, since the chart is a single image
        /// without the image map the real chart writes for tooltips.
        /// </summary>
        public string ToolTip { get; set; } = "";
        public bool IsValueShownAsLabel { get; set; }
        public bool IsEmpty { get; set; }

        /// <summary>The X value as given (text, date or number), used as the category when no AxisLabel is set.</summary>
        internal string XText = "";

        public void SetValueXY(object xValue, params object[] yValue)
        {
            DataPointCollection one = new DataPointCollection();
            one.AddXY(xValue, yValue);
            XValue = one[0].XValue;
            XText = one[0].XText;
            YValues = one[0].YValues;
            IsEmpty = one[0].IsEmpty;
        }

        internal string Category { get { return AxisLabel.Length > 0 ? AxisLabel : XText; } }
    }

    [Serializable]
    public class DataPointCollection : Collection<DataPoint>
    {
        internal static object Field(object item, string name)
        {
            if (item is DataRow) return ((DataRow)item)[name];
            if (item is DataRowView) return ((DataRowView)item)[name];
            return DataBinder.GetPropertyValue(item, name);
        }

        static double Number(object value)
        {
            if (value == null || value is DBNull) return 0;
            if (value is DateTime) return ((DateTime)value).ToOADate();
            return Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }

        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint { YValues = yValue.Select(Number).ToArray(), IsEmpty = yValue.All(y => y == null || y is DBNull) };
            if (xValue is string) point.XText = (string)xValue;
            else if (xValue != null && !(xValue is DBNull))
            {
                point.XValue = Number(xValue);
                point.XText = xValue is DateTime ? ((DateTime)xValue).ToShortDateString() : Convert.ToString(xValue, CultureInfo.CurrentCulture);
            }
            Add(point);
            return Count - 1;
        }

        public int AddY(params object[] yValue) { return AddXY((Count + 1).ToString(CultureInfo.InvariantCulture), yValue); }

        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            object[] xs = xValue.Cast<object>().ToArray();
            object[][] ys = yValues.Select(y => y.Cast<object>().ToArray()).ToArray();
            for (int i = 0; i < xs.Length; i++) AddXY(xs[i], ys.Select(y => i < y.Length ? y[i] : null).ToArray());
        }

        /// <summary>
        /// otherFields is ignored here; the real DataBind reads further point properties from it,
        /// such as a tooltip or label field.
        /// </summary>
        public void DataBind(IEnumerable dataSource, string xField, string yFields, string otherFields)
        {
            Clear();
            string[] ys = yFields.Split(',').Select(f => f.Trim()).ToArray();
            foreach (object row in dataSource)
                AddXY(string.IsNullOrEmpty(xField) ? null : Field(row, xField), ys.Select(f => Field(row, f)).ToArray());
        }
    }

    [ParseChildren(true)]
    [Serializable]
    public class Series
    {
        readonly Dictionary<string, string> custom = new Dictionary<string, string>();

        public Series() { }
        public Series(string name) { Name = name; }

        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        /// <summary>
        /// ChartArea and Legend names are never read: every series goes to the first chart area and
        /// the first enabled legend, where the real chart uses the named ones.
        /// </summary>
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public bool IsValueShownAsLabel { get; set; }
        public string Label { get; set; } = "";
        public string LabelFormat { get; set; } = "";
        public Color LabelForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font("Arial", 8f);
        public string LegendText { get; set; } = "";
        public bool IsVisibleInLegend { get; set; } = true;
        public string ToolTip { get; set; } = "";
        public string XValueMember { get; set; } = "";
        public string YValueMembers { get; set; } = "";
        public MarkerStyle MarkerStyle { get; set; } = MarkerStyle.None;
        public int MarkerSize { get; set; } = 5;
        public SmartLabelStyle SmartLabelStyle { get; set; } = new SmartLabelStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)] public DataPointCollection Points { get; } = new DataPointCollection();

        /// <summary>Custom properties ("PointWidth" ...), also settable together as "Name=Value, Name=Value".</summary>
        public string this[string name]
        {
            get { string v; return custom.TryGetValue(name, out v) ? v : null; }
            set { custom[name] = value; }
        }

        public string CustomProperties
        {
            get { return string.Join(", ", custom.Select(p => p.Key + "=" + p.Value)); }
            set
            {
                custom.Clear();
                foreach (string pair in (value ?? "").Split(',').Where(p => p.Contains('=')))
                    custom[pair.Split('=')[0].Trim()] = pair.Split('=')[1].Trim();
            }
        }
    }

    public class SeriesCollection : NamedCollection<Series>
    {
        public SeriesCollection() : base(s => s.Name) { }

        public Series Add(string name)
        {
            Series series = new Series(name);
            Add(series);
            return series;
        }
    }

    public class BorderSkin
    {
        /// <summary>
        /// SkinStyle is kept in view state but never drawn; the real chart frames the picture in
        /// the chosen skin.
        /// </summary>
        public BorderSkinStyle SkinStyle { get; set; }
    }

    [Serializable]
    public abstract class Annotation
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public double X { get; set; } = double.NaN;
        public double Y { get; set; } = double.NaN;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Empty;
        public Font Font { get; set; } = new Font("Arial", 8f);
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        /// <summary>
        /// Alignment and AnchorAlignment are ignored. The text is centered in a box just fitting
        /// it, and an anchored annotation sits centered above its point, where the real chart
        /// aligns both.
        /// </summary>
        public ContentAlignment AnchorAlignment { get; set; } = ContentAlignment.BottomCenter;
        public DataPoint AnchorDataPoint { get; set; }
    }

    [Serializable]
    public class TextAnnotation : Annotation { }

    /// <summary>
    /// A callout is drawn as plain text, with no callout shape or line to its anchor, unlike the
    /// real chart's callout.
    /// </summary>
    [Serializable]
    public class CalloutAnnotation : Annotation { }

    public class AnnotationCollection : NamedCollection<Annotation>
    {
        public AnnotationCollection() : base(a => a.Name) { }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class Chart : WebControl
    {
        static readonly Color[] palette =
        {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146),
            Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105), Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221),
            Color.FromArgb(202, 107, 75), Color.FromArgb(0, 92, 219), Color.FromArgb(243, 210, 136), Color.FromArgb(80, 99, 129)
        };

        public Chart() : base(HtmlTextWriterTag.Img) { base.EnableViewState = false; }

        [DefaultValue(false)] public override bool EnableViewState { get { return base.EnableViewState; } set { base.EnableViewState = value; } }
        public SerializationContents ViewStateContent { get; set; } = SerializationContents.Default;

        [PersistenceMode(PersistenceMode.InnerProperty)] public SeriesCollection Series { get; } = new SeriesCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)] public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)] public LegendCollection Legends { get; } = new LegendCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)] public TitleCollection Titles { get; } = new TitleCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)] public AnnotationCollection Annotations { get; } = new AnnotationCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)] public BorderSkin BorderSkin { get; } = new BorderSkin();
        public Color BorderlineColor { get; set; } = Color.Empty;
        public int BorderlineWidth { get; set; } = 1;
        public ChartDashStyle BorderlineDashStyle { get; set; } = ChartDashStyle.NotSet;
        /// <summary>
        /// ImageLocation, ImageType and ImageStorageMode are never read. The picture is always a
        /// PNG inlined into the img tag as a data URI, whereas the real chart stores an image file
        /// or serves it through its handler.
        /// </summary>
        public string ImageLocation { get; set; }
        public string ImageType { get; set; }
        public string ImageStorageMode { get; set; }
        /// <summary>
        /// Palette is kept but not used for coloring, which always takes the fixed palette above;
        /// the real chart picks its colors from the named palette.
        /// </summary>
        public string Palette { get; set; }
        public string AlternateText { get; set; } = "";
        [Browsable(false)] public object DataSource { get; set; }

        /// <summary>Fills the points of every series that names its YValueMembers from the rows of DataSource.</summary>
        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            IEnumerable rows = DataSource is DataTable ? ((DataTable)DataSource).DefaultView
                             : DataSource is DataSet ? ((DataSet)DataSource).Tables[0].DefaultView
                             : DataSource as IEnumerable;
            if (rows == null) return;
            foreach (Series series in Series.Where(s => !string.IsNullOrEmpty(s.YValueMembers)))
                series.Points.DataBind(rows, series.XValueMember, series.YValueMembers, null);
        }

        /// <summary>The chart's own elements, serialized (deflated) after WebControl's state: the series when ViewStateContent
        /// holds Data (or Default), the areas, legends, titles, annotations and border when it holds Appearance (or Default).</summary>
        protected override object SaveViewState()
        {
            bool data = (ViewStateContent & (SerializationContents.Default | SerializationContents.Data)) != 0;
            bool look = (ViewStateContent & (SerializationContents.Default | SerializationContents.Appearance)) != 0;
            object[] chart =
            {
                data ? Series.ToList() : null,
                look ? new object[] { ChartAreas.ToList(), Legends.ToList(), Titles.ToList(), Annotations.ToList(), BorderSkin.SkinStyle,
                                      BorderlineColor, BorderlineWidth, BorderlineDashStyle, Palette, AlternateText } : null
            };
            using (MemoryStream state = new MemoryStream())
            {
                using (DeflateStream deflate = new DeflateStream(state, CompressionMode.Compress)) new BinaryFormatter().Serialize(deflate, chart);
                return new Pair(base.SaveViewState(), state.ToArray());
            }
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            object[] chart;
            using (DeflateStream state = new DeflateStream(new MemoryStream((byte[])pair.Second), CompressionMode.Decompress))
                chart = (object[])new BinaryFormatter().Deserialize(state);
            if (chart[0] != null) Refill(Series, (List<Series>)chart[0]);
            object[] look = (object[])chart[1];
            if (look == null) return;
            Refill(ChartAreas, (List<ChartArea>)look[0]);
            Refill(Legends, (List<Legend>)look[1]);
            Refill(Titles, (List<Title>)look[2]);
            Refill(Annotations, (List<Annotation>)look[3]);
            BorderSkin.SkinStyle = (BorderSkinStyle)look[4];
            BorderlineColor = (Color)look[5];
            BorderlineWidth = (int)look[6];
            BorderlineDashStyle = (ChartDashStyle)look[7];
            Palette = (string)look[8];
            AlternateText = (string)look[9];
        }

        static void Refill<T>(Collection<T> collection, List<T> items)
        {
            collection.Clear();
            foreach (T item in items) collection.Add(item);
        }

        int PixelWidth { get { return Width.IsEmpty ? 300 : (int)Width.Value; } }
        int PixelHeight { get { return Height.IsEmpty ? 300 : (int)Height.Value; } }

        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            using (Bitmap bitmap = Draw()) bitmap.Save(imageStream, ToImageFormat(format));
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bitmap = Draw()) bitmap.Save(imageFileName, ToImageFormat(format));
        }

        static ImageFormat ToImageFormat(ChartImageFormat format)
        {
            switch (format)
            {
                case ChartImageFormat.Jpeg: return ImageFormat.Jpeg;
                case ChartImageFormat.Bmp: return ImageFormat.Bmp;
                case ChartImageFormat.Gif: return ImageFormat.Gif;
                case ChartImageFormat.Tiff: return ImageFormat.Tiff;
                default: return ImageFormat.Png;
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            using (MemoryStream png = new MemoryStream())
            {
                SaveImage(png, ChartImageFormat.Png);
                writer.AddAttribute(HtmlTextWriterAttribute.Src, "data:image/png;base64," + Convert.ToBase64String(png.ToArray()));
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, AlternateText);
            writer.AddAttribute(HtmlTextWriterAttribute.Width, PixelWidth.ToString(CultureInfo.InvariantCulture));
            writer.AddAttribute(HtmlTextWriterAttribute.Height, PixelHeight.ToString(CultureInfo.InvariantCulture));
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            if (!string.IsNullOrEmpty(CssClass)) writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
        }

        protected override void RenderContents(HtmlTextWriter writer) { }

        /// <summary>
        /// Funnel and Pyramid are drawn as pies here, where the real chart draws funnel and pyramid
        /// shapes.
        /// </summary>
        static bool IsPie(SeriesChartType t) { return t == SeriesChartType.Pie || t == SeriesChartType.Doughnut || t == SeriesChartType.Funnel || t == SeriesChartType.Pyramid; }
        static bool IsBar(SeriesChartType t) { return t == SeriesChartType.Bar || t == SeriesChartType.StackedBar || t == SeriesChartType.StackedBar100 || t == SeriesChartType.RangeBar; }
        /// <summary>
        /// Stacked and 100 percent kinds are drawn beside each other here, not stacked, and range
        /// kinds use only their first Y value, unlike the real chart.
        /// </summary>
        static bool IsColumn(SeriesChartType t) { return t == SeriesChartType.Column || t == SeriesChartType.StackedColumn || t == SeriesChartType.StackedColumn100 || t == SeriesChartType.RangeColumn || IsBar(t); }

        Color ColorOf(Series s) { return s.Color.IsEmpty ? palette[Series.IndexOf(s) % palette.Length] : s.Color; }

        /// <summary>The text of a point's label: Label (its own, else the series') with #VALY (#VAL)/#VALX/#AXISLABEL/#SERIESNAME/#PERCENT filled in, values in LabelFormat unless the keyword gives {format}.</summary>
        static string LabelText(Series s, DataPoint p)
        {
            string label = p.Label.Length > 0 ? p.Label : s.Label;
            if (label.Length == 0)
            {
                if (!s.IsValueShownAsLabel && !p.IsValueShownAsLabel) return null;
                label = "#VALY";
            }
            double total = s.Points.Sum(q => q.YValues[0]);
            // Only these keywords are filled in; others the real chart knows, such as #TOTAL or
            // #INDEX, stay as written.
            return Regex.Replace(label, @"#(VALY|VALX|VAL|AXISLABEL|SERIESNAME|PERCENT)(\{([^}]*)\})?", m =>
            {
                string format = m.Groups[3].Success ? m.Groups[3].Value : s.LabelFormat.Length > 0 ? s.LabelFormat : null;
                switch (m.Groups[1].Value)
                {
                    case "VALY":
                    case "VAL": return p.YValues[0].ToString(format ?? "G", CultureInfo.CurrentCulture);
                    case "VALX": return p.XText.Length > 0 ? p.XText : p.XValue.ToString(format ?? "G", CultureInfo.CurrentCulture);
                    case "AXISLABEL": return p.AxisLabel;
                    case "SERIESNAME": return s.Name;
                    default: return (total == 0 ? 0 : p.YValues[0] / total).ToString(format ?? "P2", CultureInfo.CurrentCulture);
                }
            });
        }

        static void DrawBox(Graphics g, string text, Font font, Color fore, Color back, RectangleF box, StringFormat format)
        {
            if (!back.IsEmpty) using (Brush b = new SolidBrush(back)) g.FillRectangle(b, box);
            using (Brush b = new SolidBrush(fore.IsEmpty ? Color.Black : fore)) g.DrawString(text, font, b, box, format);
        }

        static double NiceStep(double range)
        {
            if (range <= 0) return 1;
            double raw = range / 5, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / mag;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
        }

        Bitmap Draw()
        {
            int w = Math.Max(PixelWidth, 50), h = Math.Max(PixelHeight, 50);
            Bitmap bitmap = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.Clear(BackColor.IsEmpty ? Color.White : BackColor);
                // The border is drawn whenever BorderlineColor is set, whatever
                // BorderlineDashStyle holds; the real chart draws no border while that style is
                // NotSet.
                if (!BorderlineColor.IsEmpty && BorderlineWidth > 0)
                    using (Pen pen = new Pen(BorderlineColor, BorderlineWidth)) g.DrawRectangle(pen, BorderlineWidth / 2f, BorderlineWidth / 2f, w - BorderlineWidth, h - BorderlineWidth);
                RectangleF area = new RectangleF(6 + BorderlineWidth, 6 + BorderlineWidth, w - 12 - 2 * BorderlineWidth, h - 12 - 2 * BorderlineWidth);

                foreach (Title title in Titles.Where(t => !string.IsNullOrEmpty(t.Text)))
                {
                    SizeF size = g.MeasureString(title.Text, title.Font, (int)area.Width);
                    RectangleF box;
                    if (title.Docking == Docking.Bottom)
                    {
                        box = new RectangleF(area.Left, area.Bottom - size.Height, area.Width, size.Height);
                        area.Height -= size.Height + 2;
                    }
                    else
                    {
                        box = new RectangleF(area.Left, area.Top, area.Width, size.Height);
                        area.Y += size.Height + 2;
                        area.Height -= size.Height + 2;
                    }
                    DrawBox(g, title.Text, title.Font, title.ForeColor, title.BackColor, box, center);
                }

                // Once any series is a pie, that first pie is the only series drawn; the real
                // chart draws the other series in their own chart areas.
                Series pie = Series.FirstOrDefault(s => IsPie(s.ChartType));
                List<Tuple<string, Color>> entries = pie != null
                    ? pie.Points.Select((p, i) => Tuple.Create(p.Category, p.Color.IsEmpty ? palette[i % palette.Length] : p.Color)).ToList()
                    : Series.Where(s => s.IsVisibleInLegend).Select(s => Tuple.Create(s.LegendText.Length > 0 ? s.LegendText : s.Name, ColorOf(s))).ToList();
                // Only the first enabled legend is drawn; the real chart draws each enabled
                // legend.
                Legend legend = Legends.FirstOrDefault(l => l.Enabled);
                if (legend != null && entries.Count > 0) area = DrawLegend(g, legend, entries, area);

                Dictionary<DataPoint, PointF> anchors = new Dictionary<DataPoint, PointF>();
                if (pie != null) DrawPie(g, pie, area, anchors);
                else DrawAxes(g, area, anchors);

                foreach (Annotation a in Annotations.Where(a => !string.IsNullOrEmpty(a.Text)))
                {
                    SizeF size = g.MeasureString(a.Text, a.Font);
                    PointF at;
                    if (a.AnchorDataPoint != null && anchors.ContainsKey(a.AnchorDataPoint))
                        at = new PointF(anchors[a.AnchorDataPoint].X - size.Width / 2, anchors[a.AnchorDataPoint].Y - size.Height - 14);
                    else
                        at = new PointF((float)((double.IsNaN(a.X) ? 2 : a.X) * w / 100), (float)((double.IsNaN(a.Y) ? 2 : a.Y) * h / 100));
                    at.X = Math.Max(0, Math.Min(at.X, w - size.Width));
                    at.Y = Math.Max(0, Math.Min(at.Y, h - size.Height));
                    DrawBox(g, a.Text, a.Font, a.ForeColor, a.BackColor, new RectangleF(at, size), center);
                }
            }
            return bitmap;
        }

        RectangleF DrawLegend(Graphics g, Legend legend, List<Tuple<string, Color>> entries, RectangleF area)
        {
            const float swatch = 10, gap = 4;
            float lineHeight = Math.Max(swatch, legend.Font.GetHeight(g)) + 2;
            if (legend.Docking == Docking.Top || legend.Docking == Docking.Bottom)
            {
                List<List<Tuple<string, Color, float>>> rows = new List<List<Tuple<string, Color, float>>> { new List<Tuple<string, Color, float>>() };
                float used = 0;
                foreach (Tuple<string, Color> e in entries)
                {
                    float width = swatch + gap + g.MeasureString(e.Item1, legend.Font).Width + 3 * gap;
                    if (used + width > area.Width && rows.Last().Count > 0) { rows.Add(new List<Tuple<string, Color, float>>()); used = 0; }
                    rows.Last().Add(Tuple.Create(e.Item1, e.Item2, width));
                    used += width;
                }
                float height = rows.Count * lineHeight + 4;
                float top = legend.Docking == Docking.Top ? area.Top : area.Bottom - height;
                if (!legend.BackColor.IsEmpty) using (Brush b = new SolidBrush(legend.BackColor)) g.FillRectangle(b, area.Left, top, area.Width, height);
                for (int r = 0; r < rows.Count; r++)
                {
                    float rowWidth = rows[r].Sum(e => e.Item3);
                    float x = legend.Alignment == StringAlignment.Near ? area.Left : legend.Alignment == StringAlignment.Far ? area.Right - rowWidth : area.Left + (area.Width - rowWidth) / 2;
                    float y = top + 2 + r * lineHeight;
                    foreach (Tuple<string, Color, float> e in rows[r])
                    {
                        using (Brush b = new SolidBrush(e.Item2)) g.FillRectangle(b, x, y + (lineHeight - swatch) / 2, swatch, swatch);
                        g.DrawString(e.Item1, legend.Font, Brushes.Black, x + swatch + gap, y);
                        x += e.Item3;
                    }
                }
                return legend.Docking == Docking.Top
                    ? new RectangleF(area.Left, area.Top + height + 2, area.Width, area.Height - height - 2)
                    : new RectangleF(area.Left, area.Top, area.Width, area.Height - height - 2);
            }
            float legendWidth = Math.Min(area.Width / 2, entries.Max(e => g.MeasureString(e.Item1, legend.Font).Width) + swatch + 3 * gap);
            float left = legend.Docking == Docking.Left ? area.Left : area.Right - legendWidth;
            float y0 = legend.Alignment == StringAlignment.Near ? area.Top : legend.Alignment == StringAlignment.Far ? area.Bottom - entries.Count * lineHeight : area.Top + (area.Height - entries.Count * lineHeight) / 2;
            if (!legend.BackColor.IsEmpty) using (Brush b = new SolidBrush(legend.BackColor)) g.FillRectangle(b, left, y0, legendWidth, entries.Count * lineHeight);
            for (int i = 0; i < entries.Count; i++)
            {
                float y = y0 + i * lineHeight;
                using (Brush b = new SolidBrush(entries[i].Item2)) g.FillRectangle(b, left + gap, y + (lineHeight - swatch) / 2, swatch, swatch);
                g.DrawString(entries[i].Item1, legend.Font, Brushes.Black, new RectangleF(left + swatch + 2 * gap, y, legendWidth - swatch - 2 * gap, lineHeight));
            }
            return legend.Docking == Docking.Left
                ? new RectangleF(area.Left + legendWidth + 4, area.Top, area.Width - legendWidth - 4, area.Height)
                : new RectangleF(area.Left, area.Top, area.Width - legendWidth - 4, area.Height);
        }

        void DrawPie(Graphics g, Series series, RectangleF area, Dictionary<DataPoint, PointF> anchors)
        {
            float d = Math.Min(area.Width, area.Height) - 10;
            if (d <= 0) return;
            RectangleF circle = new RectangleF(area.Left + (area.Width - d) / 2, area.Top + (area.Height - d) / 2, d, d);
            double total = series.Points.Sum(p => Math.Max(0, p.YValues[0]));
            if (total <= 0) return;
            float start = -90;
            for (int i = 0; i < series.Points.Count; i++)
            {
                DataPoint p = series.Points[i];
                float sweep = (float)(Math.Max(0, p.YValues[0]) / total * 360);
                using (Brush b = new SolidBrush(p.Color.IsEmpty ? palette[i % palette.Length] : p.Color)) g.FillPie(b, circle.X, circle.Y, d, d, start, sweep);
                double mid = (start + sweep / 2) * Math.PI / 180;
                PointF at = new PointF(circle.X + d / 2 + (float)(Math.Cos(mid) * d / 3), circle.Y + d / 2 + (float)(Math.Sin(mid) * d / 3));
                anchors[p] = at;
                string text = LabelText(series, p);
                if (text != null)
                    using (Brush b = new SolidBrush(p.LabelForeColor.IsEmpty ? series.LabelForeColor : p.LabelForeColor))
                    using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                        g.DrawString(text, series.Font, b, at, center);
                start += sweep;
            }
            if (series.ChartType == SeriesChartType.Doughnut)
                g.FillEllipse(Brushes.White, circle.X + d / 4, circle.Y + d / 4, d / 2, d / 2);
        }

        void DrawAxes(Graphics g, RectangleF area, Dictionary<DataPoint, PointF> anchors)
        {
            ChartArea chartArea = ChartAreas.Count > 0 ? ChartAreas[0] : new ChartArea();
            Axis catAxis = chartArea.AxisX, valAxis = chartArea.AxisY;
            List<Series> shown = Series.Where(s => s.Points.Count > 0).ToList();
            bool horizontal = shown.Any(s => IsBar(s.ChartType));

            List<string> categories = new List<string>();
            foreach (DataPoint p in shown.SelectMany(s => s.Points))
                if (!categories.Contains(p.Category)) categories.Add(p.Category);

            // value scale
            IEnumerable<double> values = shown.SelectMany(s => s.Points).Where(p => !p.IsEmpty).Select(p => p.YValues[0]);
            double min = values.DefaultIfEmpty(0).Min(), max = values.DefaultIfEmpty(0).Max();
            if (valAxis.IsStartedFromZero) { min = Math.Min(min, 0); max = Math.Max(max, 0); }
            double step = valAxis.Interval > 0 ? valAxis.Interval : NiceStep(max - min);
            if (double.IsNaN(valAxis.Minimum)) min = Math.Floor(min / step) * step; else min = valAxis.Minimum;
            if (double.IsNaN(valAxis.Maximum)) max = Math.Ceiling(max / step) * step; else max = valAxis.Maximum;
            if (max <= min) max = min + step;
            if (valAxis.Interval <= 0) step = NiceStep(max - min);

            bool valLabels = valAxis.Enabled != AxisEnabled.False && valAxis.LabelStyle.Enabled;
            bool catLabels = catAxis.Enabled != AxisEnabled.False && catAxis.LabelStyle.Enabled;
            Font valFont = valAxis.LabelStyle.Font, catFont = catAxis.LabelStyle.Font;
            List<double> ticks = new List<double>();
            for (double t = min; t <= max + step / 1000; t += step) ticks.Add(t);
            float valLabelSize = valLabels ? ticks.Max(t => horizontal ? g.MeasureString(valAxis.LabelStyle.Apply(t), valFont).Height : g.MeasureString(valAxis.LabelStyle.Apply(t), valFont).Width) + 4 : 0;
            int catInterval = catAxis.Interval >= 1 ? (int)catAxis.Interval : 1;
            float catSpan = horizontal ? area.Height : area.Width;
            float slot = categories.Count > 0 ? catSpan / categories.Count : catSpan;
            float catWidest = categories.Count > 0 ? categories.Max(c => g.MeasureString(c, catFont).Width) : 0;
            bool rotate = !horizontal && catWidest > slot * catInterval;
            float catLabelSize = !catLabels ? 0 : horizontal ? Math.Min(catWidest, area.Width / 3) + 4 : rotate ? Math.Min(catWidest, area.Height / 3) + 4 : catFont.GetHeight(g) + 4;
            float catTitle = catAxis.Title.Length > 0 ? catAxis.TitleFont.GetHeight(g) + 4 : 0;
            float valTitle = valAxis.Title.Length > 0 ? valAxis.TitleFont.GetHeight(g) + 4 : 0;

            RectangleF plot = horizontal
                ? new RectangleF(area.Left + catTitle + catLabelSize, area.Top + 8, area.Width - catTitle - catLabelSize - 12, area.Height - valTitle - valLabelSize - 8)
                : new RectangleF(area.Left + valTitle + valLabelSize, area.Top + 12, area.Width - valTitle - valLabelSize - 8, area.Height - catTitle - catLabelSize - 12);
            if (plot.Width < 10 || plot.Height < 10) return;
            if (horizontal) slot = plot.Height / Math.Max(1, categories.Count); else slot = plot.Width / Math.Max(1, categories.Count);

            Func<double, float> valPos = v => horizontal
                ? plot.Left + (float)((v - min) / (max - min)) * plot.Width
                : plot.Bottom - (float)((v - min) / (max - min)) * plot.Height;
            Func<int, float> catPos = i => horizontal ? plot.Top + slot * (i + 0.5f) : plot.Left + slot * (i + 0.5f);

            if (!chartArea.BackColor.IsEmpty) using (Brush b = new SolidBrush(chartArea.BackColor)) g.FillRectangle(b, plot);
            using (Pen grid = new Pen(valAxis.MajorGrid.LineColor, Math.Max(1, valAxis.MajorGrid.LineWidth)))
            using (Brush text = new SolidBrush(Color.Black))
            using (StringFormat near = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near })
            {
                foreach (double t in ticks)
                {
                    float p = valPos(t);
                    if (valAxis.MajorGrid.Enabled && valAxis.MajorGrid.LineWidth > 0)
                    {
                        if (horizontal) g.DrawLine(grid, p, plot.Top, p, plot.Bottom); else g.DrawLine(grid, plot.Left, p, plot.Right, p);
                    }
                    if (!valLabels) continue;
                    string label = valAxis.LabelStyle.Apply(t);
                    if (horizontal) g.DrawString(label, valFont, text, p, plot.Bottom + 2, center);
                    else g.DrawString(label, valFont, text, plot.Left - 2, p, near);
                }
                if (catAxis.MajorGrid.Enabled && catAxis.MajorGrid.LineWidth > 0)
                    using (Pen catGrid = new Pen(catAxis.MajorGrid.LineColor, catAxis.MajorGrid.LineWidth))
                        for (int i = 0; i < categories.Count; i += catInterval)
                        {
                            float p = catPos(i);
                            if (horizontal) g.DrawLine(catGrid, plot.Left, p, plot.Right, p); else g.DrawLine(catGrid, p, plot.Top, p, plot.Bottom);
                        }
                if (catLabels)
                    for (int i = 0; i < categories.Count; i += catInterval)
                    {
                        float p = catPos(i);
                        if (horizontal) g.DrawString(categories[i], catFont, text, new RectangleF(area.Left + catTitle, p - slot / 2, catLabelSize - 4, slot), near);
                        else if (rotate)
                        {
                            GraphicsState state = g.Save();
                            g.TranslateTransform(p, plot.Bottom + 4);
                            g.RotateTransform(90);
                            g.DrawString(categories[i], catFont, text, new RectangleF(0, -catFont.GetHeight(g) / 2, catLabelSize, catFont.GetHeight(g) + 2));
                            g.Restore(state);
                        }
                        else g.DrawString(categories[i], catFont, text, new RectangleF(p - slot / 2 * catInterval, plot.Bottom + 2, slot * catInterval, catLabelSize), center);
                    }
                if (catAxis.Enabled != AxisEnabled.False)
                    using (Pen line = new Pen(catAxis.LineColor, catAxis.LineWidth))
                        if (horizontal) g.DrawLine(line, plot.Left, plot.Top, plot.Left, plot.Bottom); else g.DrawLine(line, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                if (valAxis.Enabled != AxisEnabled.False && valAxis.LineWidth > 0 && valAxis.LineColor.A > 0)
                    using (Pen line = new Pen(valAxis.LineColor, valAxis.LineWidth))
                        if (horizontal) g.DrawLine(line, plot.Left, plot.Bottom, plot.Right, plot.Bottom); else g.DrawLine(line, plot.Left, plot.Top, plot.Left, plot.Bottom);
                if (chartArea.BorderDashStyle != ChartDashStyle.NotSet && chartArea.BorderWidth > 0)
                    using (Pen border = new Pen(chartArea.BorderColor, chartArea.BorderWidth)) g.DrawRectangle(border, plot.X, plot.Y, plot.Width, plot.Height);
                using (StringFormat titleFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    Axis bottomAxis = horizontal ? valAxis : catAxis, leftAxis = horizontal ? catAxis : valAxis;
                    if (bottomAxis.Title.Length > 0)
                        using (Brush b = new SolidBrush(bottomAxis.TitleForeColor))
                            g.DrawString(bottomAxis.Title, bottomAxis.TitleFont, b, new RectangleF(plot.Left, area.Bottom - bottomAxis.TitleFont.GetHeight(g) - 2, plot.Width, bottomAxis.TitleFont.GetHeight(g) + 2), titleFormat);
                    if (leftAxis.Title.Length > 0)
                    {
                        GraphicsState state = g.Save();
                        g.TranslateTransform(area.Left + leftAxis.TitleFont.GetHeight(g) / 2 + 1, plot.Top + plot.Height / 2);
                        g.RotateTransform(-90);
                        using (Brush b = new SolidBrush(leftAxis.TitleForeColor)) g.DrawString(leftAxis.Title, leftAxis.TitleFont, b, 0, 0, titleFormat);
                        g.Restore(state);
                    }
                }
            }

            // series: columns/bars side by side within a slot, then lines, areas and points over them
            List<Series> columns = shown.Where(s => IsColumn(s.ChartType)).ToList();
            g.SetClip(new RectangleF(plot.X - 1, plot.Y - 1, plot.Width + 2, plot.Height + 2));
            float zero = valPos(Math.Max(min, Math.Min(max, 0)));
            foreach (Series s in shown)
            {
                Color color = ColorOf(s);
                List<PointF> line = new List<PointF>();
                foreach (DataPoint p in s.Points)
                {
                    int i = categories.IndexOf(p.Category);
                    float v = valPos(Math.Max(min, Math.Min(max, p.YValues[0])));
                    PointF at;
                    if (IsColumn(s.ChartType))
                    {
                        double pw;
                        float width = slot * (float)(double.TryParse(s["PointWidth"], NumberStyles.Float, CultureInfo.InvariantCulture, out pw) ? pw : 0.8) / columns.Count;
                        float offset = catPos(i) - width * columns.Count / 2 + width * columns.IndexOf(s);
                        RectangleF bar = horizontal
                            ? new RectangleF(Math.Min(zero, v), offset, Math.Abs(v - zero), width)
                            : new RectangleF(offset, Math.Min(zero, v), width, Math.Abs(v - zero));
                        using (Brush b = new SolidBrush(p.Color.IsEmpty ? color : p.Color)) g.FillRectangle(b, bar);
                        at = horizontal ? new PointF(bar.Right + 2, bar.Top + bar.Height / 2) : new PointF(bar.Left + bar.Width / 2, bar.Top);
                    }
                    else
                    {
                        at = horizontal ? new PointF(v, catPos(i)) : new PointF(catPos(i), v);
                        line.Add(at);
                    }
                    anchors[p] = at;
                }
                if (line.Count > 0)
                {
                    // SplineArea is filled with straight edges here, not smoothed as in the real
                    // chart.
                    if (s.ChartType == SeriesChartType.Area || s.ChartType == SeriesChartType.SplineArea || s.ChartType == SeriesChartType.StackedArea || s.ChartType == SeriesChartType.StackedArea100)
                    {
                        List<PointF> polygon = new List<PointF>(line);
                        polygon.Add(new PointF(line.Last().X, zero));
                        polygon.Add(new PointF(line.First().X, zero));
                        using (Brush b = new SolidBrush(Color.FromArgb(180, color))) g.FillPolygon(b, polygon.ToArray());
                    }
                    else if (s.ChartType != SeriesChartType.Point && s.ChartType != SeriesChartType.FastPoint && s.ChartType != SeriesChartType.Bubble && line.Count > 1)
                        using (Pen pen = new Pen(color, Math.Max(1, s.BorderWidth)))
                        {
                            // StepLine and the financial kinds are drawn as straight lines through
                            // their first Y value, where the real chart draws steps, candles or
                            // bars.
                            if (s.ChartType == SeriesChartType.Spline) g.DrawCurve(pen, line.ToArray()); else g.DrawLines(pen, line.ToArray());
                        }
                    // Only Circle is drawn as a circle, and every other marker style becomes a
                    // square, where the real chart draws diamonds, triangles, crosses and stars.
                    MarkerStyle marker = s.MarkerStyle != MarkerStyle.None ? s.MarkerStyle
                                       : (s.ChartType == SeriesChartType.Point || s.ChartType == SeriesChartType.FastPoint || s.ChartType == SeriesChartType.Bubble || line.Count == 1) ? MarkerStyle.Circle : MarkerStyle.None;
                    if (marker != MarkerStyle.None)
                        using (Brush b = new SolidBrush(color))
                            foreach (PointF at in line)
                            {
                                float r = Math.Max(2, s.MarkerSize) / 2f + 1;
                                if (marker == MarkerStyle.Circle) g.FillEllipse(b, at.X - r, at.Y - r, 2 * r, 2 * r);
                                else g.FillRectangle(b, at.X - r, at.Y - r, 2 * r, 2 * r);
                            }
                }
            }
            g.ResetClip();

            // value labels above their points
            using (StringFormat above = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far })
            using (StringFormat beside = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center })
                foreach (Series s in shown)
                    foreach (DataPoint p in s.Points)
                    {
                        string text = LabelText(s, p);
                        if (text == null || !anchors.ContainsKey(p)) continue;
                        using (Brush b = new SolidBrush(p.LabelForeColor.IsEmpty ? s.LabelForeColor : p.LabelForeColor))
                            if (horizontal && IsColumn(s.ChartType)) g.DrawString(text, s.Font, b, anchors[p], beside);
                            else if (p.LabelAngle != 0)
                            {
                                GraphicsState state = g.Save();
                                g.TranslateTransform(anchors[p].X, anchors[p].Y - 2);
                                g.RotateTransform(p.LabelAngle);
                                g.DrawString(text, s.Font, b, 0, 0, above);
                                g.Restore(state);
                            }
                            else g.DrawString(text, s.Font, b, new PointF(anchors[p].X, anchors[p].Y - 2), above);
                    }
        }
    }
}
