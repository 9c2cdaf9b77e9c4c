// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    /// <summary>A button of the drop-down calendar (kept only).</summary>
    public class DateButton { }
}

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Date picker. Value starts as today's date, accepts a DateTime or a date string (null or ""
    /// clears it to null) and reads back as a boxed DateTime. Format is a custom date format string.
    /// </summary>
    public class UltraCalendarCombo : DateTimePicker, ISupportInitialize
    {
        readonly DateButtonsCollection dateButtons = new DateButtonsCollection();
        bool isNull, readOnly;
        string format;

        public UltraCalendarCombo()
        {
            base.Value = DateTime.Today;
        }

        public DateButtonsCollection DateButtons { get { return dateButtons; } }
        public int NonAutoSizeHeight { get; set; }

        public new string Format
        {
            get { return format; }
            set
            {
                format = value;
                base.Format = DateTimePickerFormat.Custom;
                CustomFormat = value;
            }
        }

        /// <summary>True keeps the user from changing the date.</summary>
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Enabled = !value; } }

        public new object Value
        {
            get { return isNull ? null : (object)base.Value; }
            set
            {
                if (value == null || value is DBNull || (value is string && ((string)value).Trim().Length == 0)) { isNull = true; return; }
                DateTime d = value is string ? DateTime.Parse((string)value, CultureInfo.CurrentCulture) : Convert.ToDateTime(value, CultureInfo.CurrentCulture);
                if (d < MinDate) d = MinDate;
                if (d > MaxDate) d = MaxDate;
                isNull = false;
                base.Value = d;
            }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            isNull = false;
            base.OnValueChanged(eventargs);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class DateButtonsCollection : List<CalendarCombo.DateButton> { }
}
