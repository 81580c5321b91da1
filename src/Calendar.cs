using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace CustomCalendar
{
    /// <summary>
    /// A month view built on CalendarBase that draws one row per week and one column per weekday,
    /// Sunday first.
    /// </summary>
    public class Calendar : UserControl
    {
        private int monthID;
        private int yearID;
        protected CalendarBase InnerControl;

        public int MonthID
        {
            get { return monthID; }
        }
        public int YearID
        {
            get { return yearID; }
        }
        /// <summary>
        /// The month and year stay 0 here until ChangeMonth is called, and until then the arrow
        /// buttons have no month to step from and do nothing.
        /// </summary>
        public Calendar()
        {
            InnerControl = new CalendarBase();
            this.Content = InnerControl;
            InnerControl.cmdLeft.Click += new RoutedEventHandler(cmdLeft_Click);
            InnerControl.cmdRight.Click += new RoutedEventHandler(cmdRight_Click);
        }

        /// <summary>
        /// The month must be 1 to 12 and the year a valid DateTime year, or ChangeDisplay throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Calendar(int month, int year)
            : this()
        {
            monthID = month;
            yearID = year;

            DisplayMonthName();
            ChangeDisplay();
        }

        /// <summary>
        /// The heading is set before the grid is rebuilt, and derived classes that override this
        /// can add per-day content after the base call.
        /// </summary>
        public virtual void ChangeMonth(int month, int year)
        {
            monthID = month;
            yearID = year;

            DisplayMonthName();
            ChangeDisplay();
        }

        /// <summary>
        /// Looks up the cell named in ChangeDisplay, "grdDate" plus the day number, so Day 5 gives
        /// "grdDate5". If no element has that name, or it is not a Grid, the cast gives null.
        /// </summary>
        public Grid GetDayGrid(int Day)
        {
            return this.InnerControl.FindName("grdDate" + Day.ToString()) as Grid;
        }


        protected void DisplayMonthName()
        {
            // A month outside 1 to 12 matches no case and leaves the previous heading text in
            // place.
            switch (monthID)
            {
                case 1: InnerControl.txtMonth.Text = "January " + yearID.ToString();
                    break;
                case 2: InnerControl.txtMonth.Text = "February " + yearID.ToString();
                    break;
                case 3: InnerControl.txtMonth.Text = "March " + yearID.ToString();
                    break;
                case 4: InnerControl.txtMonth.Text = "April " + yearID.ToString();
                    break;
                case 5: InnerControl.txtMonth.Text = "May " + yearID.ToString();
                    break;
                case 6: InnerControl.txtMonth.Text = "June " + yearID.ToString();
                    break;
                case 7: InnerControl.txtMonth.Text = "July " + yearID.ToString();
                    break;
                case 8: InnerControl.txtMonth.Text = "August " + yearID.ToString();
                    break;
                case 9: InnerControl.txtMonth.Text = "September " + yearID.ToString();
                    break;
                case 10: InnerControl.txtMonth.Text = "October " + yearID.ToString();
                    break;
                case 11: InnerControl.txtMonth.Text = "November " + yearID.ToString();
                    break;
                case 12: InnerControl.txtMonth.Text = "December " + yearID.ToString();
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the grid so that it has exactly as many week rows as the month spans, then adds
        /// one cell per day.
        /// </summary>
        protected void ChangeDisplay()
        {
            // Get the first day of the month requested.
            DateTime StartOfMonth = new DateTime(yearID, monthID, 1);
            // Get the last day of the month.
            DateTime EndOfMonth = StartOfMonth.AddMonths(1).AddDays(-1);

            // For layer positioning.
            DayOfWeek StartDayOfWeek = StartOfMonth.DayOfWeek;
            DayOfWeek EndDayOfWeek = EndOfMonth.DayOfWeek;
            int numberOfDays = EndOfMonth.Day;
            int numberOfWeeks;

            // How many weeks do we need to display?
            if (StartDayOfWeek == DayOfWeek.Sunday)
                numberOfWeeks = (int)Math.Ceiling((double)EndOfMonth.Day / 7);
            else
            {
                // This subtracts the days that fit in the first, partial row. For a 31-day month
                // starting on Wednesday (3): 31 - (7 - 3) = 27, and 27 / 7 rounds up to 4, plus
                // the first row gives 5 rows. A 28-day month starting on Sunday takes the other
                // branch and gives ceil(28 / 7) = 4 rows.
                double daysAfterFirstWeek = (double)EndOfMonth.Day - (7 - (int)StartDayOfWeek);

                double calculatedWeeks = daysAfterFirstWeek / 7;
                // add 1 here to add the first week.
                calculatedWeeks = Math.Ceiling(calculatedWeeks);
                numberOfWeeks = (int)calculatedWeeks + 1;
            }

            // Put in the week layer.
            InnerControl.grdMain.RowDefinitions.Clear();
            // Each row gets the default star height, so the weeks share the height equally.
            for (int count = 0; count < numberOfWeeks; count++)
            {
                RowDefinition row = new RowDefinition();
                InnerControl.grdMain.RowDefinitions.Add(row);

                Border border = new Border();
                border.BorderBrush = new SolidColorBrush(Colors.Black);
                border.BorderThickness = new Thickness(1, 1, 1, 1);
                border.SetValue(Grid.RowProperty, count);
                border.SetValue(Grid.ColumnSpanProperty, 7);
                InnerControl.grdMain.Children.Add(border);
            }

            // Put in the day layer.
            InnerControl.grdMain.ColumnDefinitions.Clear();
            for (int count = 0; count < 7; count++)
            {
                ColumnDefinition column = new ColumnDefinition();
                InnerControl.grdMain.ColumnDefinitions.Add(column);

                Border border = new Border();
                border.BorderBrush = new SolidColorBrush(Colors.Black);
                border.BorderThickness = new Thickness(1, 1, 1, 1);
                border.SetValue(Grid.ColumnProperty, count);
                border.SetValue(Grid.RowSpanProperty, numberOfWeeks);

                InnerControl.grdMain.Children.Add(border);
            }

            // The old month's day cells leave the namescope as the children are cleared.
            foreach (UIElement child in InnerControl.grdMain.Children)
            {
                Grid oldDate = child as Grid;
                if (oldDate != null)
                    InnerControl.UnregisterName(oldDate.Name);
            }
            // Create horizontal lines between each row.
            InnerControl.grdMain.Children.Clear();
            for (int count = 0; count < numberOfWeeks; count++)
            {
                Border border = new Border();
                border.BorderBrush = new SolidColorBrush(Colors.Black);
                border.BorderThickness = new Thickness(0.5, 0.5, 0.5, 0.5);
                border.SetValue(Grid.RowProperty, count);
                border.SetValue(Grid.ColumnSpanProperty, 7);
                InnerControl.grdMain.Children.Add(border);
            }

            // Draw Vertical Boarders between columns.
            for (int count = 0; count < 7; count++)
            {
                Border border = new Border();
                border.BorderBrush = new SolidColorBrush(Colors.Black);
                border.BorderThickness = new Thickness(0.5, 0.5, 0.5, 0.5);
                border.SetValue(Grid.ColumnProperty, count);
                border.SetValue(Grid.RowSpanProperty, numberOfWeeks);
                InnerControl.grdMain.Children.Add(border);
            }

            // The day of the month on which the current week ends, a Saturday.
            int lastDayOfCurrentWeek = 7 - (int)StartDayOfWeek;
            // Display the day in the appropriate place.
            for (int day = 1; day <= numberOfDays; day++)
            {
                DateTime date = new DateTime(yearID, monthID, day);
                int weekPlacement;


                // Figure out where the days are supposed to be on the calendar.
                if (lastDayOfCurrentWeek <= 7)
                    weekPlacement = 0;
                else if (lastDayOfCurrentWeek > 7 && lastDayOfCurrentWeek <= 14)
                    weekPlacement = 1;
                else if (lastDayOfCurrentWeek > 14 && lastDayOfCurrentWeek <= 21)
                    weekPlacement = 2;
                else if (lastDayOfCurrentWeek > 21 && lastDayOfCurrentWeek <= 28)
                    weekPlacement = 3;
                else if (lastDayOfCurrentWeek > 28 && lastDayOfCurrentWeek <= 35)
                    weekPlacement = 4;
                else
                    weekPlacement = 5;
                // Next week.
                if (day == lastDayOfCurrentWeek)   // Move to the next week and the first column.
                    lastDayOfCurrentWeek += 7;

                // Add the grid for the layer.
                Grid grdDate = new Grid();
                grdDate.Name = "grdDate" + day.ToString();
                // A name set in code enters no namescope by itself, so GetDayGrid could not find it.
                InnerControl.RegisterName(grdDate.Name, grdDate);
                grdDate.SetValue(Grid.RowProperty, weekPlacement);
                // DayOfWeek counts Sunday as 0, so it serves directly as the column index.
                grdDate.SetValue(Grid.ColumnProperty, (int)date.DayOfWeek);

                // Define the rows.
                RowDefinition rdef = new RowDefinition();
                RowDefinition rdefDown = new RowDefinition();
                // Row 0 sizes to the day number, and row 1 takes the rest of the cell for content
                // added through GetDayGrid.
                rdef.Height = new GridLength(1, GridUnitType.Auto);
                rdefDown.Height = new GridLength(1, GridUnitType.Star);

                grdDate.RowDefinitions.Add(rdef);
                grdDate.RowDefinitions.Add(rdefDown);

                // Put in the day text.
                TextBlock txtDate = new TextBlock();
                txtDate.Text = day.ToString();
                // The "txtDate" names follow the same day-number pattern as the cell names.
                txtDate.Name = "txtDate" + day.ToString();
                txtDate.Margin = new Thickness(2,2,0,0);
                txtDate.SetValue(Grid.RowProperty, 0);

                grdDate.Children.Add(txtDate);



                InnerControl.grdMain.Children.Add(grdDate);
            }
        }

        void cmdLeft_Click(object sender, RoutedEventArgs e)
        {
            // No month is shown before ChangeMonth, and month 0 makes no DateTime.
            if (monthID == 0)
                return;
            // Starting from day 1 means AddMonths never has to clamp the day, and a step back from
            // January lands on December of the previous year.
            DateTime newDate = new DateTime(yearID, monthID, 1);
            newDate = newDate.AddMonths(-1);
            ChangeMonth(newDate.Month, newDate.Year);
        }

        void cmdRight_Click(object sender, RoutedEventArgs e)
        {
            // No month is shown before ChangeMonth, and month 0 makes no DateTime.
            if (monthID == 0)
                return;
            // A step forward from December gives January of the next year.
            DateTime newDate = new DateTime(yearID, monthID, 1);
            newDate = newDate.AddMonths(1);
            ChangeMonth(newDate.Month, newDate.Year);
        }
    }
}
