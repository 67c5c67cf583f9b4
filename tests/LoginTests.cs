// Job 26: the login banner, fetched by loginImageCall on the sign-in stand-in (scene 0).
using UnityEngine;
using Xunit;

public class LoginTests
{
    [Fact]
    public void BannerLinkCaptionAndPictureComeFromTheServer()
    {
        using (var s = new Session("signIn"))
        {
            string shown = s.Run("wait 1", "show logIm");
            Assert.Contains("link = true", shown);
            Assert.Contains("line = \"Welcome back!", shown);
            Sprite banner = GameObject.Find("logIm").GetComponent<loginImageCall>().spriteIm;
            Assert.Equal(new Rect(0, 0, 8, 4), banner.rect);
        }
    }

    [Fact]
    public void WithoutTheServerTheLinkStaysOff()
    {
        using (var s = new Session("signIn", serverUp: false))
        {
            Assert.Contains("link = false", s.Run("wait 1", "show logIm"));
        }
    }
}
