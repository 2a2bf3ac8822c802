using System;
using System.Globalization;
using System.Threading;

namespace Ixtalix.Web
{
    public class Global : System.Web.HttpApplication
    {
        //站点的日期按yyyy-MM-dd书写（页面与"0001-01-01"比较），其余沿用zh-CN
        private static readonly CultureInfo SiteCulture = CreateSiteCulture();

        /// <summary>
        /// The clone is needed because GetCultureInfo returns a read-only culture, and setting the
        /// pattern on it would throw.
        /// </summary>
        private static CultureInfo CreateSiteCulture()
        {
            CultureInfo culture = (CultureInfo)CultureInfo.GetCultureInfo("zh-CN").Clone();
            culture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            return culture;
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // This is set on each request, because the thread that serves a request may have
            // served another one.
            Thread.CurrentThread.CurrentCulture = SiteCulture;
        }
    }
}
