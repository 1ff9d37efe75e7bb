using System;
using Product.Code;
using Product.Forms;

namespace Product
{
    /// <summary>
    /// 旺旺注册装修服务的页面
    /// </summary>
    public class ShowZxReg : Sale
    {
        public ShowZxReg(string nick, string userid)
        {
            // The nick is escaped for the query, but userid is appended as given.
            appUrl = Controller.baseHost + "/zxreg.aspx?nick=" + Uri.EscapeDataString(nick) + "&userid=" + userid;
            Text = "装修服务注册";
        }
    }
}
