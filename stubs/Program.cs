// Stand-ins for the outside servers that Micro.servicios talks to and that can't be had here: SQL Server
// (ServidorSql.cs) and, over HTTP, the registry/payments REST API, AuraPortal and SINPE (ServidoresHttp.cs).
// Usage: dotnet run --project stubs -- <schema.sql> <datos.sql> <datos.json> <store folder>
using System.Text.Json.Nodes;
using Stubs;

JsonNode datos = JsonNode.Parse(File.ReadAllText(args[2]));
JsonNode sql = datos["sql"];
var servidorSql = new ServidorSql(args[0], args[1], (string)sql["usuario"], (string)sql["clave"]);
_ = servidorSql.Escuchar((int)sql["puerto"]);

WebApplicationBuilder builder = WebApplication.CreateBuilder();
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.UseUrls("http://127.0.0.1:" + (int)datos["http"]["puerto"]);
WebApplication app = builder.Build();
ServidoresHttp.Mapear(app, datos, args[3]);
Console.WriteLine("Stand-ins listos: SQL Server en 127.0.0.1:" + sql["puerto"] + ", HTTP en 127.0.0.1:" + datos["http"]["puerto"]);
app.Run();
