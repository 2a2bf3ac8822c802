using System;
using System.Xml.Xsl;
using System.Web.UI;
using System.Web.UI.WebControls;
 

namespace Ixtalix.Web.View.Train
{
    public partial class TrainDetailInfo : System.Web.UI.Page
    {
     
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
