  /*
   * Wraps RSACryptoServiceProvider to encrypt, decrypt, sign and verify strings. Each static
   * method builds its own provider and loads a key through RsaKeyLoader (plain or PEM forms) or
   * FromXmlString. It then turns the text into bytes with a named encoding and exchanges binary
   * results as Base64. Encryption and decryption pass false for fOAEP, which selects PKCS#1 v1.5
   * padding, so both sides must use the same setting. No state is kept between calls.
   */
  using System;
  using System.Security.Cryptography;
  using System.Text;
  
  /// <summary>
  /// 字符串加解密、签名与验签
  /// </summary>
  public sealed class RsaCryptoHelper
  {
    /// <summary>
    /// 初始化
    /// </summary>
    public RsaCryptoHelper()
    {
    }

    #region 使用公匙、密匙加解密字符串
    /// <summary>
    /// 加密字符串
    /// </summary>
    /// <param name="publicKey">公匙</param>
    /// <param name="encryptString">待加密的字符串</param>
    /// <param name="encoding">字符编码</param>
    /// <returns>加密后的字符串-用Base64编码</returns>
    public static string EncryptText(string publicKey,string encryptString,string encoding)
    {
      var rsa = new RSACryptoServiceProvider();
      //设置公匙
      RsaKeyLoader.LoadPublicKey(rsa,publicKey);
      var encbuffer = Encoding.GetEncoding(encoding).GetBytes(encryptString);
      // With PKCS#1 v1.5 padding, the plaintext can be at most the key size in bytes minus 11. For
      // a 1024-bit key that is 117 bytes; longer input makes Encrypt throw CryptographicException.
      return Convert.ToBase64String(rsa.Encrypt(encbuffer,false));
    }

    /// <summary>
    /// 加密字符串
    /// </summary>
    /// <param name="publicKey">公匙(XML格式)</param>
    /// <param name="encryptString">待加密的字符串</param>
    /// <param name="encoding">字符编码</param>
    /// <returns>加密后的字符串-用Base64编码</returns>
    public static string EncryptTextWithXmlKey(string publicKey,string encryptString,string encoding)
    {
      var rsa = new RSACryptoServiceProvider();
      // The key must be an RSAKeyValue XML string. Malformed XML throws before any encryption.
      rsa.FromXmlString(publicKey);

      var    encbuffer = Encoding.GetEncoding(encoding).GetBytes(encryptString);
      return Convert.ToBase64String(rsa.Encrypt(encbuffer,false));
    }

    /// <summary>
    /// 解密字符串
    /// </summary>
    /// <param name="privateKey">私匙</param>
    /// <param name="decryptString">待解密的字符串，用Base64编码</param>
    /// <param name="encoding">字符编码</param>
    /// <returns>解密后的字符串</returns>
    public static string DecryptText(string privateKey,string decryptString,string encoding)
    {
      var rsa = new RSACryptoServiceProvider();
      //设置私匙
      RsaKeyLoader.LoadPrivateKey(rsa,privateKey);

      var decbuffer    = Convert.FromBase64String(decryptString);
      // This must match the padding used by the encrypting side. A mismatched key or padding
      // throws CryptographicException.
      var decbyteArray = rsa.Decrypt(decbuffer,false);

      // The encoding name must be the one used when encrypting, or the decoded text will differ
      // from the original.
      return Encoding.GetEncoding(encoding).GetString(decbyteArray);
    }

    /// <summary>
    /// 解密字符串
    /// </summary>
    /// <param name="privateKey">私匙(XML格式)</param>
    /// <param name="decryptString">待解密的字符串，用Base64编码</param>
    /// <param name="encoding">字符编码</param>
    /// <returns>解密后的字符串</returns>
    public static string DecryptTextWithXmlKey(string privateKey,string decryptString,string encoding)
    {
      var rsa = new RSACryptoServiceProvider();

      rsa.FromXmlString(privateKey);

      var    decbuffer = Convert.FromBase64String(decryptString);
      var    decbyteArray = rsa.Decrypt(decbuffer,false);
      return Encoding.GetEncoding(encoding).GetString(decbyteArray);
    }
    #endregion

    #region 使用PEM格式的公匙、密匙分段加解密长字符串
    /// <summary>
    /// 分段加密长字符串
    /// </summary>
    /// <param name="publicKey">公匙(PEM格式)</param>
    /// <param name="encryptString">待加密的字符串</param>
    /// <param name="encoding">字符编码(未使用，按Unicode编码)</param>
    /// <returns>加密后的字符串-每段用Base64编码</returns>
    public static string EncryptLongText(string publicKey,string encryptString, string encoding) {
      var rsa = new RSACryptoServiceProvider();
      RsaKeyLoader.LoadPemPublicKey(rsa, publicKey);
      // Each chunk is 50 characters. UnicodeEncoding gives 2 bytes per UTF-16 code unit, so a
      // block is 100 bytes, under the 117-byte limit of a 1024-bit key. The encoding parameter is
      // not used.
      var setSize = 50;

      var    enc = "";
      // Example: a 120-character string gives Math.Ceiling(2.4) = 3 chunks. An empty string gives
      // 0, so the loop is skipped and "" is returned.
      var    split    = Math.Ceiling(encryptString.Length / (double)setSize);
      for (var i = 0; i <= split - 1; i++) {
        // Every chunk but the last is 50 characters long. For 120 characters the lengths are 50,
        // 50 and 20.
        var tmp = encryptString.Substring(i * setSize, encryptString.Length - i * setSize > setSize ? setSize : encryptString.Length - i * setSize);

        var encbuffer = new UnicodeEncoding().GetBytes(tmp);
        var encryptedData = rsa.Encrypt(encbuffer, false);
        // Each encrypted block becomes one Base64 line ending in "\n". A non-empty result
        // therefore always ends with a newline.
        enc += Convert.ToBase64String(encryptedData) + "\n";
      }
      return enc;
    }

    /// <summary>
    /// 分段解密长字符串
    /// </summary>
    /// <param name="privateKey">私匙(PEM格式)</param>
    /// <param name="decryptString">待解密的字符串，每段用Base64编码</param>
    /// <param name="encoding">字符编码(未使用，按Unicode解码)</param>
    /// <returns>解密后的字符串</returns>
    public static string DecryptLongText(string privateKey, string decryptString, string encoding) {
      var decyString      = "";
      var rsa             = new RSACryptoServiceProvider();

      RsaKeyLoader.LoadPemPrivateKey(rsa,privateKey);

      // RemoveEmptyEntries drops the empty piece after the final "\n", so every remaining line is
      // one Base64 block.
      var StrArr=decryptString.Split(new[] { "\n" },StringSplitOptions.RemoveEmptyEntries);

      foreach(var Str in StrArr) {
        var data= Convert.FromBase64String(Str);

        var tmp=rsa.Decrypt(data,false);

        // Each block is decoded with UTF-16 to mirror EncryptLongText, and the pieces are joined
        // in order.
        decyString+=new UnicodeEncoding().GetString(tmp);
      }
      return decyString;
    }
    #endregion

    #region RSA 签名 MD5
    /// <summary>
    /// 使用RSA算法生成签名
    /// </summary>
    /// <param name="encryptString">要签名的字符串</param>
    /// <param name="privateKey">私钥</param>
    /// <param name="hashstr">所使用的摘要算法</param>
    /// <param name="input_charset">字符编码</param>
    /// <returns>签名后的字符串-用Base64编码</returns>
    public static string SignTextWithKey(string encryptString, string privateKey, string hashstr, string input_charset) {
      var rsaCsp = new RSACryptoServiceProvider();
      //导入密钥
      RsaKeyLoader.LoadPrivateKey(rsaCsp, privateKey);

      var bytes     = Encoding.GetEncoding(input_charset).GetBytes(encryptString);
      // hashstr is a hash algorithm name or OID, such as "SHA1" or "MD5". An unrecognised name
      // throws. The signature has as many bytes as the key modulus.
      var Signature = rsaCsp.SignData(bytes, hashstr);

      return Convert.ToBase64String(Signature);
    }

    /// <summary>
    /// 使用RSA算法生成签名
    /// </summary>
    /// <param name="encryptString">要签名的字符串</param>
    /// <param name="privateKey">Key为Pem格式</param>
    /// <param name="hashstr">所使用的摘要算法</param>
    /// <param name="input_charset">字符编码</param>
    /// <returns>签名后的字符串-用Base64编码</returns>
    public static string SignTextWithPemKey(string encryptString, string privateKey, string hashstr, string input_charset) {
      var rsaCsp = new RSACryptoServiceProvider();

      RsaKeyLoader.LoadPemPrivateKey(rsaCsp,privateKey);

      var bytes     = Encoding.GetEncoding(input_charset).GetBytes(encryptString);
      // This produces the same signature as SignTextWithKey for the same key, text, hash name and
      // charset; only the key format differs.
      var Signature = rsaCsp.SignData(bytes, hashstr);

      return Convert.ToBase64String(Signature);
    }

    /// <summary>
    /// 使用RSA算法生成签名
    /// </summary>
    /// <param name="encryptString">要签名的字符串</param>
    /// <param name="privateKey">Key为XML格式</param>
    /// <param name="hashstr">所使用的摘要算法</param>
    /// <param name="input_charset">字符编码</param>
    /// <returns>签名后的字符串-用Base64编码</returns>
    public static string SignTextWithXmlKey(string encryptString, string privateKey, string hashstr, string input_charset)
    {
      var rsaCsp = new RSACryptoServiceProvider();
      //导入密钥
      rsaCsp.FromXmlString(privateKey);
      var bytes    = Encoding.GetEncoding(input_charset).GetBytes(encryptString);
      var Signature = rsaCsp.SignData(bytes,hashstr);

      return Convert.ToBase64String(Signature);
    }

    /// <summary>
    /// 校验签名
    /// </summary>
    /// <param name="encryptString">签名前的原始字符串</param>
    /// <param name="publicKey">公钥</param>
    /// <param name="signing">被校检的签名</param>
    /// <param name="hashstr">所使用的摘要算法</param>
    /// <param name="input_charset">字符编码</param>
    /// <returns>返回是否校验通过</returns>
    public static bool VerifyTextWithKey(string encryptString, string publicKey, string signing, string hashstr, string input_charset) {
      var rsaCsp = new RSACryptoServiceProvider();
      RsaKeyLoader.LoadPublicKey(rsaCsp, publicKey);
      //导入公钥

      var bytes    = Encoding.GetEncoding(input_charset).GetBytes(encryptString);
      // A signature that is not valid Base64 throws FormatException here, rather than returning
      // false.
      var signbuf = Convert.FromBase64String(signing);

      // Returns false on a mismatch. The text, charset and hash name must match those used when
      // signing.
      return rsaCsp.VerifyData(bytes, hashstr, signbuf);
    }

    /// <summary>
    /// 校验签名
    /// </summary>
    /// <param name="encryptString">签名前的原始字符串</param>
    /// <param name="publicKey">Key为Pem格式</param>
    /// <param name="signing">被校检的签名</param>
    /// <param name="hashstr">所使用的摘要算法</param>
    /// <param name="input_charset">字符编码</param>
    /// <returns>返回是否校验通过</returns>
    public static bool VerifyTextWithPemKey(string encryptString,string publicKey,string signing,string hashstr,string input_charset)
    {
      var rsaCsp = new RSACryptoServiceProvider();
      RsaKeyLoader.LoadPemPublicKey(rsaCsp,publicKey);
      //导入公钥

      var bytes    = Encoding.GetEncoding(input_charset).GetBytes(encryptString);
      var signbuf = Convert.FromBase64String(signing);

      // As with VerifyTextWithKey, a wrong signature returns false, but malformed input throws.
      return rsaCsp.VerifyData(bytes,hashstr,signbuf);
    }

    /// <summary>
    /// 校验签名
    /// </summary>
    /// <param name="encryptString">签名前的原始字符串</param>
    /// <param name="publicKey">公钥</param>
    /// <param name="signing">被校检的签名</param>
    /// <param name="hashstr">所使用的摘要算法</param>
    /// <param name="input_charset">字符编码</param>
    /// <returns>返回是否校验通过</returns>
    public static bool VerifyTextWithXmlKey(string encryptString,string publicKey,string signing,string hashstr,string input_charset)
    {
      var rsaCsp = new RSACryptoServiceProvider();
      //导入公钥
      rsaCsp.FromXmlString(publicKey);

      var bytes    = Encoding.GetEncoding(input_charset).GetBytes(encryptString);
      var signbuf = Convert.FromBase64String(signing);

      // The XML must hold at least the public modulus and exponent for VerifyData to work.
      return rsaCsp.VerifyData(bytes,hashstr,signbuf);
    }

    /// <summary>
    /// 用MD5摘要校验签名，出错时返回false
    /// </summary>
    /// <param name="publicKey">公钥</param>
    /// <param name="encryptString">签名前的原始字符串</param>
    /// <param name="signing">被校检的签名</param>
    /// <param name="reserved">未使用</param>
    /// <returns>返回是否校验通过</returns>
    public static bool TryVerifySignature(string publicKey, string encryptString, string signing, string reserved)
    {
      // Every exception, from key loading, Base64 decoding or verification, is caught and reported
      // as false. The reserved parameter is never read.
      try
      {
        // The charset name comes from StringTable, so the hash bytes depend on that entry.
        var hash = ComputeMd5Hash(encryptString, StringTable.Get(-729715364));
        var rsaCsp = new RSACryptoServiceProvider();
        RsaKeyLoader.LoadPublicKey(rsaCsp, publicKey);
        // The deformatter checks a precomputed hash rather than hashing the text itself. The
        // algorithm name set next must name the algorithm that produced hash.
        var deformatter = new RSAPKCS1SignatureDeformatter(rsaCsp);
        deformatter.SetHashAlgorithm(StringTable.Get(-729715376));
        var signbuf = Convert.FromBase64String(signing);
        return deformatter.VerifySignature(hash, signbuf);
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// 生成字符串的MD5摘要值
    /// </summary>
    /// <param name="encryptString">要摘要的字符串</param>
    /// <param name="input_charset">字符编码</param>
    /// <returns>生成的摘要结果</returns>
    public static byte[] ComputeMd5Hash(string encryptString,string input_charset)
    {
      // The using block disposes the MD5 instance. ComputeHash always returns 16 bytes.
      using (var md5 = new MD5CryptoServiceProvider())
      {
        var bytes    = Encoding.GetEncoding(input_charset).GetBytes(encryptString);
        var buffer = md5.ComputeHash(bytes);
        return buffer;
      }
    }

    /// <summary>
    /// Verifies an MD5 RSA signature without the catch-all of TryVerifySignature. Key, Base64 and
    /// encoding errors reach the caller as exceptions.
    /// </summary>
    public static bool VerifyMd5Signature(string publicKey,string encryptString,string signing,string input_charset)
    {
      var rsaCsp = new RSACryptoServiceProvider();
      //初始化公钥
      RsaKeyLoader.LoadPublicKey(rsaCsp,publicKey);

      var md5         = new MD5CryptoServiceProvider();
      var bytes         = Encoding.GetEncoding(input_charset).GetBytes(encryptString);
      var signatureBytes = Convert.FromBase64String(signing);
      // VerifyData hashes the bytes with the MD5 object passed in and compares against
      // signatureBytes. It returns false when they differ.
      var result         = rsaCsp.VerifyData(bytes,md5,signatureBytes);

      return result;
    }
    #endregion
  }
