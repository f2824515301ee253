// Stand-in for eWorld.UI's CalendarPopup (not served by NuGet): a date box whose text posts
// back with the form and is parsed into SelectedDate (today when it is empty or no date).
using System;
using System.Web.UI.WebControls;

namespace eWorld.UI
{
    public class CalendarPopup : TextBox
    {
        public DateTime SelectedDate
        {
            get
            {
                DateTime date;
                return DateTime.TryParse(Text, out date) ? date.Date : DateTime.Today;
            }
        }
    }
}
