// Stand-in for the app's remote services, on the paths of APP's addresses: version control,
// short-video link parsing, the QR sign-in (a plain stand-in of the sign-in service: a GET of
// the printed scan address stands for the phone's scan), the ad event, and an object store and
// file host for everything else. A PUT of an object with no .txt beside its key gets a copy of
// the transcript (.txt) of a hosted file with the very same bytes, if there is one: so the app's
// upload of a local file under a fresh key finds the transcript put beside that file in the
// files folder. Options: --urls, --version, --notes, --files. See the README.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.StaticFiles;
using QRCoder;

namespace StubServer;

public static class Server
{
    public static WebApplication Start(string[] args)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        WebApplication app = builder.Build();
        string version = app.Configuration["version"] ?? "1.2.3";
        string notes = app.Configuration["notes"] ?? "";
        string files = Path.GetFullPath(app.Configuration["files"] ?? "files");
        // ticket -> the signed-in account, null until the scan
        var logins = new ConcurrentDictionary<string, JsonObject?>();

        app.MapPost("/win/grayControl", () => new JsonObject { ["status"] = "0", ["AnchorDetailVersion"] = "1", ["newversioncode"] = version + "|" + notes });

        app.MapPost("/win/videoParse", (JsonObject body) =>
        {
            Match link = Regex.Match(body["url"]?.ToString() ?? "", "https?://[!-~]+");
            return link.Success
                ? Results.Json(new { code = "200", data = new { url = link.Value } })
                : Results.Json(new { code = "400", msg = "no link in the text" });
        });

        app.MapPost("/win/wxLoginQrcode", (HttpRequest request) =>
        {
            string ticket = Guid.NewGuid().ToString("N");
            string server = request.Scheme + "://" + request.Host;
            logins[ticket] = null;
            Console.WriteLine("scan address: " + server + "/scan/" + ticket + "?userid=...&userName=...&vipStatus=1&isinsvip=0");
            return new { status = "0", ticket, qrcode = server + "/qrcode/" + ticket + ".png" };
        });

        app.MapGet("/qrcode/{ticket}.png", (HttpRequest request, string ticket) =>
            Results.File(PngByteQRCodeHelper.GetQRCode(request.Scheme + "://" + request.Host + "/scan/" + ticket, QRCodeGenerator.ECCLevel.M, 10), "image/png"));

        app.MapGet("/scan/{ticket}", (HttpRequest request, string ticket) =>
        {
            if (!logins.ContainsKey(ticket))
            {
                return Results.NotFound("unknown ticket");
            }
            var account = new JsonObject();
            foreach (var field in request.Query)
            {
                account[field.Key] = field.Value.ToString();
            }
            logins[ticket] = account;
            return Results.Text("signed in");
        });

        app.MapPost("/win/wxLoginStatus", (JsonObject body) =>
        {
            logins.TryGetValue(body["ticket"]?.ToString() ?? "", out JsonObject? account);
            return account == null
                ? new JsonObject { ["status"] = "1" }
                : new JsonObject { ["status"] = "0", ["data"] = account.DeepClone() };
        });

        app.MapPost("/bizad/ad/winpyeEvent", () => new { status = "0" });

        app.MapPut("/{**path}", async (HttpRequest request, string path) =>
        {
            string file = Path.Combine(files, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file)!);
            using (FileStream stream = File.Create(file))
            {
                await request.Body.CopyToAsync(stream);
            }
            // An upload made under a fresh key takes the transcript of a hosted file with the same bytes.
            string transcript = Path.ChangeExtension(file, ".txt");
            if (!File.Exists(transcript))
            {
                byte[] bytes = File.ReadAllBytes(file);
                string? same = Directory.EnumerateFiles(files, "*", SearchOption.AllDirectories).FirstOrDefault(other =>
                    Path.ChangeExtension(other, ".txt") != other && File.Exists(Path.ChangeExtension(other, ".txt"))
                    && new FileInfo(other).Length == bytes.Length && File.ReadAllBytes(other).AsSpan().SequenceEqual(bytes));
                if (same != null)
                {
                    File.Copy(Path.ChangeExtension(same, ".txt"), transcript);
                }
            }
            return Results.Ok();
        });

        app.MapGet("/{**path}", (string path) =>
        {
            string file = Path.Combine(files, path);
            if (!File.Exists(file))
            {
                return Results.NotFound();
            }
            new FileExtensionContentTypeProvider().TryGetContentType(file, out string? type);
            return Results.File(file, type ?? "application/octet-stream");
        });

        app.Start();
        return app;
    }
}
