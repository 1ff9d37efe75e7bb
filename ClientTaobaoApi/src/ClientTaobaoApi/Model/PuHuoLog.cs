using System;
using System.Collections;
using ClientTaobaoApi.API;

namespace ClientTaobaoApi.Model
{
    /// <summary>
    /// 铺货记录：每次铺货一行，st 为 "0" 进行中、"1" 完成、"-1" 失败、"-2" 部分失败
    /// </summary>
    public class PuHuoLog
    {
        public int id { get; set; }
        public int? userid { get; set; }
        public DateTime? addTime { get; set; }
        public string st { get; set; }
        public DateTime? endTime { get; set; }
        public string type { get; set; }
        public string val { get; set; }
        public string puHuoContent { get; set; }
        public string bak1 { get; set; }
        public string bak2 { get; set; }
        public string bak3 { get; set; }

        public PuHuoLog()
        {
        }

        /// <summary>
        /// 按 id 读取；没有这一行时只留 id
        /// </summary>
        public PuHuoLog(int id)
        {
            this.id = id;
            ArrayList list = SqlDataProvider.getList("select * from PuHuoLog where id=@p0", id);
            if (list.Count == 0)
            {
                return;
            }
            Hashtable row = (Hashtable)list[0];
            userid = row["userid"] as int?;
            addTime = row["addTime"] as DateTime?;
            st = row["st"] as string;
            endTime = row["endTime"] as DateTime?;
            type = row["type"] as string;
            val = row["val"] as string;
            puHuoContent = row["puHuoContent"] as string;
            bak1 = row["bak1"] as string;
            bak2 = row["bak2"] as string;
            bak3 = row["bak3"] as string;
        }

        public int Add()
        {
            id = SqlDataProvider.executeInsert("insert into PuHuoLog(userid, addTime, st, endTime, type, val, puHuoContent, bak1, bak2, bak3) values(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                userid, addTime, st, endTime, type, val, puHuoContent, bak1, bak2, bak3);
            return id;
        }

        public void Update()
        {
            SqlDataProvider.executeNonQuery("update PuHuoLog set userid=@p0, addTime=@p1, st=@p2, endTime=@p3, type=@p4, val=@p5, puHuoContent=@p6, bak1=@p7, bak2=@p8, bak3=@p9 where id=@p10",
                userid, addTime, st, endTime, type, val, puHuoContent, bak1, bak2, bak3, id);
        }
    }
}
