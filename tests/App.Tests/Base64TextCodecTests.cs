/*
 * Tests Base64TextCodec: text goes through a code page's bytes to Base64 and back, failures give
 * fallback values instead of exceptions, and code pages and encoding names are looked up both
 * ways.
 */
using Xunit;

public class Base64TextCodecTests
{
    private readonly Base64TextCodec codec = new Base64TextCodec();

    [Fact]
    public void RoundTripsInACodePage()
    {
        string encoded = codec.EncodeBase64(936, "中文");
        Assert.Equal("1tDOxA==", encoded);
        Assert.Equal("中文", codec.DecodeBase64(936, encoded));
    }

    [Fact]
    public void FailuresGiveEmptyOrTheInput()
    {
        // -1 names no code page, so encoding gives empty text; input that is not Base64 comes back
        // unchanged.
        Assert.Equal("", codec.EncodeBase64(-1, "text"));
        Assert.Equal("not base64!", codec.DecodeBase64(65001, "not base64!"));
    }

    [Fact]
    public void CodePagesAndNamesAreLookedUpBothWays()
    {
        Assert.Equal(65001, codec.GetCodePageByName("UTF-8"));
        Assert.Equal(-1, codec.GetCodePageByName("no-such-encoding"));
        Assert.Equal("utf-8", codec.GetEncodingNameByCodePage(65001));
        Assert.Equal("", codec.GetEncodingNameByCodePage(123456));
    }
}
