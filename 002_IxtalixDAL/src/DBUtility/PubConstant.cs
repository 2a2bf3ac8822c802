using System;
using System.Configuration;

namespace Ixtalix.DBUtility {
    public class PubConstant {
        public static string ConnectionString {
            get {
                // This is read from appSettings, not connectionStrings. A missing key gives null,
                // and opening the connection then fails.
                return ConfigurationManager.AppSettings["ConnectionString"];
            }
        }
    }
}
