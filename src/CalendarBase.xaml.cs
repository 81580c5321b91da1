/*
 * Provides the month label, arrow buttons and grid that Calendar fills and wires.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CustomCalendar
{
    public partial class CalendarBase : UserControl
    {
        public CalendarBase()
        {
            InitializeComponent();
    
        }
    }
}
