// Stand-in for the FastReport .NET report engine (not the vendor's library). It reads the plain
// part of a .frx report file (parameters, pages, bands, text objects), fills "[Parameter]" and
// "[Table.Column]" from the registered tables and parameter values, lays the bands out on pages
// (a DataBand once per row of its data source) and draws them for a preview or a printer.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace FastReport
{
    public class Parameter
    {
        public string Name { get; set; }
        public string DataType { get; set; }
        public object Value { get; set; }
    }

    public class ParameterCollection : List<Parameter>
    {
        public Parameter FindByName(string name) => this.FirstOrDefault(p => p.Name == name);
    }

    public class PrintSettings
    {
        /// <summary>Printer name; empty or null prints to the machine's default printer.</summary>
        public string Printer { get; set; }
        public int Copies { get; set; } = 1;
    }

    /// <summary>One text drawn on a prepared page, in report pixels (1/96 inch).</summary>
    public class PreparedText
    {
        public RectangleF Bounds;
        public string Text;
        public Font Font;
        public StringFormat Format;
        public bool Border;
        public Color Fill = Color.Empty;
    }

    public class PreparedPage
    {
        public SizeF Size;
        public List<PreparedText> Items = new List<PreparedText>();
    }

    public class Report
    {
        const float MmToPx = 96f / 25.4f;
        XDocument doc;
        readonly Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>();
        readonly Dictionary<string, DataRow> currentRows = new Dictionary<string, DataRow>();

        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public PrintSettings PrintSettings { get; } = new PrintSettings();
        public string FileName { get; private set; }
        public List<PreparedPage> PreparedPages { get; } = new List<PreparedPage>();

        public void Load(string fileName)
        {
            doc = XDocument.Load(fileName);
            FileName = fileName;
            Parameters.Clear();
            foreach (var p in doc.Root.Descendants("Parameter"))
                Parameters.Add(new Parameter { Name = (string)p.Attribute("Name"), DataType = (string)p.Attribute("DataType") });
        }

        public void RegisterData(DataTable data, string name) => tables[name] = data;

        /// <summary>Registers every table of the set under its own table name.</summary>
        public void RegisterData(DataSet data, string name)
        {
            foreach (DataTable t in data.Tables) tables[t.TableName] = t;
        }

        public void SetParameterValue(string name, object value)
        {
            var p = Parameters.FindByName(name);
            if (p == null) Parameters.Add(p = new Parameter { Name = name });
            p.Value = value;
        }

        /// <summary>Lays the report out into PreparedPages; false when no report is loaded.</summary>
        public bool Prepare()
        {
            PreparedPages.Clear();
            if (doc == null) return false;
            foreach (var page in doc.Root.Elements("ReportPage"))
                new Layout(this, page).Run();
            return true;
        }

        /// <summary>Draws a prepared page on g, whose units are report pixels times zoom.</summary>
        public void DrawPage(int index, Graphics g, float zoom)
        {
            var state = g.Save();
            g.ScaleTransform(zoom, zoom);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            foreach (var it in PreparedPages[index].Items)
            {
                if (!it.Fill.IsEmpty) using (var b = new SolidBrush(it.Fill)) g.FillRectangle(b, it.Bounds);
                var r = it.Bounds;
                r.Inflate(-2, 0);
                g.DrawString(it.Text, it.Font, Brushes.Black, r, it.Format);
                // Any Border.Lines value other than None draws a full rectangle here; FastReport
                // draws only the sides listed, such as "Left, Right".
                if (it.Border) g.DrawRectangle(Pens.Black, it.Bounds.X, it.Bounds.Y, it.Bounds.Width, it.Bounds.Height);
            }
            g.Restore(state);
        }

        /// <summary>A prepared page as a white bitmap (zoom 1 = 96 dpi).</summary>
        public Bitmap RenderPage(int index, float zoom)
        {
            var size = PreparedPages[index].Size;
            var bmp = new Bitmap((int)Math.Ceiling(size.Width * zoom), (int)Math.Ceiling(size.Height * zoom));
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                DrawPage(index, g, zoom);
            }
            return bmp;
        }

        /// <summary>Prepares when needed and sends the pages to PrintSettings.Printer.</summary>
        public void Print()
        {
            // Prints straight to the printer; FastReport, with PrintSettings.ShowDialog at its
            // default of true, shows a print dialog first.
            if (PreparedPages.Count == 0) Prepare();
            using (var pd = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(PrintSettings.Printer)) pd.PrinterSettings.PrinterName = PrintSettings.Printer;
                if (PrintSettings.Copies > 0) pd.PrinterSettings.Copies = (short)PrintSettings.Copies;
                pd.DocumentName = System.IO.Path.GetFileNameWithoutExtension(FileName ?? "Report");
                int next = 0;
                // The printer's page units are 1/100 inch; report pixels are 1/96 inch.
                pd.PrintPage += (s, e) =>
                {
                    e.Graphics.PageUnit = GraphicsUnit.Display;
                    e.Graphics.TranslateTransform(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
                    DrawPage(next++, e.Graphics, 100f / 96f);
                    e.HasMorePages = next < PreparedPages.Count;
                };
                pd.Print();
            }
        }

        /// <summary>Fills the bracketed expressions of a text object.</summary>
        string Fill(string text, XElement obj)
        {
            // Only a bare parameter name or Table.Column is looked up; anything else between
            // brackets, such as a sum or a function call, becomes empty text, whereas FastReport
            // compiles the bracketed text as an expression.
            return Regex.Replace(text ?? "", @"\[([^\[\]]+)\]", m =>
            {
                string name = m.Groups[1].Value.Trim();
                object v = null;
                var p = Parameters.FindByName(name);
                if (p != null) v = p.Value;
                else
                {
                    int dot = name.LastIndexOf('.');
                    DataTable t;
                    if (dot > 0 && tables.TryGetValue(name.Substring(0, dot), out t))
                    {
                        DataRow r;
                        if (!currentRows.TryGetValue(name.Substring(0, dot), out r))
                            r = Rows(t).FirstOrDefault();
                        string col = name.Substring(dot + 1);
                        if (r != null && t.Columns.Contains(col)) v = r[col];
                    }
                }
                return Format(v, obj);
            });
        }

        static IEnumerable<DataRow> Rows(DataTable t) => t.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted);

        /// <summary>General values as they are; Format="Number"/"Currency" with separators.</summary>
        static string Format(object v, XElement obj)
        {
            if (v == null || v is DBNull) return "";
            string f = (string)obj.Attribute("Format");
            // Numbers are written with invariant separators, and Currency gets no currency symbol;
            // FastReport's number and currency formats use the current culture by default and add
            // the symbol for Currency.
            if ((f == "Number" || f == "Currency") && v is IConvertible && !(v is string) && !(v is bool))
            {
                int digits = int.TryParse((string)obj.Attribute("Format.DecimalDigits"), out var d) ? d : 2;
                return Convert.ToDecimal(v).ToString("N" + digits, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        static float Num(XElement e, string name, float def = 0) =>
            float.TryParse((string)e.Attribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : def;

        /// <summary>Puts the bands of one ReportPage on as many prepared pages as they need.</summary>
        class Layout
        {
            readonly Report rpt;
            readonly XElement page;
            readonly float left, top, bottom;
            readonly SizeF size;
            readonly XElement header, footer;
            PreparedPage cur;
            float y;
            bool fresh;   // nothing but the title and page header on the page yet

            public Layout(Report rpt, XElement page)
            {
                this.rpt = rpt; this.page = page;
                size = new SizeF(Num(page, "PaperWidth", 210) * MmToPx, Num(page, "PaperHeight", 297) * MmToPx);
                left = Num(page, "LeftMargin", 10) * MmToPx;
                top = Num(page, "TopMargin", 10) * MmToPx;
                bottom = size.Height - Num(page, "BottomMargin", 10) * MmToPx;
                header = page.Element("PageHeaderBand");
                footer = page.Element("PageFooterBand");
                if (footer != null) bottom -= Num(footer, "Height");
            }

            public void Run()
            {
                NewPage(page.Element("ReportTitleBand"));
                // Besides the title and page bands, only report summary and data bands are laid
                // out, in the order they appear; other bands such as GroupHeaderBand or ChildBand
                // are skipped, while FastReport prints them.
                foreach (var band in page.Elements())
                    switch (band.Name.LocalName)
                    {
                        case "ReportSummaryBand": Emit(band); break;
                        case "DataBand": Data(band); break;
                    }
                EndPage();
            }

            void Data(XElement band)
            {
                Emit(band.Element("DataHeaderBand"));
                string src = (string)band.Attribute("DataSource");
                DataTable t = null;
                if (src != null) rpt.tables.TryGetValue(src, out t);
                if (src == null) Emit(band);
                else if (t != null)
                {
                    foreach (var r in Rows(t).ToList())
                    {
                        rpt.currentRows[src] = r;
                        Emit(band);
                    }
                    rpt.currentRows.Remove(src);
                }
                Emit(band.Element("DataFooterBand"));
            }

            /// <summary>Starts a page: the report title (first page only), then the page header.</summary>
            void NewPage(XElement title = null)
            {
                cur = new PreparedPage { Size = size };
                rpt.PreparedPages.Add(cur);
                y = top;
                fresh = true;
                if (title != null) { Put(title, y); y += Num(title, "Height"); }
                if (header != null) { Put(header, y); y += Num(header, "Height"); }
            }

            void EndPage()
            {
                if (footer != null) Put(footer, bottom);
            }

            void Emit(XElement band)
            {
                if (band == null) return;
                // Each band keeps its stored height; FastReport grows a band to fit the text of
                // objects that have CanGrow set.
                float h = Num(band, "Height");
                if (y + h > bottom && !fresh)
                {
                    EndPage();
                    NewPage();
                }
                Put(band, y);
                y += h;
                fresh = false;
            }

            /// <summary>Adds the band's text objects with the band's top at height at.</summary>
            void Put(XElement band, float at)
            {
                // Only TextObject elements are drawn; FastReport also renders pictures, lines,
                // shapes and other objects placed in a band.
                foreach (var o in band.Elements("TextObject"))
                {
                    bool rtl = (string)o.Attribute("RightToLeft") == "true";
                    var sf = new StringFormat();
                    string ha = (string)o.Attribute("HorzAlign"), va = (string)o.Attribute("VertAlign");
                    var near = rtl ? StringAlignment.Far : StringAlignment.Near;
                    var far = rtl ? StringAlignment.Near : StringAlignment.Far;
                    sf.Alignment = ha == "Center" ? StringAlignment.Center : ha == "Right" ? far : near;
                    sf.LineAlignment = va == "Center" ? StringAlignment.Center : va == "Bottom" ? StringAlignment.Far : StringAlignment.Near;
                    if (rtl) sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                    string lines = (string)o.Attribute("Border.Lines"), fill = (string)o.Attribute("Fill.Color");
                    cur.Items.Add(new PreparedText
                    {
                        Bounds = new RectangleF(left + Num(o, "Left"), at + Num(o, "Top"), Num(o, "Width"), Num(o, "Height")),
                        Text = rpt.Fill((string)o.Attribute("Text"), o),
                        Font = ParseFont((string)o.Attribute("Font")),
                        Format = sf,
                        Border = lines != null && lines != "None",
                        Fill = fill == null ? Color.Empty : ColorTranslator.FromHtml(fill)
                    });
                }
            }

            /// <summary>"Tahoma, 9pt, style=Bold" as FastReport writes fonts.</summary>
            static Font ParseFont(string s)
            {
                if (string.IsNullOrEmpty(s)) return new Font("Tahoma", 9f);
                var parts = s.Split(',').Select(x => x.Trim()).ToArray();
                float pt = parts.Length > 1 && float.TryParse(parts[1].Replace("pt", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 9f;
                var style = FontStyle.Regular;
                if (s.Contains("Bold")) style |= FontStyle.Bold;
                if (s.Contains("Italic")) style |= FontStyle.Italic;
                return new Font(parts[0], pt, style);
            }
        }
    }
}
