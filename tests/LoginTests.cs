// The login banner, fetched by loginImageCall on the sign-in stand-in (scene 0).
using Xunit;

/// <summary>
/// Checks what sign-in puts in logIm after one second: with the stub server up, the link is on and
/// the caption and an 8x4 sprite arrive; with it stopped, the link stays false.
/// </summary>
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
            Assert.Contains("spriteIm = (Sprite 8x4)", shown);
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
