using System;
using System.Windows;
using System.Windows.Controls;

namespace Example
{
    /// <summary>
    /// A Calendar that writes "Today" into today's cell whenever today's month is shown.
    /// </summary>
    public class TodayCalendar : CustomCalendar.Calendar
    {
        /// <summary>
        /// Lets the base draw the month, then adds the text to row 1 of today's cell.
        /// </summary>
        public override void ChangeMonth(int month, int year)
        {
            base.ChangeMonth(month, year);

            DateTime today = DateTime.Today;
            if (month == today.Month && year == today.Year)
            {
                TextBlock txtToday = new TextBlock();
                txtToday.Text = "Today";
                txtToday.SetValue(Grid.RowProperty, 1);
                GetDayGrid(today.Day).Children.Add(txtToday);
            }
        }
    }

    public static class Program
    {
        /// <summary>
        /// Shows today's month in a window; the calendar's buttons step through the months.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            TodayCalendar calendar = new TodayCalendar();
            calendar.ChangeMonth(DateTime.Today.Month, DateTime.Today.Year);

            Window window = new Window();
            window.Title = "CustomCalendar example";
            window.Content = calendar;
            new Application().Run(window);
        }
    }
}
