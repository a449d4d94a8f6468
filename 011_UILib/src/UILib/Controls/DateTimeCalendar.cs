/*
 * A user control for choosing a date, optionally a range of days, and a time of day: a month
 * calendar sits above an up-down time picker whose panel starts hidden. Calendar selections and
 * time changes are both passed on through ValueChanged. CloseUp is raised by the close button, by
 * a detected double click, or by any single-day selection while the time panel is hidden. Double
 * clicks are detected by keeping the time and date of the previous selection between DateSelected
 * events.
 */
using CommonLib;
using System;
using System.Windows.Forms;

namespace UILib.Controls
{
    public partial class DateTimeCalendar : UserControl
    {
        /// <summary>
        /// A public delegate field rather than an event, invoked with the originating control as
        /// sender.
        /// </summary>
        public EventHandler ValueChanged;
        public event EventHandler CloseUp;
        /// <summary>
        /// Time of day and date of the last calendar selection, kept only for DoubleClickingDate.
        /// </summary>
        private TimeSpan mDateSelectionClickTime;
        private DateTime mPreviouselySelectedDate;
        public DateTimeCalendar()
        {
            InitializeComponent();

            // Wheel movement becomes an arrow key press, so scrolling steps the focused part of
            // the up-down picker; a positive delta sends UP.
            dtTime.MouseWheel += dtTime_MouseWheel;

            mcalDay.SelectionRange.Start = DateTime.Now;
            mcalDay.SelectionRange.End = DateTime.Now;
            lblMessage.Visible = false;
        }

        private void dtTime_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0) SendKeys.Send("{UP}");
            else SendKeys.Send("{DOWN}");
        }

        public int MaxSelectableDays
        {
            get { return mcalDay.MaxSelectionCount; }
            set
            {
                // Zero or negative values are ignored. For 7, a seven-day range is allowed and the
                // message label shows the limit; for 1 the label is hidden.
                if (value > 0)
                {
                    mcalDay.MaxSelectionCount = value;
                    if (value > 1)
                    {
                        lblMessage.Text = string.Format(Localization.Lang.Maximum0DaysSelectable, value.ToString());
                        lblMessage.Visible = true;
                    }
                    else lblMessage.Visible = false;

                }
            }
        }


        public string TimeFormat
        {
            get
            {
                return dtTime.CustomFormat;
            }
            set
            {
                // The assigned value is not used; the format always comes from
                // DTHelper.GetTimeFormat().
                dtTime.CustomFormat = DTHelper.GetTimeFormat();
            }
        }

        public bool TimeVisible
        {
            get
            {
                return pnlTimePicker.Visible;
            }
            set
            {
                pnlTimePicker.Visible = value;
                // With the time visible, a single click no longer closes the control, so the close
                // button is shown with it.
                pnlClose.Visible = value;
            }
        }

        public DateTime TimeValue
        {
            get
            {
                return dtTime.Value;
            }
            set
            {
                dtTime.Value = value;
            }
        }

        public DateTime DateValue
        {
            get
            {
                return mcalDay.SelectionStart;
            }
            set
            {
                mcalDay.SelectionStart = value;
                // In single-day mode the end follows the start; in range mode the existing end is
                // kept.
                if (mcalDay.MaxSelectionCount == 1)
                {
                    mcalDay.SelectionEnd = value;
                }
            }
        }


        public DateTime DateValueEnd
        {
            get
            {
                return mcalDay.SelectionEnd;
            }
            set
            {
                // DateTime.MinValue, the default, leaves the end unchanged.
                if (value > DateTime.MinValue)
                {
                    mcalDay.SelectionEnd = value;
                }
            }
        }


        public DateTime Value
        {
            get
            {
                // Date parts come from the calendar start and hour and minute from the picker;
                // seconds are dropped, so a time of 14:37:52 gives 14:37:00.
                DateTime val = new DateTime(DateValue.Year, DateValue.Month, DateValue.Day, TimeValue.Hour, TimeValue.Minute, 0);
                return val;
            }
            set
            {
                this.DateValue = value.Date;
                this.TimeValue = value;
            }
        }

        public DateTime MinDate
        {
            get { return mcalDay.MinDate; }
            set { mcalDay.MinDate = value; }
        }

        public DateTime MaxDate
        {
            get { return mcalDay.MaxDate; }
            set { mcalDay.MaxDate = value; }
        }

        private void mcalDay_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (mcalDay.MaxSelectionCount == 1)
            {
                if (ValueChanged != null)
                    ValueChanged(sender, e);

                // BeginInvoke posts Close to run after this DateSelected handler returns.
                if (!pnlTimePicker.Visible || DoubleClickingDate())
                    BeginInvoke(new EventHandler(Close), sender, e);

            }
            else
            {
                // Computed before the Shift test so the click tracking is updated on every
                // selection, not only unshifted ones.
                var dblClick = DoubleClickingDate();
                if ((ModifierKeys == Keys.Shift) || dblClick)
                {
                    if (ValueChanged != null)
                        ValueChanged(sender, e);

                    if (!pnlTimePicker.Visible)
                    {
                        BeginInvoke(new EventHandler(Close), sender, e);
                    }
                }
            }
        }

        private bool DoubleClickingDate()
        {
            bool dblclick = false;
            var now = DateTime.Now.TimeOfDay;
            var msdif = (now - mDateSelectionClickTime).TotalMilliseconds;
            Console.WriteLine(msdif);
            // Two selections 400 ms apart on the same date count as a double click; 1000 ms apart
            // or on different dates do not. The first call compares against zero time and
            // DateTime.MinValue.
            if (msdif > 0 && msdif < 900 && mPreviouselySelectedDate == mcalDay.SelectionStart)
            {
                dblclick = true;
            }
            // Stored on every call, so each selection becomes the reference for the next.
            mDateSelectionClickTime = now;
            mPreviouselySelectedDate = mcalDay.SelectionStart;
            return dblclick;
        }

        private void dtTime_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        private void Close(object sender, EventArgs e)
        {
            if (CloseUp != null)
                CloseUp(sender, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (dtTime != null)
            {
                // The wheel handler is added in the constructor rather than by the designer, so it
                // is removed here.
                dtTime.MouseWheel -= dtTime_MouseWheel;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
