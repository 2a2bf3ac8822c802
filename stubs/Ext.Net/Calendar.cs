// Stand-in for Ext.NET 1.x: CalendarPanel as a plain month view (ext.js Ext.net.calendar).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;

namespace Ext.Net {
    public class Event {
        public int EventId { get; set; }
        public int CalendarId { get; set; }
        public string Title { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsAllDay { get; set; }
        public string Notes { get; set; }
    }

    public class EventCollection : List<Event> { }

    public class EventStore {
        readonly EventCollection events = new EventCollection();
        public string ID { get; set; }
        public EventCollection Events { get { return events; } }
        internal bool Bound { get; private set; }
        public void DataBind() { Bound = true; }
        internal string ToJson() {
            return JSON.Serialize(events.Select(e => (object)new Dictionary<string, object> {
                { "EventId", e.EventId }, { "CalendarId", e.CalendarId }, { "Title", e.Title ?? "" },
                { "StartDate", e.StartDate.ToString("yyyy-MM-ddTHH:mm:ss") }, { "EndDate", e.EndDate.ToString("yyyy-MM-ddTHH:mm:ss") },
                { "IsAllDay", e.IsAllDay }, { "Notes", e.Notes ?? "" } }).ToList());
        }
    }

    // DirectEvents: DayClick (date), RangeSelect (dates), EventClick (record), EventMove (record, newDate).
    public class CalendarPanel : Panel {
        readonly EventStore eventStore = new EventStore();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public EventStore EventStore { get { return eventStore; } }
        /// <summary>
        /// ActiveIndex is not read in this stub, and the panel is always one month view; in Ext.NET
        /// it picks which calendar view (day, week or month) opens first.
        /// </summary>
        public string ActiveIndex { get; set; }

        internal override void ClientState(IDictionary<string, object> state) {
            base.ClientState(state);
            if (eventStore.Bound) state["events"] = eventStore.ToJson();
        }

        protected override void RenderBody(HtmlTextWriter w) {
            w.Write("<div class=\"x-calendar\" id=\"" + ClientID + "_cal\"></div><script>Ext.net.calendar({id:" + Js(ClientID) + ",events:" + eventStore.ToJson()
                + ",dayclick:function(date){" + EventScript("DayClick") + "}"
                + ",rangeselect:function(dates){" + EventScript("RangeSelect") + "}"
                + ",eventclick:function(record){" + EventScript("EventClick") + "}"
                + ",eventmove:function(record,newDate){" + EventScript("EventMove") + "}});</script>");
            base.RenderBody(w);
        }
    }
}
