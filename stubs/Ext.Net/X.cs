// Stand-in for Ext.NET 1.x: X / ExtNet, message boxes, notifications and JSON.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;

namespace Ext.Net {
    public class X {
        public static MessageBox Msg { get { return new MessageBox(); } }
        public static bool IsAjaxRequest { get { return ResourceManager.IsAjax; } }
        public static void AddScript(string script) { ResourceManager.Command("script", "script", script); }
        public static void AddScript(string format, params object[] args) { AddScript(string.Format(format, args)); }
        public static void Redirect(string url) {
            if (IsAjaxRequest) ResourceManager.Command("redirect", "url", VirtualPathUtility.ToAbsolute(url.StartsWith("~") || url.StartsWith("/") ? url : "~/" + url));
            else HttpContext.Current.Response.Redirect(url);
        }
        public static JsHelper Js { get { return new JsHelper(); } }
    }

    public class ExtNet : X { }

    public class JsHelper {
        public void AddScript(string script) { X.AddScript(script); }
    }

    public class MessageBoxButtonConfig {
        public string Handler { get; set; }
        public string Text { get; set; }
    }

    public class MessageBoxButtonsConfig {
        public MessageBoxButtonConfig Yes { get; set; }
        public MessageBoxButtonConfig No { get; set; }
        public MessageBoxButtonConfig Ok { get; set; }
        public MessageBoxButtonConfig Cancel { get; set; }
    }

    public class MessageBoxConfig {
        public string Title { get; set; }
        public string Message { get; set; }
        public MessageBox.Button Buttons { get; set; }
        public MessageBox.Icon Icon { get; set; }
        public string AnimEl { get; set; }
    }

    public class MessageBox {
        public enum Button { OK, OKCANCEL, YESNO, YESNOCANCEL }
        public enum Icon { NONE, ERROR, INFO, QUESTION, WARNING }

        string type, title, message;
        List<Dictionary<string, object>> buttons;

        public MessageBox Alert(string title, string message) { type = "msg"; this.title = title; this.message = message; return this; }
        public MessageBox Notify(string title, string html) { type = "notify"; this.title = title; message = html; return this; }
        public MessageBox Confirm(string title, string message, MessageBoxButtonsConfig config) {
            type = "msg";
            this.title = title;
            this.message = message;
            buttons = new List<Dictionary<string, object>>();
            foreach (KeyValuePair<string, MessageBoxButtonConfig> b in new Dictionary<string, MessageBoxButtonConfig> { { "是", config.Yes }, { "否", config.No }, { "确定", config.Ok }, { "取消", config.Cancel } }) {
                if (b.Value == null) continue;
                buttons.Add(new Dictionary<string, object> { { "text", b.Value.Text ?? b.Key }, { "handler", b.Value.Handler } });
            }
            return this;
        }
        public MessageBox Confirm(string title, string message) { return Alert(title, message); }
        public void Show() {
            ResourceManager.Command(type, "title", title, "msg", message, "buttons", buttons);
        }
        public void Show(MessageBoxConfig config) {
            Alert(config.Title, config.Message).Show();
        }
    }

    public class NotificationConfig {
        public string Title { get; set; }
        public string Html { get; set; }
    }

    public class Notification {
        public static void Show(NotificationConfig config) { X.Msg.Notify(config.Title, config.Html).Show(); }
    }

    public class JSON {
        static JavaScriptSerializer Serializer { get { return new JavaScriptSerializer { MaxJsonLength = int.MaxValue }; } }
        public static string Serialize(object obj) { return Serializer.Serialize(obj); }
        public static object Deserialize(string json) { return Serializer.DeserializeObject(json); }
        public static T Deserialize<T>(string json) { return Serializer.Deserialize<T>(json); }
    }
}

namespace Ext.Net.Utilities {
    public static class JsonText {
        public static string Quote(string s) { return Ext.Net.JSON.Serialize(s ?? ""); }
        public static string Serialize(object o) { return Ext.Net.JSON.Serialize(o); }
    }
}
