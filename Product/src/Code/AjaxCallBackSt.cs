namespace Product.Code
{
    /// <summary>
    /// 后台的回复：status 1 成功，0 失败，msg 为说明
    /// </summary>
    public class AjaxCallBackSt
    {
        public int status { get; set; }
        public string msg { get; set; }
    }
}
