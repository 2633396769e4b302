/*
 * Round-trips text through RsaCryptoHelper's encrypt, decrypt, sign and verify methods using PEM
 * files, their base64 DER bodies and freshly generated XML key pairs. The key files are read once
 * from a Keys folder beside the test binaries. Each signature test also checks that a
 * one-character change to the text makes verification return false.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Xunit;

public class RsaCryptoHelperTests
{
    private static readonly string PemPrivate = Read("private.pem");
    private static readonly string PemRsaPrivate = Read("rsa_private.pem");
    private static readonly string PemPublic = Read("public.pem");
    /// <summary>
    /// Static initializers run in textual order, so the PEM fields are already loaded when Body
    /// reads them.
    /// </summary>
    private static readonly string DerPrivate = Body(PemPrivate);
    private static readonly string DerRsaPrivate = Body(PemRsaPrivate);
    private static readonly string DerPublic = Body(PemPublic);

    private static string Read(string name)
    {
        return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Keys", name));
    }

    // The base64 DER between a PEM's header lines.
    private static string Body(string pem)
    {
        // Trimming each line drops a trailing '\r', so CRLF files give the same base64 as LF
        // files.
        return string.Concat(pem.Split('\n').Where(line => !line.StartsWith("-----")).Select(line => line.Trim()));
    }

    [Fact]
    public void Base64DerKeysRoundTrip()
    {
        string encrypted = RsaCryptoHelper.EncryptText(DerPublic, "密文 text", "utf-8");
        Assert.Equal("密文 text", RsaCryptoHelper.DecryptText(DerPrivate, encrypted, "utf-8"));
        // One ciphertext must decrypt with both private key files, so they hold the same key pair.
        Assert.Equal("密文 text", RsaCryptoHelper.DecryptText(DerRsaPrivate, encrypted, "utf-8"));
    }

    [Fact]
    public void XmlKeysRoundTrip()
    {
        var rsa = new RSACryptoServiceProvider(1024);
        string encrypted = RsaCryptoHelper.EncryptTextWithXmlKey(rsa.ToXmlString(false), "密文 text", "utf-8");
        Assert.Equal("密文 text", RsaCryptoHelper.DecryptTextWithXmlKey(rsa.ToXmlString(true), encrypted, "utf-8"));
    }

    [Fact]
    public void PemKeysRoundTripLongTextInPieces()
    {
        string text = string.Concat(Enumerable.Repeat("长文本 long text ", 10));
        string encrypted = RsaCryptoHelper.EncryptLongText(PemPublic, text, "utf-8");
        // The UTF-8 text is 200 bytes (10 repeats of 20 bytes), and it is expected to come out as
        // exactly three non-empty lines, one per encrypted piece.
        Assert.Equal(3, encrypted.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length);
        Assert.Equal(text, RsaCryptoHelper.DecryptLongText(PemPrivate, encrypted, "utf-8"));
        Assert.Equal(text, RsaCryptoHelper.DecryptLongText(PemRsaPrivate, encrypted, "utf-8"));
    }

    [Fact]
    public void SignaturesVerifyWithEachKeyFormAndFailForAChangedText()
    {
        string signed = RsaCryptoHelper.SignTextWithKey("签名", DerPrivate, "SHA1", "utf-8");
        Assert.True(RsaCryptoHelper.VerifyTextWithKey("签名", DerPublic, signed, "SHA1", "utf-8"));
        Assert.False(RsaCryptoHelper.VerifyTextWithKey("签名!", DerPublic, signed, "SHA1", "utf-8"));

        signed = RsaCryptoHelper.SignTextWithPemKey("签名", PemRsaPrivate, "SHA1", "utf-8");
        Assert.True(RsaCryptoHelper.VerifyTextWithPemKey("签名", PemPublic, signed, "SHA1", "utf-8"));
        Assert.False(RsaCryptoHelper.VerifyTextWithPemKey("签名!", PemPublic, signed, "SHA1", "utf-8"));

        var rsa = new RSACryptoServiceProvider(1024);
        // ToXmlString(true) includes the private parameters for signing, while ToXmlString(false)
        // exports only the public ones for verifying.
        signed = RsaCryptoHelper.SignTextWithXmlKey("签名", rsa.ToXmlString(true), "SHA1", "utf-8");
        Assert.True(RsaCryptoHelper.VerifyTextWithXmlKey("签名", rsa.ToXmlString(false), signed, "SHA1", "utf-8"));
        Assert.False(RsaCryptoHelper.VerifyTextWithXmlKey("签名!", rsa.ToXmlString(false), signed, "SHA1", "utf-8"));
    }

    [Fact]
    public void Md5SignatureVerifies()
    {
        string signed = RsaCryptoHelper.SignTextWithKey("签名", DerPrivate, "MD5", "utf-8");
        // This verifier takes the key before the text, unlike the other Verify methods, and checks
        // a signature made with "MD5" by the generic signer.
        Assert.True(RsaCryptoHelper.VerifyMd5Signature(DerPublic, "签名", signed, "utf-8"));
        Assert.False(RsaCryptoHelper.VerifyMd5Signature(DerPublic, "签名!", signed, "utf-8"));
    }
}
