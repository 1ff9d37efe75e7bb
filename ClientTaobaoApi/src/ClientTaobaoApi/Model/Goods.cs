using System;
using System.Collections;
using ClientTaobaoApi.API;

namespace ClientTaobaoApi.Model
{
    /// <summary>
    /// 后台商品
    /// </summary>
    public class Goods
    {
        public int id { get; set; }
        public string supplier { get; set; }
        public string name { get; set; }
        public decimal price { get; set; }
        public decimal mktprice { get; set; }
        public int store { get; set; }
        public string intro { get; set; }

        /// <summary>
        /// 按 guid 读取；没有这件商品时抛出异常
        /// </summary>
        public Goods(Guid guid)
        {
            ArrayList list = SqlDataProvider.getList("select id, supplier, name, price, mktprice, store, intro from Goods where guid=@p0", guid.ToString());
            if (list.Count == 0)
            {
                throw new ArgumentException("商品不存在：" + guid);
            }
            Hashtable row = (Hashtable)list[0];
            id = (int)row["id"];
            supplier = row["supplier"] as string;
            name = row["name"] as string;
            price = (decimal)row["price"];
            mktprice = (decimal)row["mktprice"];
            store = (int)row["store"];
            intro = row["intro"] as string;
        }
    }
}
