/*
 * Runs listing jobs that push goods to an outside store through UploadItem, and records each run
 * as a PuHuoLog row with one PuHuoSubLog row per goods item. run lists each goods item in a
 * comma-separated list under its own "signle" log. runGoods lists every goods item of a category
 * under one new "batch" log. runReDoGoods resets an existing log and repeats the upload for the
 * items it already holds. Both tables share the status strings "0" while pending, "1" on success,
 * "-1" on failure and "-2" on a log where at least one item failed; only when types is "etyun" is
 * an upload made, and for other types the rows are written with status "0" and left so.
 */
using System;
using System.Collections;
using System.Web;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using ClientTaobaoApi.API;
using ClientTaobaoApi.EtYunAPI;
using System.Web.Script.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ClientTaobaoApi.Controller
{
	/// <summary>
	/// Keeps the temp picture path, image server and token given to the three-argument constructor;
	/// the listing methods read and write their data through SqlDataProvider and the Model classes.
	/// </summary>
	public class controller
	{
        private string ServerMapTempPic = "";
        private string ImageServer = "";
        private int IsUploadImg = 1;
        private string token = "";

        public controller()
		{
		}
        public controller(string serverMapTempPic, string imageServer, string token)
        {
            ServerMapTempPic = serverMapTempPic;
            ImageServer = imageServer;
            this.token = token;
        }

        public bool checkIsBatchPuhuo(int userid)
        {
            return SqlDataProvider.checkBatchPuhuoIsExsit(userid);
        }
        /// <summary>
        /// Returns false when the user has fewer than 10 single listings on record and true
        /// otherwise, e.g. 9 gives false and 10 gives true.
        /// </summary>
        public bool checkIsSignlePuhuo(int userid)
        {

            bool f = true;
            int signleNum = SqlDataProvider.getSignlePuhuoNum(userid);
            if (signleNum < 10)
            {
                f = false;
            }
            return f;
        }
        public void resetPuhuoLog(int userid)
        {
            SqlDataProvider.resetUserPuhuoLog(userid);
        }
        /// <summary>
        /// Repeats a listing run: "reDoAddGoods" reloads every item of log puhuoId and passes that
        /// id to retorePuhuoIngById, while "reDoAddSubGoods" reloads only the items tied to sub log
        /// puhuoId. The parent log is reset to "0" first, so it shows as pending while the items
        /// run.
        /// </summary>
        public void runReDoGoods(string types, string username,int userid, string action, string guid,string cid,string categoryCid,string puhuoId)
        {
            string sessionKey = SqlDataProvider.getAppSessionKey(userid, "taobao");
            // puhuoId is parsed outside the try, so a non-numeric value throws to the caller
            // before any log is changed.
            int puhuoIdNum =int.Parse( puhuoId);
            // For "reDoAddSubGoods" puhuoId is an item's id: the run is that item's.
            Model.PuHuoLog pl = new Model.PuHuoLog(action == "reDoAddSubGoods" ? new Model.PuHuoSubLog(puhuoIdNum).puhuoId.Value : puhuoIdNum);

            pl.addTime = DateTime.Now;
            pl.st = "0";
            pl.endTime = DateTime.Now;
            pl.bak2 = types;
            pl.Update();
            int bak1 = 0;
            try
            {
                // Any other action leaves alist null; the foreach then throws and the outer catch
                // marks the run "-1".
                ArrayList alist = null;
                if (action == "reDoAddGoods")
                {
                    alist = SqlDataProvider.getGoodsGuidByPuHuoId(puhuoId);
                    SqlDataProvider.retorePuhuoIngById(int.Parse(puhuoId));
                }
                else if (action == "reDoAddSubGoods")
                {
                    alist = SqlDataProvider.getGoodsGuidByPuHuoSubId(puhuoId);
                }
                
                foreach (Hashtable htCat in alist)
                {
                    string goods_guid = htCat["goods_guid"].ToString();
                    int subpId = int.Parse(htCat["sid"].ToString());
                    Model.Goods g = new Model.Goods(new Guid(goods_guid));
                    // Seller category key, e.g. userid 5, goods id 12 and supplier 3 give
                    // "5_12_3_etyun"; any other types leaves it empty. It is stored on the sub log
                    // only after an etyun upload.
                    string sellerCatsVal = "";
                    if (types == "taobao")
                    {
                        sellerCatsVal = userid + "_" + g.id + "_" + g.supplier + "_dsld";
                    }
                    else if (types == "etyun")
                    {
                        sellerCatsVal = userid + "_" + g.id + "_" + g.supplier + "_etyun";
                    }

                    Model.PuHuoSubLog subpl = new Model.PuHuoSubLog(subpId);
                    // With no category, an item whose parent log is a "signle" run gets that
                    // parent reloaded and reset, and pl now points at it, so the status writes
                    // below land on that log.
                    if (categoryCid == "")
                    {
                        Model.PuHuoLog mpl = new Model.PuHuoLog(subpl.puhuoId.Value);
                        if (mpl.type == "signle")
                        {
                            pl = new Model.PuHuoLog(subpl.puhuoId.Value);
                            pl.addTime = DateTime.Now;
                            pl.st = "0";
                            pl.endTime = DateTime.Now;
                            pl.bak2 = types;
                            pl.Update();
                        }

                    }
                    // The sub log is reset to pending, with its old message cleared, before the
                    // upload is tried.
                    subpl.updateTime = DateTime.Now;
                    subpl.goodTitle = g.name;
                    subpl.bak1 = "";
                    subpl.st = "0";
                    subpl.types = "taobao";
                    subpl.Update();
                    try
                    {
                        if (types == "etyun")
                        {
                            string rs = UploadItem.uploadItem(goods_guid, g.name, userid, username, cid);

                            subpl.st = rs == "success" ? "1" : "-1";
                            subpl.bak1 = rs;
                            subpl.bak2 = sellerCatsVal;
                            subpl.updateTime = DateTime.Now;
                            subpl.types = "taobao";
                            subpl.Update();
                            // bak1 is never cleared inside the loop, so after one failure every
                            // later item leaves the parent at "-2" even when it succeeds.
                            if (rs != "success")
                            {
                                bak1 = 1;
                            }
                            // The parent status is rewritten after each item, so its last value
                            // covers every item processed so far.
                            pl.st = bak1 == 1 ? "-2" : "1";
                            pl.bak1 = "";
                            pl.endTime = DateTime.Now;
                            pl.Update();

                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from one item marks that item "-1" and the parent "-2", and
                        // the loop goes on to the next item.
                        bak1 = 1;
                        subpl.st = "-1";
                        subpl.bak1 = "上传失败,请重铺";
                        subpl.updateTime = DateTime.Now;
                        subpl.Update();
                        pl.st = "-2";
                        pl.bak1 = "";
                        pl.endTime = DateTime.Now;
                        pl.Update();

                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for failures outside the per-item try, such as a null list or a bad
                // goods_guid or sid; the parent is marked "-1" and the remaining items are
                // skipped.
                pl.st = "-1";
                pl.bak1 = "上传失败,请重铺";
                pl.endTime = DateTime.Now;
                pl.Update();

            }
        }
        /// <summary>
        /// Creates one "batch" log for categoryCid, then adds a pending sub log for each goods row
        /// SqlDataProvider returns for that user and category before uploading it. Add returns the
        /// new row id, which later steps use to reload each row before updating it.
        /// </summary>
        public void runGoods(string types, string username, int userid, string action, string guid, string cid, string categoryCid,string puhuoId)
        {
            string sessionKey = SqlDataProvider.getAppSessionKey(userid, "taobao");
            string category = SqlDataProvider.getGoodsCategoryName(categoryCid);

            Model.PuHuoLog pl = new Model.PuHuoLog();
            pl.userid = userid;
            pl.addTime = DateTime.Now;
            pl.st = "0";
            pl.endTime = DateTime.Now;
            pl.type = "batch";
            pl.val = categoryCid;
            pl.puHuoContent = category + "类目铺货";
            pl.bak2 = types;
            pl.bak3 = cid;
            // pl.Add runs outside the try, so an exception here goes to the caller.
            int puHuoLogId=pl.Add();

            int bak1 = 0;
            try
            {

                ArrayList alist = SqlDataProvider.getGoodsGuidByCid(userid, categoryCid);
                foreach (Hashtable htCat in alist)
                {

                    string goods_guid = htCat["goods_guid"].ToString();
                    Model.Goods g = new Model.Goods(new Guid(goods_guid));
                    string sellerCatsVal = "";
                    if (types == "taobao")
                    {
                        sellerCatsVal = userid + "_" + g.id + "_" + g.supplier + "_dsld";
                    }
                    else if (types == "etyun")
                    {
                        sellerCatsVal = userid + "_" + g.id + "_" + g.supplier + "_etyun";
                    }

                    Model.PuHuoSubLog subpl = new Model.PuHuoSubLog();
                    subpl.puhuoId=puHuoLogId;
                    subpl.goodId = goods_guid;
                    subpl.updateTime = DateTime.Now;
                    subpl.goodTitle = g.name;
                    subpl.st = "0";
                    subpl.types = "taobao";
                    int subPuHuoLogId=subpl.Add();
                    
                    try
                    {
                        if (types == "etyun")
                        {
                            string rs = UploadItem.uploadItem(goods_guid, g.name, userid, username, cid);
                            subpl = new Model.PuHuoSubLog(subPuHuoLogId);
                            subpl.st = rs == "success" ? "1" : "-1";
                            subpl.bak1 = rs;
                            subpl.bak2 = sellerCatsVal;
                            subpl.updateTime = DateTime.Now;
                            subpl.types = "taobao";
                            subpl.Update();
                            // One failed item sets the flag for the rest of the run, so the batch
                            // ends as "-2".
                            if (rs != "success")
                            {
                                bak1 = 1;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        bak1 = 1;
                        subpl = new Model.PuHuoSubLog(subPuHuoLogId);
                        subpl.st = "-1";
                        subpl.bak1 = "上传失败,请重铺";
                        subpl.updateTime = DateTime.Now;
                        subpl.Update();

                    }
                }
                // The batch status is written once, after all items: "1" when none failed and "-2"
                // otherwise; an empty category gives "1".
                pl = new Model.PuHuoLog(puHuoLogId);
                pl.st = bak1 == 1 ? "-2" : "1";
                pl.bak1 = "";
                pl.endTime = DateTime.Now;
                pl.Update();
            }
            catch (Exception ex)
            {
                // Failures outside the per-item try end the batch as "-1" and skip any remaining
                // items.
                pl = new Model.PuHuoLog(puHuoLogId);
                pl.st = "-1";
                pl.bak1 = "上传失败,请重铺";
                pl.endTime = DateTime.Now;
                pl.Update();

            }
        }

        /// <summary>
        /// Lists each goods guid of the comma-separated guid on its own: every guid gets a new
        /// "signle" log and one sub log, and both take the upload result. Blank entries, e.g. from
        /// "a,,b" or a trailing comma, are skipped.
        /// </summary>
        public void run(string types,string username, int userid, string action, string guid,string cid,string categoryCid,string puhuoId)
        {
            string sessionKey=SqlDataProvider.getAppSessionKey(userid,"taobao");
            string[] gs = guid.Split(',');
            foreach (string g in gs)
            {
                if (g.Trim() == "")
                {
                    continue;
                }
                // Any exception outside the inner try, such as a malformed guid or a failed Add,
                // is swallowed and the loop moves on to the next guid; if it comes before pl.Add,
                // nothing is recorded for that guid.
                try
                {
                    Model.Goods gi = new Model.Goods(new Guid(g));

                    string sellerCatsVal = "";
                    if (types == "taobao")
                    {
                        sellerCatsVal = userid + "_" + gi.id + "_" + gi.supplier + "_dsld";
                    }
                    else if (types == "etyun")
                    {
                        sellerCatsVal = userid + "_" + gi.id + "_" + gi.supplier + "_etyun";

                    }
                    Model.PuHuoLog pl = new Model.PuHuoLog();
                    pl.userid = userid;
                    pl.addTime = DateTime.Now;
                    pl.st = "0";
                    pl.endTime = DateTime.Now;
                    pl.type = "signle";
                    pl.val = g;
                    pl.puHuoContent = "单品铺货";
                    pl.bak2 = types;
                    pl.bak3 = cid;

                    int puHuoLogId=pl.Add();

                    Model.PuHuoSubLog subpl = new Model.PuHuoSubLog();
                    subpl.puhuoId=puHuoLogId;
                    subpl.goodId = g;
                    subpl.updateTime = DateTime.Now;
                    subpl.goodTitle = gi.name;
                    subpl.types = types;
                    subpl.st = "0";
                    int subPuHuoLogId=subpl.Add();
                    try
                    {
                        if (types == "etyun")
                        {
                            string rs = UploadItem.uploadItem(g, gi.name, userid, username, cid);

                            pl = new Model.PuHuoLog(puHuoLogId);
                            // Unlike the batch methods, the single log takes the raw result text
                            // and "-1" on failure, never "-2".
                            pl.st = rs == "success" ? "1" : "-1";
                            pl.bak1 = rs;
                            pl.endTime = DateTime.Now;
                            pl.Update();

                            subpl = new Model.PuHuoSubLog(subPuHuoLogId);
                            subpl.st = rs == "success" ? "1" : "-1";
                            subpl.bak1 = rs;
                            subpl.bak2 = sellerCatsVal;
                            subpl.types = types;
                            subpl.updateTime = DateTime.Now;
                            subpl.Update();

                        }
                    }
                    catch (Exception ex)
                    {
                        // Both rows are reloaded by their ids and marked failed with the same
                        // retry message.
                        pl = new Model.PuHuoLog(puHuoLogId);
                        pl.st = "-1";
                        pl.bak1 = "上传失败,请重铺";
                        pl.endTime = DateTime.Now;
                        pl.Update();
                        subpl = new Model.PuHuoSubLog(subPuHuoLogId);
                        subpl.st = "-1";
                        subpl.bak1 = "上传失败,请重铺";
                        subpl.updateTime = DateTime.Now;
                        subpl.Update();


                    }

                }
                catch (Exception ex)
                {

                }
            }

           
        }

    }

}
