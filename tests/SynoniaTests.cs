/*
 * Integration tests exercise the settings store, the API requests, the upload helper, media length
 * reading and Word reading against a local server started once for the test class. ServerFixture
 * records the address the server actually bound and writes it into the ServerUrl setting, so
 * RequestApi and AliyunOssUtil calls reach that server. Dispose restores the earlier setting and
 * stops the server. A test that changes ServerUrl puts the fixture's address back in a finally
 * block, because the setting is read globally through UserInfo.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Microsoft.AspNetCore.Builder;
using NAudio.Wave;
using Newtonsoft.Json.Linq;
using synonia.Api;
using synonia.Utils;
using System.Net;
using System.Net.Sockets;
using Xunit;

// Starts the stand-in server on a free loopback port and points ServerUrl at it.
public class ServerFixture : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so this captures the value before the
    /// constructor overwrites it, and Dispose can restore it.
    /// </summary>
    private readonly string oldServerUrl = UserInfo.GetSettingString("ServerUrl");
    private readonly WebApplication server;
    public readonly string ServerUrl;

    public ServerFixture()
    {
        server = StubServer.Server.Start(new[] { "--urls", "http://127.0.0.1:0", "--files", Directory.CreateTempSubdirectory().FullName });
        // Port 0 lets the OS choose a free port, so the real address is taken from Urls rather
        // than from the arguments.
        ServerUrl = server.Urls.First();
        UserInfo.UpdateSettingString("ServerUrl", ServerUrl);
    }

    public void Dispose()
    {
        UserInfo.UpdateSettingString("ServerUrl", oldServerUrl);
        // Dispose is synchronous, so it blocks here until the server has stopped.
        server.StopAsync().Wait();
    }
}

public class SynoniaTests : IClassFixture<ServerFixture>
{
    private readonly ServerFixture fixture;

    public SynoniaTests(ServerFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public void SettingWrittenIsReadBackFromTheFileAndUnwrittenKeyReadsEmpty()
    {
        UserInfo.UpdateSettingString("text", "配音文本");

        Assert.Equal("配音文本", UserInfo.GetSettingString("text"));
        Assert.Contains("配音文本", File.ReadAllText(Path.Combine(UserInfo.Folder, "settings.json")));
        // The GUID suffix gives a key that no run has written, so this checks the empty-string
        // default for a missing key.
        Assert.Equal("", UserInfo.GetSettingString("never-written-" + Guid.NewGuid()));
    }

    [Fact]
    public async Task GrayControlGivesServerVersionAndMinusOneWhenNoServerAnswers()
    {
        JObject answer = await RequestApi.GrayControl(null);
        Assert.Equal("0", answer["status"].ToString());
        // Only the part before the first '|' is compared, so anything after it in the answer does
        // not affect the test.
        Assert.Equal("1.2.3", answer["newversioncode"].ToString().Split('|')[0]);

        // The listener takes a free port and stops at once, leaving a port with nothing listening,
        // so the request cannot connect.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int deadPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        UserInfo.UpdateSettingString("ServerUrl", "http://127.0.0.1:" + deadPort);
        try
        {
            // GrayControl is expected to turn the connection failure into status -1 instead of
            // throwing.
            Assert.Equal("-1", (await RequestApi.GrayControl(null))["status"].ToString());
        }
        finally
        {
            UserInfo.UpdateSettingString("ServerUrl", fixture.ServerUrl);
        }
    }

    [Fact]
    public async Task VideoParseFindsTheLinkInAShareText()
    {
        JObject parsed = await RequestApi.VideoParse(new JObject { { "url", "看看这个视频 https://v.example.com/s/AbC12/ 复制此链接" } });
        Assert.Equal("200", parsed["code"].ToString());
        Assert.Equal("https://v.example.com/s/AbC12/", parsed["data"]["url"].ToString());

        JObject noLink = await RequestApi.VideoParse(new JObject { { "url", "没有链接的文本" } });
        // The ?. lets an answer with no code field pass; only a code of 200 fails the test.
        Assert.NotEqual("200", noLink["code"]?.ToString());
    }

    [Fact]
    public async Task UploadedFileIsServedAtTheReturnedAddress()
    {
        string path = Path.GetTempFileName();
        // Sixteen random bytes make the uploaded content unique to this run.
        byte[] bytes = Guid.NewGuid().ToByteArray();
        File.WriteAllBytes(path, bytes);

        Uri uri = AliyunOssUtil.upload("web2/music/2026/12/13/1.mp3", path);

        Assert.StartsWith(fixture.ServerUrl, uri.ToString());
        // The bytes served at the returned URI must match the uploaded file exactly.
        Assert.Equal(bytes, await new HttpClient().GetByteArrayAsync(uri));
    }

    [Fact]
    public void VideoTimeOfAWaveIsItsLength()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");
        using (WaveFileWriter writer = new WaveFileWriter(path, new WaveFormat(8000, 16, 1)))
        {
            // At 8000 samples per second, 2 bytes per mono sample, for 3 seconds, the data is
            // 8000*2*3 = 48000 bytes of silence.
            writer.Write(new byte[8000 * 2 * 3], 0, 8000 * 2 * 3);
        }

        Assert.Equal(3, MediaInfo.GetVideoTime(path));
    }

    [Fact]
    public void DocxParagraphsAreReadInOrderAndABinaryDocThrows()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
        using (WordprocessingDocument document = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
        {
            document.AddMainDocumentPart().Document = new Document(new Body(
                new Paragraph(new Run(new Text("第一段"))),
                new Paragraph(new Run(new Text("第二段")))));
        }

        // The paragraphs are expected in document order, joined by Environment.NewLine.
        Assert.Equal("第一段" + Environment.NewLine + "第二段", ReadDocxUtil.ReadFileContentDoc(path));

        string doc = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
        File.WriteAllBytes(doc, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
        // These eight bytes alone are not a readable .docx, so the reader is expected to throw;
        // any exception type passes.
        Assert.ThrowsAny<Exception>(() => ReadDocxUtil.ReadFileContentDoc(doc));
    }
}
