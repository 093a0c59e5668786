// Stand-in for the DotNetBar control suite (DevComponents): DateTimeInput, a date picker.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors.DateTimeAdv
{
    public class DateTimeInput : DateTimePicker, ISupportInitialize
    {
        public DateTimeInput()
        {
            Format = DateTimePickerFormat.Short;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();

        public bool IsPopupCalendarOpen { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public CalendarSettings MonthCalendar { get; } = new CalendarSettings();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public class CalendarSettings
        {
            public ElementStyle BackgroundStyle { get; } = new ElementStyle();
            public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
            public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
            public Size CalendarDimensions { get; set; }
            public bool ClearButtonVisible { get; set; }
            public bool TodayButtonVisible { get; set; }
            public DateTime DisplayMonth { get; set; }
            public DayOfWeek FirstDayOfWeek { get; set; }
        }
    }
}
