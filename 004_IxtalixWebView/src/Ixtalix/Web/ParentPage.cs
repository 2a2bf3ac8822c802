using System;
using System.Web;
using Ixtalix.Model;
using Ixtalix.BLL;

namespace Ixtalix.Web
{
    public class ParentPage : System.Web.UI.Page
    {
        protected override void OnPreInit(System.EventArgs e)
        {
            base.OnPreInit(e);
        }
    }
}
