using System;
using System.Collections;
using System.Configuration;
using MySqlConnector;

namespace ClientTaobaoApi.API
{
    /// <summary>
    /// 铺货记录、商品与授权的数据访问
    /// </summary>
    public static class SqlDataProvider
    {
        private static string connectionString = ConfigurationManager.ConnectionStrings["backend"].ConnectionString;

        #region 铺货记录
        /// <summary>
        /// 用户是否有进行中("0")的类目铺货
        /// </summary>
        public static bool checkBatchPuhuoIsExsit(int userid)
        {
            return Convert.ToInt32(executeScalar("select count(*) from PuHuoLog where userid=@p0 and type='batch' and st='0'", userid)) > 0;
        }

        /// <summary>
        /// 用户进行中("0")的单品铺货数
        /// </summary>
        public static int getSignlePuhuoNum(int userid)
        {
            return Convert.ToInt32(executeScalar("select count(*) from PuHuoLog where userid=@p0 and type='signle' and st='0'", userid));
        }

        /// <summary>
        /// 程序关闭时留下的进行中铺货记为失败
        /// </summary>
        public static void resetUserPuhuoLog(int userid)
        {
            executeNonQuery("update PuHuoSubLog s join PuHuoLog p on s.puhuoId=p.id set s.st='-1', s.bak1='上传失败,请重铺' where p.userid=@p0 and s.st='0'", userid);
            executeNonQuery("update PuHuoLog set st='-1', bak1='上传失败,请重铺' where userid=@p0 and st='0'", userid);
        }

        public static ArrayList getGoodsGuidByPuHuoId(string puhuoId)
        {
            return getList("select goodId as goods_guid, id as sid from PuHuoSubLog where puhuoId=@p0", puhuoId);
        }

        public static ArrayList getGoodsGuidByPuHuoSubId(string puhuoSubId)
        {
            return getList("select goodId as goods_guid, id as sid from PuHuoSubLog where id=@p0", puhuoSubId);
        }

        /// <summary>
        /// 铺货记录及其商品恢复为进行中("0")
        /// </summary>
        public static void retorePuhuoIngById(int puhuoId)
        {
            executeNonQuery("update PuHuoLog set st='0' where id=@p0", puhuoId);
            executeNonQuery("update PuHuoSubLog set st='0' where puhuoId=@p0", puhuoId);
        }

        /// <summary>
        /// 每次上传的回复记一行
        /// </summary>
        public static void LogPuhuoErr(string platform, int userid, string goods_guid, string title, string reply)
        {
            executeNonQuery("insert into PuhuoErrLog(platform, userid, goods_guid, title, reply, addTime) values(@p0, @p1, @p2, @p3, @p4, now())", platform, userid, goods_guid, title, reply);
        }
        #endregion

        #region 商品与授权
        public static string getAppSessionKey(int userid, string type)
        {
            return Convert.ToString(executeScalar("select sessionKey from AppSessionKey where userid=@p0 and type=@p1 order by id desc limit 1", userid, type));
        }

        public static string getGoodsCategoryName(string cid)
        {
            return Convert.ToString(executeScalar("select name from GoodsCategory where cid=@p0", cid));
        }

        public static ArrayList getGoodsGuidByCid(int userid, string cid)
        {
            return getList("select guid as goods_guid from Goods where userid=@p0 and cid=@p1 order by id", userid, cid);
        }
        #endregion

        #region 执行 SQL
        private static MySqlCommand createCommand(MySqlConnection conn, string sql, object[] values)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        public static int executeNonQuery(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                return createCommand(conn, sql, values).ExecuteNonQuery();
            }
        }

        public static object executeScalar(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                return createCommand(conn, sql, values).ExecuteScalar();
            }
        }

        /// <summary>
        /// 插入一行，返回自增 id
        /// </summary>
        public static int executeInsert(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                MySqlCommand cmd = createCommand(conn, sql, values);
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
        }

        /// <summary>
        /// 每行一个 Hashtable，键为列名，空值为 null
        /// </summary>
        public static ArrayList getList(string sql, params object[] values)
        {
            ArrayList list = new ArrayList();
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                using (MySqlDataReader reader = createCommand(conn, sql, values).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Hashtable row = new Hashtable();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        list.Add(row);
                    }
                }
            }
            return list;
        }
        #endregion
    }
}
