/*
 * Publishes stored goods to Pinduoduo through the pddUrl service and records each attempt as a job
 * (PuHuoLog) with one item record (PuHuoSubLog) per goods. run makes one single job per goods,
 * runGoods makes one batch job for a list, and runReDoGoods retries the items of an existing job
 * or a single item. Each upload fetches up to five image URLs and the SKU JSON from the site
 * handler, then posts them through uploadItem with the category, title, price and description
 * image URLs. The user's upload count is raised only when the service answers exactly "success".
 * The status strings are shared by all paths: "0" pending, "1" success, "-1" failure, and "-2" on
 * a job where some items failed.
 */
using ClientTaobaoApi.API;
using ClientTaobaoApi.Inc;
using ClientTaobaoApi.Model;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Web;

namespace ClientTaobaoApi.PinDuoDuoAPI
{
    /// <summary>
    /// 拼多多铺货
    /// </summary>
    public class PddController
    {
        /// <summary>
        /// Base address of the upload service; uploadItem appends "/app/Puhuo" to it. Being public
        /// and static, a change applies to every instance and every upload.
        /// </summary>
        public static string pddUrl = "http://api.pdd-upload.example";

        private string ServerMapTempPic = "";//本地地址

        private string ImageServer = "";//拼多多专用图片服务器地址

        private string token = "";

        public PddController()
        {
        }

        public PddController(string serverMapTempPic, string imageServer, string token)
        {
            this.ServerMapTempPic = serverMapTempPic;
            this.ImageServer = imageServer;
            this.token = token;
        }

