// Stand-in for eWorld.UI (eWorld's date/time picker controls), which is not served for Mono.
// Only TimePicker is used: the code sets SelectedTime and reads PostedTime ("h:mm tt", e.g. "9:30 AM").
// It renders as a plain time input box.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace eWorld.UI
{
    public class TimePicker : WebControl, IPostBackDataHandler
    {
        public TimePicker() : base(HtmlTextWriterTag.Input) { }

        /// <summary>The time shown; after a postback, the time the user entered (today's date).</summary>
        public DateTime SelectedTime
        {
            get { object o = ViewState["SelectedTime"]; return o == null ? DateTime.Today : (DateTime)o; }
            set { ViewState["SelectedTime"] = value; }
        }

        /// <summary>The entered time as text, in the form "9:30 AM".</summary>
        public string PostedTime
        {
            get { return SelectedTime.ToString("h:mm tt", CultureInfo.InvariantCulture); }
        }

        public int MinuteStep { get; set; } = 1;

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "time");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedTime.ToString("HH:mm", CultureInfo.InvariantCulture));
            if (MinuteStep > 1) writer.AddAttribute("step", (MinuteStep * 60).ToString(CultureInfo.InvariantCulture));
            base.AddAttributesToRender(writer);
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            DateTime time;
            string posted = postCollection[postDataKey];
            if (posted == null || !DateTime.TryParse(posted, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out time)) return false;
            DateTime value = DateTime.Today.Add(time.TimeOfDay);
            bool changed = value != SelectedTime;
            SelectedTime = value;
            return changed;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent() { }
    }
}
