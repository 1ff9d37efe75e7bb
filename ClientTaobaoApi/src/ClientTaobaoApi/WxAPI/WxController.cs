/*
 * Sends goods from local storage to a remote shop endpoint and records each attempt in a job log
 * (PuHuoLog), with one item log (PuHuoSubLog) per good. run creates one "signle" job per guid,
 * runGoods creates one "batch" job for every good of a category, and runReDoGoods resets an
 * existing job and sends its goods again. For each good, the run methods build base64 images
 * through getItemPic, GetImgByUrl and convertByte, fetch SKU text through GetProSku, post
 * everything with uploadItem, and call UpUserPuhuoNum when the reply is exactly "success".
 * Statuses start at "0" and become "1" on success, "-1" on failure, or "-2" for a runGoods or
 * runReDoGoods job in which some item failed. Upload work happens only when types is "wx", which
 * is also what an empty types defaults to.
 */
using ClientTaobaoApi.API;
using ClientTaobaoApi.Inc;
using ClientTaobaoApi.Model;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Web;

namespace ClientTaobaoApi.WxAPI
{
    public class WxController
    {
        private string ServerMapTempPic = "";
        private string ImageServer = "";
        private int IsUploadImg = 1;
        private string token = "";
        public static string wxUrl = "shop.example";
        public WxController()
        {
        }
        public WxController(string serverMapTempPic, string imageServer, string token)
        {
            this.ServerMapTempPic = serverMapTempPic;
            this.ImageServer = imageServer;
            this.token = token;
        }
        public bool checkIsBatchPuhuo(int userid)
        {
            return SqlDataProvider.checkBatchPuhuoIsExsit(userid);
        }
        public bool checkIsSignlePuhuo(int userid)
        {
            bool result = true;
            int val = SqlDataProvider.getSignlePuhuoNum(userid);
            // Returns false while the stored count is below 10 and true from 10 up; for example, 9
            // gives false and 10 gives true.
            if (val < 10)
            {
                result = false;
            }
            return result;
        }

