/*
 * Report page code-behind holding only its form and Ext.Net resource manager; Page_Load does
 * nothing.
 */
using Ixtalix.Web;
using System;

namespace Ixtalix.Web.View.Report.Sales
{
public class rptOrgSaleTrend : ParentPage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Ext.Net.ResourceManager ResourceManager1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
}
