// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>Text box editor.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        public UltraTextEditor() { AutoSize = false; }
        /// <summary>
        /// DisplayStyle is only stored in this stub and does not change how the editor is drawn,
        /// unlike Infragistics, which draws the editor in the chosen style.
        /// </summary>
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Check box editor; UseFlatMode True draws it flat.</summary>
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        DefaultableBoolean useFlatMode;
        public DefaultableBoolean UseFlatMode
        {
            get { return useFlatMode; }
            set { useFlatMode = value; FlatStyle = value == DefaultableBoolean.True ? FlatStyle.Flat : FlatStyle.Standard; }
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// Numeric text box. MaskInput ("nnn", "nn.nn", "-nnn") limits the digits that can be typed;
    /// MinValue/MaxValue bound the value when the editor is left. Value is an int (a decimal when the
    /// mask has decimals) and never null: empty text reads as 0 clamped into the range.
    /// </summary>
    public class UltraNumericEditor : TextBox, ISupportInitialize
    {
        string maskInput;
        object lastValue;

        /// <summary>Raised when the numeric value changes.</summary>
        public event EventHandler ValueChanged;

        public UltraNumericEditor() { AutoSize = false; }

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        /// <summary>
        /// UseFlatMode is only stored here and never draws the editor flat, unlike Infragistics and
        /// unlike UltraCheckEditor above.
        /// </summary>
        public DefaultableBoolean UseFlatMode { get; set; }
        /// <summary>
        /// PromptChar is only stored; the text box shows no prompt characters, unlike Infragistics,
        /// which fills the unfilled positions of the mask with it.
        /// </summary>
        public char PromptChar { get; set; } = '_';
        public object MinValue { get; set; }
        public object MaxValue { get; set; }

        public string MaskInput
        {
            get { return maskInput; }
            set
            {
                maskInput = value;
                int digits = 0;
                foreach (char ch in value ?? "") if (ch == 'n' || ch == '#' || ch == '9') digits++;
                // The mask only caps the length in this stub: "nn.nn" counts 4 digits plus 1 for
                // the separator, giving MaxLength 5, but those digits may fall on either side of
                // the separator, whereas Infragistics holds each digit to its place in the mask.
                MaxLength = digits == 0 ? 32767 : digits + (AllowsDecimals ? 1 : 0) + (AllowsSign ? 1 : 0);
            }
        }

        bool AllowsDecimals { get { return maskInput != null && maskInput.IndexOf('.') >= 0; } }
        bool AllowsSign { get { return maskInput != null ? maskInput.IndexOf('-') >= 0 : Bound(MinValue, 0) < 0; } }

        static decimal Bound(object v, decimal fallback)
        {
            if (v == null || v is DBNull) return fallback;
            try { return Convert.ToDecimal(v, CultureInfo.InvariantCulture); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { return fallback; }
        }

        decimal Clamp(decimal d) { return Math.Max(Bound(MinValue, decimal.MinValue), Math.Min(Bound(MaxValue, decimal.MaxValue), d)); }

        object Box(decimal d)
        {
            if (!AllowsDecimals && d == decimal.Truncate(d) && d >= int.MinValue && d <= int.MaxValue) return (int)d;
            return d;
        }

        public object Value
        {
            get
            {
                decimal d;
                string t = Text.Trim();
                if (t.Length == 0 || !decimal.TryParse(t, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) d = Clamp(0);
                return Box(d);
            }
            set
            {
                Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)) return;
            string dec = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool ok = (AllowsDecimals && e.KeyChar.ToString() == dec && Text.IndexOf(dec, StringComparison.Ordinal) < 0)
                || (AllowsSign && e.KeyChar == '-' && SelectionStart == 0 && Text.IndexOf('-') < 0);
            if (!ok) e.Handled = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            object v = Value;
            if (!Equals(v, lastValue))
            {
                lastValue = v;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            decimal d;
            string t = Text.Trim();
            if (t.Length > 0 && decimal.TryParse(t, NumberStyles.Number, CultureInfo.CurrentCulture, out d) && Clamp(d) != d)
                Value = Box(Clamp(d));
            else if (t.Length > 0 && !decimal.TryParse(t, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
                Text = "";
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// Combo box over a list of ValueListItems. Value is the DataValue of the selected item; setting it
    /// selects the item with that DataValue. ValueChanged is raised whenever Value changes.
    /// </summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        readonly ValueListItemsCollection items = new ValueListItemsCollection();
        DropDownStyle dropDownStyle;
        object lastValue;
        bool rebuilding;

        public event EventHandler ValueChanged;

        public UltraComboEditor()
        {
            items.Changed += (s, e) => RebuildList();
        }

        public new ValueListItemsCollection Items { get { return items; } }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        public new DropDownStyle DropDownStyle
        {
            get { return dropDownStyle; }
            set
            {
                dropDownStyle = value;
                base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        bool IsList { get { return base.DropDownStyle == ComboBoxStyle.DropDownList; } }

        public object Value
        {
            get
            {
                int i = SelectedIndex;
                if (i >= 0 && i < items.Count) return items[i].DataValue;
                if (IsList || string.IsNullOrEmpty(Text)) return null;
                foreach (ValueListItem it in items) if (it.DisplayText == Text) return it.DataValue;
                return Text;
            }
            set
            {
                ValueListItem item = value == null || value is DBNull ? null : items.FindByDataValue(value);
                if (item != null) SelectedIndex = items.IndexOf(item);
                else
                {
                    SelectedIndex = -1;
                    if (!IsList) Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
                }
                CheckValueChanged();
            }
        }

        void RebuildList()
        {
            object sel = SelectedIndex >= 0 && SelectedIndex < base.Items.Count ? base.Items[SelectedIndex] : null;
            rebuilding = true;
            try
            {
                BeginUpdate();
                base.Items.Clear();
                foreach (ValueListItem it in items) base.Items.Add(it);
                EndUpdate();
                if (sel != null) SelectedIndex = base.Items.IndexOf(sel);
            }
            finally { rebuilding = false; }
            CheckValueChanged();
        }

        void CheckValueChanged()
        {
            if (rebuilding) return;
            object v = Value;
            if (Equals(v, lastValue)) return;
            lastValue = v;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            CheckValueChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!IsList) CheckValueChanged();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