        public void resetPuhuoLog(int userid)
        {
            SqlDataProvider.resetUserPuhuoLog(userid);
        }
        /// <summary>
        /// Sends the goods of an existing job again: "reDoAddGoods" takes every good of the job,
        /// and "reDoAddSubGoods" takes the rows from getGoodsGuidByPuHuoSubId. The job is reset to
        /// "0" first, and its status is rewritten after each good. int.Parse(puhuoId) runs outside
        /// any try, so a non-numeric id throws to the caller before any log changes.
        /// </summary>
        public void runReDoGoods(string types, string username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            types = ((types == "") ? "wx" : types);
            string appSessionKey_All = SqlDataProvider.getAppSessionKey(userid, types);
            string users = WxController.GetUsers(JsonHelper.ToJson(userid));
            // GetUsers returns '_'-joined user text; part 2 is sent as truename and part 1 as
            // usernick. The indexing runs inside each good's try, so a reply with fewer than three
            // parts marks each good failed instead of ending the method.
            string[] strUsers = users.Split('_');
            int val = int.Parse(puhuoId);

            // For "reDoAddSubGoods" puhuoId is an item's id: the job is that item's.
            PuHuoLog puHuo = new PuHuoLog(action == "reDoAddSubGoods" ? new PuHuoSubLog(val).puhuoId.Value : val);
            // The job shows "0" while the retry runs, and bak2 records which types value the retry
            // used.
            puHuo.addTime = DateTime.Now;
            puHuo.st = "0";
            puHuo.endTime = DateTime.Now;
            puHuo.bak2 = types;
            puHuo.Update();
            try
            {
                ArrayList gdt = null;
                // Any other action leaves gdt null, so the foreach throws and the outer catch
                // marks the job "-1" with the fixed failure text.
                if (action == "reDoAddGoods")
                {
                    gdt = SqlDataProvider.getGoodsGuidByPuHuoId(puhuoId);
                    SqlDataProvider.retorePuhuoIngById(int.Parse(puhuoId));
                }
                else if (action == "reDoAddSubGoods")
                {
                    gdt = SqlDataProvider.getGoodsGuidByPuHuoSubId(puhuoId);
                }
                // isError never resets: once one good fails, every later status write for the job
                // is "-2". For example, goods that succeed, fail, then succeed give job statuses
                // "1", "-2", "-2".
                int isError = 0;
                foreach (Hashtable ht in gdt)
                {
                    string goods_guid = ht["goods_guid"].ToString();
                    int sid = int.Parse(ht["sid"].ToString());
                    Goods good = new Goods(new Guid(goods_guid));

                    string sellerCatsVal = "";
                    if (types == "wx")
                    {
                        // Example: userid 5, good.id 12 and supplier 3 give "5_12_3_dsld", whereas
                        // the new-job paths use the suffix "_wx". It is stored in sub.bak2 only
                        // after an upload reply.
                        sellerCatsVal = userid + "_" + good.id + "_" + good.supplier + "_dsld";
                    }
                    PuHuoSubLog sub = new PuHuoSubLog(sid);
                    // With no categoryCid, a good whose parent job is "signle" reloads that job
                    // into puHuo and resets it again, so the status writes below work on a freshly
                    // loaded copy.
                    if (categoryCid == "")
                    {
                        PuHuoLog puHuoZ = new PuHuoLog(sub.puhuoId.Value);
                        if (puHuoZ.type == "signle")
                        {
                            puHuo = new PuHuoLog(sub.puhuoId.Value);
                            puHuo.addTime = DateTime.Now;
                            puHuo.st = "0";
                            puHuo.endTime = DateTime.Now;
                            puHuo.bak2 = types;
                            puHuo.Update();
                        }
                    }
                    // The item is reset to "0" with bak1 cleared before the upload, so an earlier
                    // reply is not left showing while this attempt runs.
                    sub.updateTime = DateTime.Now;
                    sub.goodTitle = good.name;
                    sub.bak1 = "";
                    sub.st = "0";
                    sub.types = types;
                    sub.Update();
                    try
                    {
                        if (types == "wx")
                        {
                            string pic = this.getItemPic(goods_guid);
                            string sku = WxController.GetProSku(goods_guid);
                            string rsp = WxController.uploadItem(userid, goods_guid, strUsers[2], username, strUsers[1], cid, good.name, good.price.ToString(), good.mktprice.ToString(), good.store.ToString(), good.intro.ToString(), pic, sku);
                            if (rsp == "success")
                            {
                                WxController.UpUserPuhuoNum(username);
                            }
                            // Reloads the job by id before writing its status, so this write
                            // starts from the stored row rather than from the in-memory copy.
                            puHuo = new PuHuoLog(puHuo.id);
                            sub.st = ((rsp == "success") ? "1" : "-1");
                            sub.bak1 = rsp;
                            sub.bak2 = sellerCatsVal;
                            sub.updateTime = DateTime.Now;
                            sub.Update();
                            sub.types = types;
                            if (rsp != "success")
                            {
                                isError = 1;
                            }
                            puHuo.st = ((isError == 1) ? "-2" : "1");
                            puHuo.bak1 = "";
                            puHuo.endTime = DateTime.Now;
                            puHuo.Update();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in image, SKU or upload work marks this item "-1" with the
                        // fixed failure text and the job "-2", and the loop continues with the
                        // next good.
                        isError = 1;
                        sub.st = "-1";
                        sub.bak1 = "上传失败,请重铺";
                        sub.updateTime = DateTime.Now;
                        sub.Update();
                        puHuo.st = "-2";
                        puHuo.bak1 = "";
                        puHuo.endTime = DateTime.Now;
                        puHuo.Update();
                    }
                }
            }
            catch (Exception ex2)
            {
                // Reached when fetching the goods list or reading a row fails; the whole job is
                // marked "-1" with the fixed failure text, and goods after that point are not
                // tried.
                puHuo.st = "-1";
                puHuo.bak1 = "上传失败,请重铺";
                puHuo.endTime = DateTime.Now;
                puHuo.Update();
            }
        }
        /// <summary>
        /// Creates one "batch" job for every good that getGoodsGuidByCid returns for this user and
        /// categoryCid, with one item log per good, then sets the job status once after the loop.
        /// puHuo.Add runs outside the try, so a failure there throws to the caller with no job
        /// recorded. An empty goods list, or a types value other than "wx", leaves the job at "1".
        /// </summary>
        public void runGoods(string types, string username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            types = ((types == "") ? "wx" : types);
            string appSessionKey_All = SqlDataProvider.getAppSessionKey(userid, types);
            // Used only to build the job's display text in puHuoContent.
            string category_Name = SqlDataProvider.getGoodsCategoryName(categoryCid);
            string users = WxController.GetUsers(JsonHelper.ToJson(userid));
            string[] strUsers = users.Split('_');
            PuHuoLog puHuo = new PuHuoLog();
            puHuo.userid = userid;
            puHuo.addTime = DateTime.Now;
            puHuo.st = "0";
            puHuo.endTime = DateTime.Now;
            puHuo.type = "batch";
            puHuo.val = categoryCid;
            puHuo.puHuoContent = category_Name + "类目铺货";
            puHuo.bak2 = types;
            puHuo.bak3 = cid;
            // The new job id links each item log through sub.puhuoId and lets later code reload
            // the job by id.
            int id = puHuo.Add();
            try
            {
                int isError = 0;
                ArrayList list = SqlDataProvider.getGoodsGuidByCid(userid, categoryCid);
                foreach (Hashtable ht in list)
                {
                    string goods_guid = ht["goods_guid"].ToString();
                    Goods good = new Goods(new Guid(goods_guid));
                    string sellerCatsVal = "";
                    if (types == "wx")
                    {
                        sellerCatsVal = userid + "_" + good.id + "_" + good.supplier + "_wx";
                    }
                    PuHuoSubLog sub = new PuHuoSubLog();
                    sub.puhuoId = id;
                    sub.goodId = goods_guid;
                    sub.updateTime = DateTime.Now;
                    sub.goodTitle = good.name;
                    sub.types = types;
                    sub.st = "0";


                    // Add returns the item id, so the catch below can reload this item by sid.
                    int sid = sub.Add();
                    try
                    {
                        if (types == "wx")
                        {
                            string pic = this.getItemPic(goods_guid);
                            string sku = WxController.GetProSku(goods_guid);
                            string rsp = WxController.uploadItem(userid, goods_guid, strUsers[2], username, strUsers[1], cid, good.name, good.price.ToString(), good.mktprice.ToString(), good.store.ToString(), good.intro.ToString(), pic, sku);
                            if (rsp == "success")
                            {
                                WxController.UpUserPuhuoNum(username);
                            }
                            // This reloaded job is not written here; the job status is written
                            // once after the loop.
                            puHuo = new PuHuoLog(id);
                            sub.st = ((rsp == "success") ? "1" : "-1");
                            sub.bak1 = rsp;
                            sub.bak2 = sellerCatsVal;
                            sub.types = types;
                            sub.updateTime = DateTime.Now;
                            sub.Update();
                            if (rsp != "success")
                            {
                                isError = 1;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        isError = 1;
                        // Reloads the item by sid, so the failure write does not depend on how far
                        // the in-memory copy was changed before the exception.
                        sub = new PuHuoSubLog(sid);
                        sub.st = "-1";
                        sub.bak1 = "上传失败,请重铺";
                        sub.updateTime = DateTime.Now;
                        sub.Update();
                    }
                }
                // Final status is "1" if every good's reply was "success" and "-2" otherwise;
                // per-good results stay in the item logs.
                puHuo = new PuHuoLog(id);
                puHuo.st = ((isError == 1) ? "-2" : "1");
                puHuo.bak1 = "";
                puHuo.endTime = DateTime.Now;
                puHuo.Update();
            }
            catch (Exception ex2)
            {
                // Reached when the goods query fails or a row cannot be read; the job is reloaded
                // by id and marked "-1".
                puHuo = new PuHuoLog(id);
                puHuo.st = "-1";
                puHuo.bak1 = "上传失败,请重铺";
                puHuo.endTime = DateTime.Now;
                puHuo.Update();
            }
        }
        /// <summary>
        /// Creates a separate "signle" job, with one item log, for each guid in the comma-separated
        /// guid text, so one good's outcome never touches another good's job. Empty or whitespace
        /// entries are skipped; for example, "g1,,g2" yields two jobs.
        /// </summary>
        public void run(string types, string username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            types = ((types == "") ? "wx" : types);
            string appSessionKey_All = SqlDataProvider.getAppSessionKey(userid, types);
            string[] guids = guid.Split(',');
            string users = WxController.GetUsers(JsonHelper.ToJson(userid));
            string[] strUsers = users.Split('_');
            for (int i = 0; i < guids.Length; i++)
            {
                string g = guids[i];
                if (g.Trim() != "")
                {
                    // The outer catch is empty. An exception before the upload try, such as a guid
                    // that new Guid cannot parse or a failed Add, skips that entry with no log
                    // update. If it happens after puHuo.Add, that job stays "0".
                    try
                    {
                        Goods good = new Goods(new Guid(g));
                        string sellerCatsVal = "";
                        if (types == "wx")
                        {
                            sellerCatsVal = userid + "_" + good.id + "_" + good.supplier + "_wx";
                        }
                        PuHuoLog puHuo = new PuHuoLog();
                        puHuo.userid = userid;
                        puHuo.addTime = DateTime.Now;
                        puHuo.st = "0";
                        puHuo.endTime = DateTime.Now;
                        puHuo.type = "signle";
                        puHuo.val = g;
                        puHuo.puHuoContent = "单品铺货";
                        puHuo.bak2 = types;
                        puHuo.bak3 = cid;
                        int id = puHuo.Add();

                        PuHuoSubLog sub = new PuHuoSubLog();
                        sub.puhuoId = id;
                        sub.goodId = g;
                        sub.updateTime = DateTime.Now;
                        sub.goodTitle = good.name;
                        sub.types = types;
                        sub.st = "0";


                        int sid = sub.Add();
                        try
                        {
                            if (types == "wx")
                            {
                                string pic = this.getItemPic(g);
                                string sku = WxController.GetProSku(g);
                                string rsp = WxController.uploadItem(userid, g, strUsers[2], username, strUsers[1], cid, good.name, good.price.ToString(), good.mktprice.ToString(), good.store.ToString(), good.intro.ToString(), pic, sku);
                                if (rsp == "success")
                                {
                                    WxController.UpUserPuhuoNum(username);
                                }
                                // Unlike the batch paths, the job status mirrors its single item:
                                // "1" on "success" and "-1" otherwise, with the reply stored in
                                // bak1 of both records.
                                puHuo = new PuHuoLog(id);
                                puHuo.st = ((rsp == "success") ? "1" : "-1");
                                puHuo.bak1 = rsp;
                                puHuo.endTime = DateTime.Now;
                                puHuo.Update();
                                sub = new PuHuoSubLog(sid);
                                sub.st = ((rsp == "success") ? "1" : "-1");
                                sub.bak1 = rsp;
                                sub.bak2 = sellerCatsVal;
                                sub.types = types;
                                sub.updateTime = DateTime.Now;
                                sub.Update();
                            }
                            
                        }
                        catch (Exception ex)
                        {
                            // Failures in image, SKU or upload work mark both the job and its item
                            // "-1" with the fixed failure text.
                            puHuo = new PuHuoLog(id);
                            puHuo.st = "-1";
                            puHuo.bak1 = "上传失败,请重铺";
                            puHuo.endTime = DateTime.Now;
                            puHuo.Update();
                            sub = new PuHuoSubLog(sid);
                            sub.st = "-1";
                            sub.bak1 = "上传失败,请重铺";
                            sub.updateTime = DateTime.Now;
                            sub.Update();
                        }
                    }
                    catch (Exception ex2)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Posts one good to the shop endpoint as a form body and returns the raw reply, which
        /// callers compare with "success". bak1 carries the SKU text from GetProSku as
        /// '@'-separated "name-value" entries. Every reply, success or not, is written to the log
        /// through LogPuhuoErr.
        /// </summary>
        public static string uploadItem(int uid,string goods_guid, string truename, string username, string usernick, string cid, string proTitle, string strprice, string mastprice, string amount, string content, string img, string bak1 = "")
        {
            string url = "https://" + wxUrl + "/app/puhuo.php";
            // Only the part of cid before the first '_' is sent; for example, "15_3" gives catid
            // 15, and a cid without '_' is sent whole.
            string catid = cid.Split('_')[0];
            string[] skustr = bak1.Split('@');
            CollectHelper collectHelper = new CollectHelper();
            System.Text.StringBuilder param = new System.Text.StringBuilder();
            // The mobile field is sent the username value.
            param.Append("action=puhuo").Append("&username=" + HttpUtility.UrlEncode(username, System.Text.Encoding.UTF8)).Append("&truename=" + HttpUtility.UrlEncode(truename, System.Text.Encoding.UTF8)).Append("&mobile=" + HttpUtility.UrlEncode(username, System.Text.Encoding.UTF8)).Append("&title=" + HttpUtility.UrlEncode(proTitle, System.Text.Encoding.UTF8)).Append("&catid=" + catid).Append("&price=" + strprice).Append("&dpprice=" + mastprice).Append("&amount=" + amount).Append("&content=" + HttpUtility.UrlEncode(content, System.Text.Encoding.UTF8)).Append("&proid="+HttpUtility.UrlEncode(goods_guid, System.Text.Encoding.UTF8)).Append("&usernick="+ HttpUtility.UrlEncode(usernick, System.Text.Encoding.UTF8));
            // i counts every entry, blank ones included, so field numbers keep each entry's
            // position. For example, "color-red@size-L" gives n1=color&v1=red&n2=size&v2=L, while
            // "@size-L" gives only n2 and v2.
            int i = 1;            
            foreach (string s in skustr)
            {
                if (!string.IsNullOrWhiteSpace(s))
                {
                    string[] spids = s.Split('-');
                    // The value is the text left once the "name-" text is removed by Replace; for
                    // example, "color-dark-red" gives name color and value dark-red.
                    string spvalue = s.Replace(spids[0] + "-", "");
                    param.Append("&n" + i.ToString() + "=" + spids[0]).Append("&v" + i.ToString() + "=" + spvalue);
                }
                i++;
            }
            // img is already a "thumb=...&thumb1=..." fragment built by getItemPic, its values
            // encoded there, so it is appended as it stands and not encoded again.
            param.Append("&" + img);
            // The shop host is called through CollectHtml2, while the local handler calls use
            // CollectHtml.
            string result = collectHelper.CollectHtml2(url, param.ToString(), CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
            SqlDataProvider.LogPuhuoErr("微信", uid, goods_guid, proTitle, result);
            return result;
        }
       
        /// <summary>
        /// Posts action getUser with the JSON-serialised user id, signed with config.getSign(), to
        /// the handler on config.baseHost and returns the raw reply. The run methods split that
        /// reply on '_' and use parts 1 and 2.
        /// </summary>
        public static string GetUsers(string userid)
        {
            CollectHelper c = new CollectHelper();
            string url = API.config.baseHost + "/ajax/ClientTaobaoApi/HandlerClientData.aspx";
            string prms = "action=getUser&userid=" + userid + "&sign=" + API.config.getSign();
            return c.CollectHtml(url, prms, CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
        }
        /// <summary>
        /// Called by the run methods only after an upload reply of "success"; the user name is
        /// URL-encoded, and callers ignore the returned text.
        /// </summary>
        public static string UpUserPuhuoNum(string userName)
        {
            CollectHelper c = new CollectHelper();
            string url = API.config.baseHost + "/ajax/ClientTaobaoApi/HandlerClientData.aspx";
            string prms = "action=upUserPuhuoNum&username=" + HttpUtility.UrlEncode(userName) + "&sign=" + API.config.getSign();
            return c.CollectHtml(url, prms, CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
        }
        /// <summary>
        /// Returns the handler's raw SKU text for one good, which is passed unchanged as
        /// uploadItem's bak1.
        /// </summary>
        public static string GetProSku(string goods_guid)
        {
            CollectHelper c = new CollectHelper();
            string url = API.config.baseHost + "/ajax/ClientTaobaoApi/HandlerClientData.aspx";
            string prms = "action=getProSku&goods_Guid=" + goods_guid + "&sign=" + API.config.getSign();
            return c.CollectHtml(url, prms, CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
        }
        #region 获取产品图片
        /// <summary>
        /// Builds the thumb form fragment for uploadItem from the handler's comma-separated image
        /// URL list. With no URLs it returns three empty fields; otherwise it downloads only the
        /// first three URLs and turns each into a URL-encoded data URI under thumb, thumb1 and
        /// thumb2. Two URLs give "thumb=...&amp;thumb1=..." with no thumb2 field, because the first
        /// image replaces the default string.
        /// </summary>
        private string getItemPic(string goods_guid)
        {
            CollectHelper c = new CollectHelper();
            string url = API.config.baseHost + "/ajax/ClientTaobaoApi/HandlerClientData.aspx";
            string prms = "action=getImgUrl&goods_Guid=" + goods_guid + "&sign=" + API.config.getSign();
            string urls = c.CollectHtml(url, prms, CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
            string p = "thumb=&thumb1=&thumb2=";
            if (!string.IsNullOrWhiteSpace(urls))
            {
                string[] imglist = urls.Split(',');

                if (imglist.Length > 0)
                {
                    int j = 0;
                    // Entries past the third only advance j. Download or decode errors from
                    // GetImgByUrl are not caught here; they reach the caller's per-good catch,
                    // which marks that good failed. A blank entry becomes a data URI with an empty
                    // payload.
                    foreach (string mimg in imglist)
                    {
                        if (j < 3)
                        {
                            if (j == 0)
                            {
                                p = "thumb=" + HttpUtility.UrlEncode("data:image/jpg;base64," + GetImgByUrl(mimg));
                            }
                            else
                            {
                                p += "&thumb"+j+"=" + HttpUtility.UrlEncode("data:image/jpg;base64," + GetImgByUrl(mimg));
                            }
                        }
                        j++;

                    }
                }
            }
            return p;
        }
        /// <summary>
        /// 根据url地址获取图片转换成base64字符串
        /// </summary>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        public static string GetImgByUrl(string strUrl)
        {
            if (!string.IsNullOrWhiteSpace(strUrl))
            {
                System.Net.WebRequest webReq = System.Net.WebRequest.Create(strUrl);
                using (System.Net.WebResponse webRes = webReq.GetResponse())
                using (System.IO.Stream stream = webRes.GetResponseStream())
                using (System.Drawing.Image img = System.Drawing.Image.FromStream(stream))
                {
                    byte[] byteArray = convertByte(img);
                    string base64Str = Convert.ToBase64String(byteArray);
                    return base64Str;
                }
            }
            else
                return "";
        }
        /// <summary>
        /// Saves with the image's RawFormat, so the bytes keep the format the image was decoded
        /// from rather than being converted to a fixed one.
        /// </summary>
        public static byte[] convertByte(System.Drawing.Image img)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            img.Save(stream, img.RawFormat);
            byte[] buff = stream.ToArray();
            stream.Close();
            return buff;
        }
        
        #endregion
        /// <summary>
        /// Posts action getclassbycatid to the shop's indexget.php and returns the raw reply, which
        /// ClassList parses.
        /// </summary>
        public static string Class_List()
        {
            string url = "https://" + wxUrl + "/app/indexget.php";
            CollectHelper collectHelper = new CollectHelper();
            string postData = "action=getclassbycatid";
            return collectHelper.CollectHtml2(url, postData, CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
        }
        /// <summary>
        /// Parses Class_List's reply as a JSON array of WxClass objects; a reply that is not valid
        /// JSON of that shape makes Deserialize throw.
        /// </summary>
        public static System.Collections.Generic.List<WxClass> ClassList()
        {
            string htmlcon = Class_List();
            System.Web.Script.Serialization.JavaScriptSerializer JSON = new System.Web.Script.Serialization.JavaScriptSerializer();
            return JSON.Deserialize<System.Collections.Generic.List<WxClass>>(htmlcon);
        }
    }
}
