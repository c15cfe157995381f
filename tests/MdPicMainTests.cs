/*
 * xUnit tests call the static MdPicMain methods directly and write small files into the working
 * directory. They cover a settings round trip, offline embedding, an upload checked under the temp
 * folder, and refusal when no storage is configured.
 */
using System;
using System.IO;
using PicUploadQiniu;
using Xunit;

public class MdPicMainTests
{
    [Fact]
    public void SettingsAreRestored()
    {
        MdPicMain.SaveConfig(new TmdPicConfig { HTML = true, qiniuConfig = new QiniuConfig { URL = "u" } }, "settings");
        var config = MdPicMain.ReadConfig("settings");
        Assert.True(config.HTML && config.qiniuConfig.URL == "u");
    }

    [Fact]
    public void OfflineEmbeds()
    {
        File.WriteAllText("off.png", "x");
        var content = MdPicMain.MakeContent(new TmdPicConfig { OFFINE = true, HTML = true }, new[] { "off.png" });
        // The one-byte text "x" encodes to eA==. The expected string has the Markdown line first,
        // then the HTML line.
        Assert.Equal("![off.png](data:image/png;base64,eA==)\n<img src=\"data:image/png;base64,eA==\" alt=\"off.png\" />\n", content);
        Assert.True(File.Exists("off.png"));
    }

    [Fact]
    public void OnlineUploads()
    {
        File.WriteAllText("on.png", "x");
        var qiniu = new QiniuConfig { SCOPE = "bucket", AK = "a", SK = "s", URL = "u" };
        Assert.Equal("![on.png](u/on.png)\n", MdPicMain.MakeContent(new TmdPicConfig { qiniuConfig = qiniu }, new[] { "on.png" }));
        // The upload writes to the temp folder under the bucket name, using the file name as its
        // key.
        Assert.Equal("x", File.ReadAllText(Path.GetTempPath() + "bucket/on.png"));
        // NORMAL was left unset, so the uploaded source is expected to be deleted.
        Assert.False(File.Exists("on.png"));
    }

    [Fact]
    public void OnlineNeedsStorage()
    {
        File.WriteAllText("none.png", "x");
        Assert.Throws<InvalidOperationException>(() => MdPicMain.MakeContent(new TmdPicConfig(), new[] { "none.png" }));
        // The exception comes before any file is touched, so the file must survive.
        Assert.True(File.Exists("none.png"));
    }
}