        /// <summary>
        /// True when the data layer reports an existing batch job for the user; the check itself is
        /// done in SqlDataProvider.
        /// </summary>
        public bool checkIsBatchPuhuo(int userid)
        {
            return API.SqlDataProvider.checkBatchPuhuoIsExsit(userid);
        }
        public bool checkIsSignlePuhuo(int userid)
        {
            // Returns false while the user's single-upload count is under 10 and true from 10 up;
            // e.g. 9 gives false and 10 gives true.
            bool result = true;
            int k = API.SqlDataProvider.getSignlePuhuoNum(userid);
            if (k < 10)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 重置铺货记录
        /// </summary>
        public void resetPuhuoLog(int userid)
        {
            // Delegates entirely to the data layer, which decides which records are reset.
            API.SqlDataProvider.resetUserPuhuoLog(userid);
        }


        /// <summary>
        /// 重新执行某一铺货记录下的商品
        /// </summary>
        public void runReDoGoods(string types,string username,int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            // The session key for this user and platform type is sent to the upload service as
            // access_token for every item.
            string appsessionkey = API.SqlDataProvider.getAppSessionKey(userid,types);
            string json = GetUsers(JsonHelper.ToJson(userid));
            string[] jsons = json.Split('_');
         
            // Parsed before any try block, so a non-numeric puhuoId throws to the caller and no
            // status is written.
            int puhuoid_int = int.Parse(puhuoId);
            #region 上传商品
            // The job is put back to pending before any item runs. The loop then writes the final
            // status.
            // For "reDoAddSubGoods" puhuoId is an item's id: the job is that item's.
            PuHuoLog puhuoLog = new PuHuoLog(action == "reDoAddSubGoods" ? (int)new PuHuoSubLog(puhuoid_int).puhuoId : puhuoid_int);
            puhuoLog.addTime = DateTime.Now;
            puhuoLog.st = "0";
            puhuoLog.endTime = DateTime.Now;
            puhuoLog.bak2 = types;
            puhuoLog.Update();
            // flag becomes 1 on the first failed item and is never cleared, so one failure keeps
            // the job at "-2" even if later items succeed.
            int flag = 0;
            try
            {
                ArrayList data = null;
                if (action == "reDoAddGoods")
                {
                    // The goods rows are read first and the job's items are then put back into
                    // progress by id; for reDoAddSubGoods only that one item's rows are read.
                    data = API.SqlDataProvider.getGoodsGuidByPuHuoId(puhuoId);
                    API.SqlDataProvider.retorePuhuoIngById(Int32.Parse(puhuoId));
                }
                else if(action== "reDoAddSubGoods")
                {
                    data = API.SqlDataProvider.getGoodsGuidByPuHuoSubId(puhuoId);
                }

                // If action is neither value, data stays null, the foreach throws, and the outer
                // catch marks the job "-1".
                foreach (Hashtable ht in data)
                {
                    string goods_guid = ht["goods_guid"].ToString();
                    // Each row must carry goods_guid and sid; sid names the existing item record,
                    // which is overwritten, so a retry reuses rows rather than adding new ones.
                    int subPuhuoId = int.Parse(ht["sid"].ToString());
                    Goods goods = new Goods(new Guid(goods_guid));
                    string addLog = "";
                    // addLog is built only for the pinduoduo type, which is also the only type
                    // that uploads below.
                    if (types == "pinduoduo")
                    {
                        addLog = userid + "_" + goods.id + "_" + goods.supplier + "_dsld";
                    }
                    PuHuoSubLog psl = new PuHuoSubLog(subPuhuoId);
                    // With no categoryCid, a parent job of type "signle" is reset to pending and
                    // becomes the job whose status this loop writes; for a batch parent puhuoLog
                    // stays as loaded above.
                    if (categoryCid == "")
                    {
                        PuHuoLog plg = new PuHuoLog((int)psl.puhuoId);
                        if (plg.type == "signle")
                        {
                            puhuoLog = new PuHuoLog((int)psl.puhuoId);
                            puhuoLog.addTime = DateTime.Now;
                            puhuoLog.st = "0";
                            puhuoLog.endTime = DateTime.Now;
                            puhuoLog.bak2 = types;
                            puhuoLog.Update();
                        }
                    }


                    // The item is marked pending with an empty message before the upload, so an
                    // interruption mid-upload leaves it at "0".
                    psl.updateTime = DateTime.Now;
                    psl.goodTitle = goods.name;
                    psl.bak1 = "";
                    psl.types = "pinduoduo";
                    psl.st = "0";
                    psl.Update();

                    #region 拼多多平台
                    try
                    {
                        // Other types reach no upload, so their item stays at "0" and the job
                        // keeps the pending status set at the start.
                        if (types == "pinduoduo")
                        {
                            string imageAll = getItemPic(goods_guid);
                            string proSkuJson = GetProSkuPdd(goods_guid);
                           
                            // cid is passed unchanged for every item, so all retried goods share
                            // one category/statu/percent string.
                            string detailMsg = uploadItem(appsessionkey, goods_guid, goods.supplier, userid, cid, goods.name, goods.mktprice.ToString(), goods.intro, imageAll, proSkuJson);
                            if (detailMsg == "success")
                            {
                                // The counter call runs before the records are written; if it
                                // throws, the catch below records this item as failed even though
                                // the upload answered "success".
                                UpUserPuhuoNum(username);
                            }
                            // Reloaded by its own id, so the status below goes to the job this
                            // item runs under: the parent record that may have been reset above.
                            puhuoLog = new PuHuoLog(puhuoLog.id);
                            psl.st = detailMsg == "success" ? "1" : "-1";
                            psl.bak1 = detailMsg;
                            psl.bak2 = addLog;
                            psl.types = "pinduoduo";
                            psl.updateTime = DateTime.Now;
                            psl.Update();
                            if (detailMsg != "success")
                            {
                                flag = 1;
                            }
                            // The job's status is rewritten after every item from the running
                            // flag, so after the last item it is "1" only when none failed.
                            puhuoLog.st = flag == 1 ? "-2" : "1";
                            puhuoLog.bak1 = "";

                            puhuoLog.endTime = DateTime.Now;
                            puhuoLog.Update();

                        }

                    }
                    catch (Exception e1)
                    {
                        // A thrown item is recorded as failed and the loop goes on to the next
                        // row; only errors outside this block stop the retry.
                        flag = 1;
                        psl.st = "-1";
                        psl.bak1 = "上传失败,请重铺";
                        psl.updateTime = DateTime.Now;
                        psl.Update();
                        puhuoLog.st = "-2";
                        puhuoLog.bak1 = "";
                        puhuoLog.endTime = DateTime.Now;
                        puhuoLog.Update();
                    }
                    #endregion
                }

            }
            catch (Exception e)
            {
                // Reached for errors outside the per-item handler, such as a null data list, a
                // malformed guid or a non-numeric sid, which end the whole retry with "-1".
                puhuoLog.st = "-1";
                puhuoLog.bak1 = "上传失败,请重铺";
                puhuoLog.endTime = DateTime.Now;
                puhuoLog.Update();
                return;
            }

            #endregion
        }
        /// <summary>
        /// 执行商品 
        /// </summary>
        public void runGoods(string types,string username,int userid, string action, string guids, string cids, string categoryCid, string puhuoId)
        {
            string appsessionkey = API.SqlDataProvider.getAppSessionKey(userid,types);
            #region 日志记录

            // The batch job is inserted up front; Add returns its id, which every item record and
            // every later status write uses.
            PuHuoLog puhuoLog = new PuHuoLog();
            puhuoLog.userid = userid;
            puhuoLog.addTime = DateTime.Now;
            puhuoLog.st = "0";
            puhuoLog.endTime = DateTime.Now;
            puhuoLog.type = "batch";
            puhuoLog.val = categoryCid;
            puhuoLog.puHuoContent = "批量铺货";
            puhuoLog.bak2 = types;
            puhuoLog.bak3 = cids;
            int puhuoid_int = puhuoLog.Add();

            #endregion 日志记录

            int flag = 0;
            try
            {
                // guids and the category list are paired by position, so guid i is uploaded with
                // category i.
                string[] goods_guid = guids.Split(',');
                // cids must look like "c1,c2,..._x_y": the first segment splits on commas into
                // per-goods categories, the other two are shared by all goods; fewer than three
                // segments throws and the outer catch marks the job "-1".
                string[] cids_array = cids.Split('_')[0].Split(',');
                string addGoodLog = cids.Split('_')[1];
                string supplier = cids.Split('_')[2];
                // A count mismatch fails the whole job before any item record is made; blank guids
                // still count here, e.g. "a,,b" needs three categories.
                if (goods_guid.Length != cids_array.Length)
                {
                    puhuoLog = new PuHuoLog(puhuoid_int);
                    puhuoLog.st = "-1";
                    puhuoLog.bak1 = "上传失败,请重铺";
                    puhuoLog.endTime = DateTime.Now;
                    puhuoLog.Update();
                    return;
                }
                for (int i = 0; i < goods_guid.Length; i++)
                {
                    // Blank entries are skipped but keep their index, so the guid/category pairing
                    // stays aligned.
                    if (goods_guid[i].Trim() == "")
                    {
                        continue;
                    }
                    string goodsGuid = goods_guid[i];
                    // Goods is loaded outside the per-item try, so an invalid guid goes to the
                    // outer catch, marks the job "-1" and leaves the remaining goods untried.
                    Goods goods = new Model.Goods(new Guid(goodsGuid));
                    string addLog = userid + "_" + goods.id + "_" + goods.supplier + "_dsld";
                    #region 日志记录

                    PuHuoSubLog psl = new PuHuoSubLog();
                    psl.puhuoId = puhuoid_int;
                    psl.goodId = goodsGuid;
                    psl.types = "pinduoduo";
                    psl.updateTime = DateTime.Now;
                    psl.goodTitle = goods.name;
                    psl.st = "0";
                    // Add returns the new item id, used to reload and update this record after the
                    // upload.
                    int goodLogId = psl.Add();

                    #endregion 日志记录

                    #region 拼多多

                    try
                    {
                     
                        string imageAll = getItemPic(goodsGuid);
                        string proSkuJson = GetProSkuPdd(goodsGuid);
                        // Rebuilds the three-part string uploadItem expects for this item; e.g.
                        // cids "11,22_1_30" gives the second item "22_1_30", sent as catid 22,
                        // statu 1, percent 30.
                        string detailMsg = uploadItem(appsessionkey, goodsGuid, goods.supplier, userid, cids_array[i] + "_" + addGoodLog + "_" + supplier, goods.name, goods.mktprice.ToString(), goods.intro, imageAll, proSkuJson);
                        #region 日志记录

                        psl = new PuHuoSubLog(goodLogId);

                        psl.st = detailMsg == "success" ? "1" : "-1";
                        psl.bak1 = detailMsg;
                        psl.bak2 = addLog;
                        psl.types = "pinduoduo";
                        psl.updateTime = DateTime.Now;
                        psl.Update();

                        #endregion 日志记录

                        if (detailMsg == "success")
                        {
                            UpUserPuhuoNum(username);
                        }
                        else
                        {
                            flag = 1;
                        }

                    }
                    catch (Exception e1)
                    {
                        flag = 1;
                        psl = new PuHuoSubLog(goodLogId);
                        psl.st = "-1";
                        psl.bak1 = "上传失败,请重铺";
                        psl.updateTime = DateTime.Now;
                        psl.Update();

                    }

                    #endregion
                }
                // Written once after the loop: "1" when every non-blank item succeeded (also when
                // all were blank) and "-2" when any failed.
                puhuoLog = new PuHuoLog(puhuoid_int);
                puhuoLog.st = flag == 1 ? "-2" : "1";
                puhuoLog.bak1 = "";
                puhuoLog.endTime = DateTime.Now;
                puhuoLog.Update();
            }
            catch (Exception e)
            {

                puhuoLog = new PuHuoLog(puhuoid_int);
                puhuoLog.st = "-1";
                puhuoLog.bak1 = "上传失败,请重铺";
                puhuoLog.endTime = DateTime.Now;
                puhuoLog.Update();
                return;
            }
        }
        /// <summary>
        /// 执行商品 
        /// </summary>
        public void run(string types,string username,int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            string appsessionkey = API.SqlDataProvider.getAppSessionKey(userid,types);
            // Each guid becomes its own job of type "signle" with one item, so one goods' result
            // doesn't change another's job.
            string[] guids = guid.Split(',');
            string json = GetUsers(JsonHelper.ToJson(userid));
            string[] jsons = json.Split('_');

            foreach (string str in guids)
            {
                if (str.Trim() == "")
                {
                    continue;
                }
                // This try covers goods loading and record creation; anything thrown there, such
                // as an invalid guid, is swallowed and the loop moves on, leaving no job for that
                // guid if it failed before Add.
                try
                {
                    Goods goods = new Goods(new Guid(str));
                    // Unlike the other paths, the bak2 text here ends with "_pinduoduo" rather
                    // than "_dsld".
                    string addLog = userid + "_" + goods.id + "_" + goods.supplier + "_pinduoduo";
                    #region 日志记录

                    PuHuoLog puhuoLog = new PuHuoLog();
                    puhuoLog.userid = userid;
                    puhuoLog.addTime = DateTime.Now;
                    puhuoLog.st = "0";
                    puhuoLog.endTime = DateTime.Now;
                    puhuoLog.type = "signle";
                    // val holds the goods guid and bak3 the category string for this job.
                    puhuoLog.val = str;
                    puhuoLog.puHuoContent = "单品铺货";
                    puhuoLog.bak2 = types;
                    puhuoLog.bak3 = cid;
                    int puhuoid_int = puhuoLog.Add();
                    PuHuoSubLog psl = new PuHuoSubLog();
                    psl.puhuoId = puhuoid_int;
                    psl.goodId = str;
                    psl.updateTime = DateTime.Now;
                    psl.goodTitle = goods.name;
                    psl.types = "pinduoduo";
                    psl.st = "0";
                    int goodLogId = psl.Add();

                    #endregion 日志记录

                    #region 拼多多
                    try
                    {
                        string imageAll = getItemPic(str);
                        string proSkuJson = GetProSkuPdd(str);
                        string detailMsg = uploadItem(appsessionkey, str, goods.supplier, userid, cid, goods.name, goods.mktprice.ToString(), goods.intro, imageAll, proSkuJson);
                        #region 日志记录
                        puhuoLog = new PuHuoLog(puhuoid_int);
                        // A single job mirrors its one item: "1" or "-1", never the partial "-2".
                        puhuoLog.st = detailMsg == "success" ? "1" : "-1";
                        puhuoLog.bak1 = detailMsg;
                        puhuoLog.endTime = DateTime.Now;
                        puhuoLog.Update();

                        psl = new PuHuoSubLog(goodLogId);
                        psl.st = detailMsg == "success" ? "1" : "-1";
                        psl.bak1 = detailMsg;
                        psl.bak2 = addLog;
                        psl.types = "pinduoduo";
                        psl.updateTime = DateTime.Now;
                        psl.Update();
                        
                        #endregion 日志记录

                        if (detailMsg == "success")
                        {
                            UpUserPuhuoNum(username);
                        }
                    }
                    catch (Exception e1)
                    {
                        // Upload errors mark both the job and its item failed with the same retry
                        // message.
                        puhuoLog = new PuHuoLog(puhuoid_int);
                        puhuoLog.st = "-1";
                        puhuoLog.bak1 = "上传失败,请重铺";
                        puhuoLog.endTime = DateTime.Now;
                        puhuoLog.Update();

                        psl = new PuHuoSubLog(goodLogId);
                        psl.st = "-1";
                        psl.bak1 = "上传失败,请重铺";
                        psl.updateTime = DateTime.Now;
                        psl.Update();
                    }
                    #endregion
                }
                catch (Exception e2)
                {
                }
            }
        }
       
        /// <summary>
        /// Posts one goods to the upload service and returns its raw reply; callers treat only the
        /// exact text "success" as success and store any other text as the item's message.
        /// </summary>
        public static string uploadItem(string access_token, string goods_guid, string supplier, int userid, string cid, string title, string mktprice, string content, string base64imgList, string skuJson)
        {
            string result = "";
            string url = pddUrl + "/app/Puhuo";
            // cid needs at least three underscore-separated parts (category, statu, percent) or
            // indexing throws; commas are removed from the first, so "12,34_1_30" sends catid
            // 1234, statu 1, percent 30.
            var cids = cid.Split('_')[0].Replace(",", "");
            var status = cid.Split('_')[1];
            var percent = cid.Split('_')[2];
            // Returns a message without posting or logging when the category part is empty, e.g.
            // "_1_30"; callers store it as the failure reason.
            if (cids == "")
            {
                return "该商品未指定拼多多类目";
            }

            // Collects src values that begin with http and end with jpg or png, all lower or all
            // upper case; mixed case such as http...JPG is skipped, and the lazy match ends at the
            // first jpg or png directly followed by the closing quote.
            MatchCollection matches = Regex.Matches(content, @"(?<=src="")http.*?jpg(?="")|(?<=src="")http.*?png(?="")|(?<=src="")HTTP.*?JPG(?="")|(?<=src="")HTTP.*?PNG(?="")");
            List<string> lst = new List<string>();
            foreach (var item in matches)
            {
                lst.Add(item.ToString());
            }

            CollectHelper helper = new CollectHelper();
            StringBuilder post_data = new StringBuilder();
            // title, the joined image list, guid and skuJson are URL-encoded; access_token, catid,
            // supplier, statu, percent and mktprice are inserted as they are.
            post_data.Append("access_token=" + access_token)
                .Append("&title=" + HttpUtility.UrlEncode(title, Encoding.UTF8))
                .Append("&catid=" + cids)
                .Append("&supplier=" + supplier)
                .Append("&statu=" + status)
                .Append("&percent=" + percent)
                .Append("&mktprice=" + mktprice)
                .Append("&content=" + HttpUtility.UrlEncode(string.Join("|", lst), Encoding.UTF8))
                .Append("&proid=" + HttpUtility.UrlEncode(goods_guid, Encoding.UTF8));
              post_data.Append("&skuJson=" + HttpUtility.UrlEncode(skuJson, Encoding.UTF8));
            // base64imgList is appended unencoded as ready-made form fields; the callers here pass
            // the thumb=...&thumb4 string from getItemPic.
            post_data.Append("&" + base64imgList);
            result = helper.CollectHtml2(url, post_data.ToString(), CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
            // Every posted attempt is logged with its reply, whether or not it succeeded.
            SqlDataProvider.LogPuhuoErr("拼多多", userid, goods_guid, title, result);
            return result;
        }

        #region 获取调试目录

        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI, so its path is unescaped (e.g. %20 back to a space)
                // before the directory name is taken.
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        #endregion 获取调试目录

        #region 记录请求日志

        /// <summary>
        /// 记录请求日志
        /// </summary>
        /// <returns></returns>
        public static string PostAddWithLog(int userid, string url, string param, string result)
        {
            // One file per day, named with today's yyyyMMdd stamp in a Log folder under the
            // assembly's directory; CreateDirectory does nothing when the folder already exists.
            string logPath = Path.Combine(AssemblyDirectory, "Log/PinDuoDuoApi" + System.DateTime.Today.ToString("yyyyMMdd") + ".Log");
            Directory.CreateDirectory(Path.GetDirectoryName(logPath));

            // Opened in append mode and closed after one entry; the result is returned unchanged
            // so the call can wrap a request's reply.
            StreamWriter SW = new StreamWriter(logPath, true, Encoding.UTF8);
            SW.WriteLine(string.Format("{0} UsesrID:{1}，Url：{2}，\r\nParam：{3}\r\nResult:{4}\r\n", System.DateTime.Now.ToString("HH:mm:ss"), userid, url, param, result));
            SW.Close();
            return result;
        }

        #endregion 记录请求日志

     
        #region 获取用户ID和用户名
        /// <summary>
        /// 获取铺货用户
        /// </summary>
        /// <returns></returns>
        public static string GetUsers(string userid)
        {
            CollectHelper helper = new CollectHelper();
            // Posts to the same site handler as the other helpers, selecting the operation with
            // action and adding the sign; userid goes into the form unencoded and the reply body
            // is returned as is.
            string url = API.config.baseHost + "/ajax/ClientTaobaoApi/HandlerClientData.aspx";
            string postData = "action=getUser&userid=" + userid + "&sign=" + API.config.getSign();
            //region 采集请求
            string html = helper.CollectHtml(url, postData, CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
            //endregion
            return html;
        }
        #endregion
        #region
        public static string UpUserPuhuoNum(string userName)
        {
            CollectHelper helper = new CollectHelper();
            string url = API.config.baseHost + "/ajax/ClientTaobaoApi/HandlerClientData.aspx";
            // Unlike the other helpers, this one URL-encodes its argument before adding it to the
            // form.
            string postData = "action=upUserPuhuoNum&username=" + HttpUtility.UrlEncode(userName) + "&sign=" + API.config.getSign();
            //region 采集请求
            string html = helper.CollectHtml(url, postData, CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
            //endregion
            return html;
        }
        #endregion

        #region 获取规格属性
        /// <summary>
        /// 获取sku属性
        /// </summary>
        /// <returns></returns>
        public static string GetProSkuPdd(string goods_guid)
        {
            CollectHelper helper = new CollectHelper();
            string url = API.config.baseHost + "/ajax/ClientTaobaoApi/HandlerClientData.aspx";
            // Returns the handler's reply unchanged; uploadItem URL-encodes it and sends it as
            // skuJson.
            string postData = "action=getProSkuPdd&goods_Guid=" + goods_guid + "&sign=" + API.config.getSign();
            //region 采集请求
            string html = helper.CollectHtml(url, postData, CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
            //endregion
            return html;
        }
        #endregion

        /// <summary>
        /// Turns the handler's comma-separated image URLs into form fields: the first five become
        /// thumb and thumb1 to thumb4 and the rest are dropped; e.g. "a,b" gives
        /// "thumb=a&amp;thumb1=b".
        /// </summary>
        private string getItemPic(string goods_guid)
        {
            CollectHelper helper = new CollectHelper();
            string url = API.config.baseHost + "/ajax/ClientTaobaoApi/HandlerClientData.aspx";
            string postData = "action=getImgUrl&goods_Guid=" + goods_guid + "&sign=" + API.config.getSign();
            //region 采集请求
            string html = helper.CollectHtml(url, postData, CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
            //endregion
            string htmlUrl = "thumb=&thumb1=&thumb2=&thumb3=&thumb4=";
            if (!string.IsNullOrWhiteSpace(html))
            {
                string[] arrImg = html.Split(',');
                if (arrImg.Length > 0)
                {
                    int i = 0;
                    foreach (string item in arrImg)
                    {
                        if (i < 5)
                        {
                            if (i == 0)
                            {
                                // Replaces the default rather than appending to it, so with fewer
                                // than five URLs the missing fields are left out instead of sent
                                // empty.
                                htmlUrl = "thumb=" + item;
                            } 
                            else
                            {
                                htmlUrl += "&thumb" + i.ToString() + "=" + item;

                            }
                        }
                        i++;
                    }
                }
            }
            return htmlUrl;
        }
        /// <summary>
        /// Downloads the URL, decodes it as an image and returns its bytes, re-saved in the decoded
        /// format, as Base64; blank input gives "", and a failed request or undecodable data
        /// throws.
        /// </summary>
        public static string GetImgByUrl(string strUrl)
        {
            if (!string.IsNullOrWhiteSpace(strUrl))
            {
                var webRequest = WebRequest.Create(strUrl);
                using (var webResponse = webRequest.GetResponse())
                using (var stream = webResponse.GetResponseStream())//创建本地文件写入流
                using (Image image = System.Drawing.Image.FromStream(stream))
                {
                    byte[] buffer = convertByte(image);
                    string base64 = Convert.ToBase64String(buffer);
                    return base64;
                }
            }
            return "";
        }

        /// <summary>
        /// Saves in the image's RawFormat, the format it was decoded from, so a JPEG comes back as
        /// JPEG bytes.
        /// </summary>
        public static byte[] convertByte(Image img)
        {
            MemoryStream ms = new MemoryStream();
            img.Save(ms, img.RawFormat);
            byte[] bt = ms.ToArray();
            ms.Close();
            return bt;
        }


    }
}
