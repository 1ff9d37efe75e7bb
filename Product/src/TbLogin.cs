using Product.Forms;

namespace Product
{
    /// <summary>
    /// Main 的淘宝授权登录
    /// </summary>
    public class TbLogin : ShowTbLogin
    {
        private Main mainForm;

        public TbLogin(Main form)
        {
            mainForm = form;
        }

        protected override void loginCallBack(string access_token, string refresh_token)
        {
            // Hands both tokens, unchanged, to the Main form passed to the constructor.
            mainForm.loginCallBack(access_token, refresh_token);
        }
    }
}
