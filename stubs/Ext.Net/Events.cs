// Stand-in for Ext.NET 1.x: client listeners, DirectEvents and their arguments.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Web.UI;

namespace Ext.Net {
    public enum ParameterMode { Value, Raw }

    public class Parameter {
        public Parameter() { }
        public Parameter(string name, string value) { Name = name; Value = value; }
        public Parameter(string name, string value, ParameterMode mode) { Name = name; Value = value; Mode = mode; }
        public string Name { get; set; }
        public string Value { get; set; }
        public ParameterMode Mode { get; set; }
    }

    public class ParameterCollection : Collection<Parameter> {
        public Parameter this[string name] {
            get {
                foreach (Parameter p in this) if (p.Name == name) return p;
                return null;
            }
        }
    }

    public class EventMask {
        public bool ShowMask { get; set; }
        public string Msg { get; set; }
    }

    public class ComponentListener {
        public string Handler { get; set; }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class ComponentDirectEvent {
        readonly ParameterCollection extraParams = new ParameterCollection();
        readonly EventMask eventMask = new EventMask();
        // The name of the page method raised for this event.
        public string OnEvent { get; set; }
        public string Before { get; set; }
        // Script run with `result.errorMessage` when the handler sets Success to false.
        public string Failure { get; set; }
        // Script run after the answer of a DirectEvent has been applied.
        public string Success { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ParameterCollection ExtraParams { get { return extraParams; } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public EventMask EventMask { get { return eventMask; } }
    }

    // Named events of a component; the same names serve listeners and DirectEvents.
    [ParseChildren(true), PersistChildren(false), TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class EventSet<T> where T : class, new() {
        /// <summary>
        /// This stub gives every component the same event names, matched without regard to case,
        /// and reading an event creates its entry. Ext.NET instead gives each component its own
        /// listener and DirectEvent classes that hold only the events that component raises.
        /// </summary>
        readonly Dictionary<string, T> events = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);
        protected T Ev(string name) {
            T e;
            if (!events.TryGetValue(name, out e)) events[name] = e = new T();
            return e;
        }
        public T Find(string name) {
            T e;
            return events.TryGetValue(name, out e) ? e : null;
        }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T Click { get { return Ev("Click"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T DblClick { get { return Ev("DblClick"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T Select { get { return Ev("Select"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T Change { get { return Ev("Change"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T Check { get { return Ev("Check"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T Update { get { return Ev("Update"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T Event { get { return Ev("Event"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T Show { get { return Ev("Show"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T Hide { get { return Ev("Hide"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T Command { get { return Ev("Command"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T RowDblClick { get { return Ev("RowDblClick"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T AfterEdit { get { return Ev("AfterEdit"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T FileSelected { get { return Ev("FileSelected"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T DayClick { get { return Ev("DayClick"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T RangeSelect { get { return Ev("RangeSelect"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T EventClick { get { return Ev("EventClick"); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public T EventMove { get { return Ev("EventMove"); } }
    }

    public class Listeners : EventSet<ComponentListener> { }
    public class DirectEvents : EventSet<ComponentDirectEvent> { }

    public class DirectEventArgs : EventArgs {
        readonly ParameterCollection extraParams;
        public DirectEventArgs(ParameterCollection extraParams) { this.extraParams = extraParams; Success = true; }
        public ExtraParamsCollection ExtraParams { get { return new ExtraParamsCollection(extraParams); } }
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class ExtraParamsCollection {
        readonly ParameterCollection parameters;
        internal ExtraParamsCollection(ParameterCollection parameters) { this.parameters = parameters; }
        public string this[string name] { get { Parameter p = parameters[name]; return p == null ? null : p.Value; } }
        public Parameter this[int index] { get { return parameters[index]; } }
        public int Count { get { return parameters.Count; } }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class DirectMethodAttribute : Attribute {
        public string Namespace { get; set; }
    }
}
