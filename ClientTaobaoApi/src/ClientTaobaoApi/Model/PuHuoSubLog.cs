using System;
using System.Collections;
using ClientTaobaoApi.API;

namespace ClientTaobaoApi.Model
{
    /// <summary>
    /// 铺货商品记录：一次铺货中的每个商品一行
    /// </summary>
    public class PuHuoSubLog
    {
        public int id { get; set; }
        public int? puhuoId { get; set; }
        public string goodId { get; set; }
        public DateTime? updateTime { get; set; }
        public string goodTitle { get; set; }
        public string st { get; set; }
        public string types { get; set; }
        public string bak1 { get; set; }
        public string bak2 { get; set; }

        public PuHuoSubLog()
        {
        }

        /// <summary>
        /// 按 id 读取；没有这一行时只留 id
        /// </summary>
        public PuHuoSubLog(int id)
        {
            this.id = id;
            ArrayList list = SqlDataProvider.getList("select * from PuHuoSubLog where id=@p0", id);
            if (list.Count == 0)
            {
                return;
            }
            Hashtable row = (Hashtable)list[0];
            puhuoId = row["puhuoId"] as int?;
            goodId = row["goodId"] as string;
            updateTime = row["updateTime"] as DateTime?;
            goodTitle = row["goodTitle"] as string;
            st = row["st"] as string;
            types = row["types"] as string;
            bak1 = row["bak1"] as string;
            bak2 = row["bak2"] as string;
        }

        public int Add()
        {
            id = SqlDataProvider.executeInsert("insert into PuHuoSubLog(puhuoId, goodId, updateTime, goodTitle, st, types, bak1, bak2) values(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                puhuoId, goodId, updateTime, goodTitle, st, types, bak1, bak2);
            return id;
        }

        public void Update()
        {
            SqlDataProvider.executeNonQuery("update PuHuoSubLog set puhuoId=@p0, goodId=@p1, updateTime=@p2, goodTitle=@p3, st=@p4, types=@p5, bak1=@p6, bak2=@p7 where id=@p8",
                puhuoId, goodId, updateTime, goodTitle, st, types, bak1, bak2, id);
        }
    }
}
