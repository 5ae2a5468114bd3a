using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Components
{
    /// <summary>A Persian date box: the Date text is yyyy/MM/dd; the year part can be locked on its own.</summary>
    public class vshDateTextbox : TextBox
    {
        /// <summary>The year part of the date.</summary>
        public class DatePart
        {
            public bool ReadOnly { get; set; }
        }

        public vshDateTextbox()
        {
            MaxLength = 10;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DatePart tbYear { get; } = new DatePart();

        public event EventHandler DateChanged;

        [Bindable(true)]
        public string Date
        {
            get { return Text; }
            set { Text = Normalize(value ?? ""); }
        }

        /// <summary>"1405/9/2" becomes "1405/09/02", "05/9/2" becomes "1405/09/02"; other text stays as it is.</summary>
        static string Normalize(string s)
        {
            string[] p = s.Trim().Split('/');
            int y, m, d;
            if (p.Length != 3 || !int.TryParse(p[0], out y) || !int.TryParse(p[1], out m) || !int.TryParse(p[2], out d))
                return s;
            if (y < 100)
                y += 1400;
            return y.ToString("0000") + "/" + m.ToString("00") + "/" + d.ToString("00");
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            DateChanged?.Invoke(this, e);
        }

        // The year and the slash after it.
        bool TouchesYear(bool backward)
        {
            return SelectionStart - (backward && SelectionLength == 0 ? 1 : 0) < 5;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (tbYear.ReadOnly && !ReadOnly && (e.KeyCode == Keys.Delete && TouchesYear(false) || e.KeyCode == Keys.Back && TouchesYear(true)))
                e.SuppressKeyPress = e.Handled = true;
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '/' || tbYear.ReadOnly && TouchesYear(false)))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            string s = Normalize(Text);
            if (s != Text)
                Text = s;
            base.OnValidating(e);
        }
    }

    /// <summary>A money box: shows thousands separators; Price is the plain number.</summary>
    public class MslPrice : TextBox
    {
        bool formatting;

        public bool IsBenefitPrice { get; set; }
        public bool IsBuyPrice { get; set; }
        public bool IsSellPrice { get; set; }
        public bool Show4User { get; set; } = true;
        public bool WithDecimal { get; set; }

        [Bindable(true)]
        public string Price
        {
            get { return Text.Replace(",", ""); }
            set
            {
                decimal d;
                Text = decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? Format(d, WithDecimal) : value;
            }
        }

        internal static string Format(decimal d, bool withDecimal)
        {
            return withDecimal ? d.ToString("#,0.##########", CultureInfo.InvariantCulture) : Math.Round(d).ToString("#,0", CultureInfo.InvariantCulture);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!formatting)
            {
                // Typed or set text keeps its separators: the whole part is grouped, the rest kept.
                string s = Text.Replace(",", "");
                int dot = s.IndexOf('.');
                string whole = dot < 0 ? s : s.Substring(0, dot);
                decimal d;
                if (decimal.TryParse(whole, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out d))
                {
                    string f = (whole.StartsWith("-") && d == 0 ? "-" : "") + Format(d, false) + (dot < 0 || !WithDecimal ? "" : s.Substring(dot));
                    if (f != Text)
                    {
                        formatting = true;
                        Text = f;
                        SelectionStart = f.Length;
                        formatting = false;
                    }
                }
            }
            base.OnTextChanged(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (!char.IsControl(c) && !(c >= '0' && c <= '9') && c != '-' && !(c == '.' && WithDecimal))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>A label for amounts: a number set as Text shows with thousands separators.</summary>
    public class vshNumericLabel : Label
    {
        public override string Text
        {
            get { return base.Text; }
            set
            {
                decimal d;
                base.Text = decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? MslPrice.Format(d, true) : value;
            }
        }
    }

    /// <summary>A label for a moment: a Gregorian date and time set as Text shows as Persian "H:mm yyyy/MM/dd".</summary>
    public class vshDateTimeLabel : Label
    {
        public override string Text
        {
            get { return base.Text; }
            set
            {
                DateTime t;
                if (!DateTime.TryParseExact(value, "H:mm yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out t) && !DateTime.TryParse(value, out t))
                    t = DateTime.MinValue;
                if (t.Year < 1800)
                {
                    base.Text = value;
                    return;
                }
                base.Text = t.ToString("H:mm", CultureInfo.InvariantCulture) + " " + Lib.Util.PersianDate(t);
            }
        }
    }

    /// <summary>The Show button of report forms, in the colours it is given.</summary>
    public class vshShowButton : Button, ISupportInitialize
    {
        Color backColorCustom;

        public vshShowButton()
        {
            FlatStyle = FlatStyle.Flat;
        }

        public Color BackColorCustom
        {
            get { return backColorCustom; }
            set { backColorCustom = value; BackColor = value; }
        }

        public Color BorderColorCustom
        {
            get { return FlatAppearance.BorderColor; }
            set { FlatAppearance.BorderColor = value; }
        }

        public Color ForeColorCustom
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        public string buttomText { get; set; }
        public bool NotChangeBakColorOnFocus { get; set; }
        public bool NotChangeBakColorOnLeave { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            if (!NotChangeBakColorOnFocus)
                BackColor = SystemColors.GradientInactiveCaption;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (!NotChangeBakColorOnLeave)
                BackColor = backColorCustom.IsEmpty ? SystemColors.Control : backColorCustom;
            base.OnLeave(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A combo box that can be read-only (then it takes no input).</summary>
    public class vshComboBox : ComboBox
    {
        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        // Mono empties the items of a list filled again without the text of the item that was
        // selected, so a box whose record holds no value (nothing selected) kept showing it.
        protected override void SetItemsCore(IList value)
        {
            base.SetItemsCore(value);
            if (SelectedIndex == -1 && DropDownStyle != ComboBoxStyle.DropDownList)
                Text = "";
        }
    }

    /// <summary>A vshComboBox kept by the form's component container.</summary>
    public class vshComboBoxPro : vshComboBox
    {
        public vshComboBoxPro(IContainer container)
        {
            container.Add(this);
        }

        public bool AutoDropDown { get; set; }
        public bool InFiltering { get; set; }
        public bool WithEmptyRow { get; set; }
    }
}
