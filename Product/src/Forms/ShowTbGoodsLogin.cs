namespace Product.Forms
{
    /// <summary>
    /// 淘宝授权登录，授权类型 1
    /// </summary>
    public class ShowTbGoodsLogin : ShowTbLogin
    {
        public ShowTbGoodsLogin(MainWin form) : base(form)
        {
            sessionKey_type = 1;
        }
    }
}
