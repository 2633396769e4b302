  /*
   * Converts text to and from Base64 through a chosen code page. It also maps between encoding
   * names and code page numbers by scanning Encoding.GetEncodings(). The stored _codePage is only
   * set and read back. EncodeBase64 and DecodeBase64 take their code page as an argument instead.
   */
  using System;
  using System.Text;

  /// <summary>
  /// 按指定代码页进行Base64编解码
  /// </summary>
  public sealed class Base64TextCodec
  {
    /// <summary>
    /// Starts at 65001, the UTF-8 code page. SetCodePage stores any value without checking that an
    /// encoding exists for it.
    /// </summary>
    private int _codePage = 65001;

    public Base64TextCodec()
    {
    }

    public void SetCodePage(int codePage)
    {
      _codePage = codePage;
    }

    public int CodePage()
    {
      return _codePage;
    }

    /// <summary>
    /// 编码为Base64，失败时返回空字符串
    /// </summary>
    public string EncodeBase64(int codePage, string text)
    {
      var result = string.Empty;
      try
      {
        // Any exception, such as an unknown code page or null text, is swallowed, and the method
        // returns an empty string.
        result = Convert.ToBase64String(Encoding.GetEncoding(codePage).GetBytes(text));
      }
      catch
      {
        result = string.Empty;
      }
      return result;
    }

    /// <summary>
    /// 从Base64解码，失败时返回原字符串
    /// </summary>
    public string DecodeBase64(int codePage, string text)
    {
      var result = string.Empty;
      try
      {
        var bytes = Convert.FromBase64String(text);
        result = Encoding.GetEncoding(codePage).GetString(bytes);
      }
      catch
      {
        // When the text is not valid Base64 or the code page is unknown, the input comes back
        // unchanged instead of an exception.
        result = text;
      }
      return result;
    }

    /// <summary>
    /// 按编码名称取代码页，找不到时返回-1
    /// </summary>
    public int GetCodePageByName(string name)
    {
      var codePage = -1;
      // Both sides are lowercased, so "UTF-8" matches "utf-8". A null name throws here, before the
      // loop. The result stays -1 when no entry matches.
      name = name.ToLower();
      foreach (var info in Encoding.GetEncodings())
      {
        var encoding = info.GetEncoding();
        if (name == info.Name.ToLower())
        {
          codePage = encoding.CodePage;
          break;
        }
      }
      return codePage;
    }

    /// <summary>
    /// 按代码页取编码名称，找不到时返回空字符串
    /// </summary>
    public string GetEncodingNameByCodePage(int codePage)
    {
      var name = string.Empty;
      foreach (var info in Encoding.GetEncodings())
      {
        var encoding = info.GetEncoding();
        // The first entry whose code page matches wins. An unknown code page leaves the empty
        // string.
        if (codePage == encoding.CodePage)
        {
          name = info.Name;
          break;
        }
      }
      return name;
    }
  }
