namespace Product.Model
{
    /// <summary>
    /// 登录用户
    /// </summary>
    public class LoginUser
    {
        public int userid { get; set; }
        public string username { get; set; }
        public int userLevel { get; set; }
    }
}
