// Stand-in for the servers the client talks to and that can't be had here: the back office
// (App.config's baseHost), the WeChat micro store (https://shop.example) and the Pinduoduo upload
// API (http://api.pdd-upload.example). One program on ports 80 and 443 of 127.0.0.1 and ::1;
// stubs/start.sh points those host names at this machine, makes the certificate for shop.example
// and starts it from the project root.
// Its data is in the client's MariaDB database (stubs/seed.sql holds its own tables).
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using BackOffice;
using Microsoft.Extensions.FileProviders;

// The connection string and the signing key are the client's own, read from its App.config.
XElement appConfig = XDocument.Load("Product/App.config").Root!;
Db.ConnectionString = appConfig.Element("connectionStrings")!.Element("add")!.Attribute("connectionString")!.Value;
string signKey = appConfig.Element("appSettings")!.Elements("add").First(e => (string?)e.Attribute("key") == "signKey").Attribute("value")!.Value;

var builder = WebApplication.CreateBuilder(args);
var cert = X509Certificate2.CreateFromPemFile("/usr/local/share/ca-certificates/shop.example.crt", "/etc/ssl/private/shop.example.key");
builder.WebHost.ConfigureKestrel(kestrel =>
{
    foreach (IPAddress ip in new[] { IPAddress.Loopback, IPAddress.IPv6Loopback })
    {
        kestrel.Listen(ip, 80);
        kestrel.Listen(ip, 443, listen => listen.UseHttps(cert));
    }
});
var app = builder.Build();
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.GetFullPath("stubs/BackOffice/img")),
    RequestPath = "/img",
});
BackOfficeApi.Map(app, signKey);
Stores.Map(app);
app.Run();
