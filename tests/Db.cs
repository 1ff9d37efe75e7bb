using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClientTaobaoApi.API;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The seeded data the tests run on (stubs/seed.sql) and a clean log for each test.
/// </summary>
public abstract class DbTest
{
    public const int UserId = 1;
    public const string Dress = "6f1c2d3e-0001-4a00-8000-000000000001";
    public const string Cardigan = "6f1c2d3e-0002-4a00-8000-000000000002";
    public const string Shirt = "6f1c2d3e-0003-4a00-8000-000000000003";

    static DbTest()
    {
        // Under Mono, once System.Web is loaded the test domain's settings read empty: the
        // program reads them first, as it does when it starts.
        Assert.NotNull(config.baseHost);
    }

    protected DbTest()
    {
        SqlDataProvider.executeNonQuery("delete from PuHuoLog; delete from PuHuoSubLog; delete from PuhuoErrLog; delete from AppSessionKey; delete from StoreItem; delete from BoZxReg; update BoUser set puhuoNum=0");
    }

    protected static List<Hashtable> Runs()
    {
        return SqlDataProvider.getList("select * from PuHuoLog order by id").Cast<Hashtable>().ToList();
    }

    protected static List<Hashtable> StoreItems(string store)
    {
        return SqlDataProvider.getList("select * from StoreItem where store=@p0 order by id", store).Cast<Hashtable>().ToList();
    }

    /// <summary>
    /// A form field of an item as the store received it.
    /// </summary>
    protected static string Field(Hashtable storeItem, string key)
    {
        return (string)Newtonsoft.Json.Linq.JObject.Parse((string)storeItem["form"])[key];
    }

    protected static List<Hashtable> Items(object puhuoId)
    {
        return SqlDataProvider.getList("select * from PuHuoSubLog where puhuoId=@p0 order by id", puhuoId).Cast<Hashtable>().ToList();
    }
}
