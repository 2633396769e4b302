  /*
   * Loads RSA keys, given as Base64 DER or as PEM text, into an RSACryptoServiceProvider using
   * BouncyCastle parsers. Each method parses the text into BouncyCastle key parameters, converts
   * them with DotNetUtilities.ToRSAParameters and imports the result, replacing the key the
   * provider held.
   */
  using System;
  using System.IO;
  using System.Security.Cryptography;
  using Org.BouncyCastle.Crypto;
  using Org.BouncyCastle.Crypto.Parameters;
  using Org.BouncyCastle.OpenSsl;
  using Org.BouncyCastle.Security;

  /// <summary>
  /// 把各种格式的RSA公匙、密匙导入RSACryptoServiceProvider
  /// </summary>
  public static class RsaKeyLoader
  {
    /// <summary>
    /// 导入公匙(Base64编码的DER，SubjectPublicKeyInfo)
    /// </summary>
    public static void LoadPublicKey(RSACryptoServiceProvider rsa,string publicKey)
    {
      // The cast throws InvalidCastException when the DER holds a key that is not RSA.
      var key = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
      rsa.ImportParameters(DotNetUtilities.ToRSAParameters(key));
    }

    /// <summary>
    /// 导入密匙(Base64编码的DER，PKCS#8或PKCS#1)
    /// </summary>
    public static void LoadPrivateKey(RSACryptoServiceProvider rsa,string privateKey)
    {
      var der = Convert.FromBase64String(privateKey);
      AsymmetricKeyParameter key;
      try
      {
        // If the bytes match neither format, the fallback below throws as well, and that exception
        // reaches the caller.
        key = PrivateKeyFactory.CreateKey(der);
      }
      catch (Exception)
      {
        //不是PKCS#8时按PKCS#1读取
        key = new RsaPrivateCrtKeyParameters(Org.BouncyCastle.Asn1.Pkcs.RsaPrivateKeyStructure.GetInstance(der));
      }
      // The cast needs CRT parameters, which both readings above give for an RSA key.
      rsa.ImportParameters(DotNetUtilities.ToRSAParameters((RsaPrivateCrtKeyParameters)key));
    }

    /// <summary>
    /// 导入PEM格式的公匙
    /// </summary>
    public static void LoadPemPublicKey(RSACryptoServiceProvider rsa,string publicKey)
    {
      var key = (RsaKeyParameters)ReadPem(publicKey);
      rsa.ImportParameters(DotNetUtilities.ToRSAParameters(key));
    }

    /// <summary>
    /// 导入PEM格式的密匙(PRIVATE KEY或RSA PRIVATE KEY)
    /// </summary>
    public static void LoadPemPrivateKey(RSACryptoServiceProvider rsa,string privateKey)
    {
      var pem = ReadPem(privateKey);
      //RSA PRIVATE KEY读出的是密匙对
      var key = pem is AsymmetricCipherKeyPair pair ? pair.Private : (AsymmetricKeyParameter)pem;
      // A PRIVATE KEY block yields the private parameters directly. Text holding no PEM object
      // makes ReadObject return null, and the conversion then throws.
      rsa.ImportParameters(DotNetUtilities.ToRSAParameters((RsaPrivateCrtKeyParameters)key));
    }

    private static object ReadPem(string pem)
    {
      using (var reader = new StringReader(pem))
      {
        // Only the first PEM object in the text is read.
        return new PemReader(reader).ReadObject();
      }
    }
  }
