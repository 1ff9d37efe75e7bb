using System.Windows.Forms;
using Product.Model;

namespace Product.Code
{
    /// <summary>
    /// 登录后的用户与会话，由 Controller.login 填写
    /// </summary>
    public static class baseForm
    {
        public static LoginUser loginUser = new LoginUser();
        public static int loginUserid;
        public static string loginUserName = "";
        public static string loginNick = "";
        public static string loginPddNick = "";
        /// <summary>
        /// 1 为已有淘宝店铺授权
        /// </summary>
        public static int isSessionKey;
        public static string sessionToken = "";
        public static string version = Application.ProductVersion;
    }
}
