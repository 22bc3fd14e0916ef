using UnityEngine;
using System;

/// <summary>
/// Extensions for string operations.
/// </summary>
public static class StringExtensions
{
  static public string UnescapeXML(this string s)
  {
    if (string.IsNullOrEmpty(s)) return s;
    var ret = s;
    ret = ret.Replace("&apos;", "'");
    ret = ret.Replace("&quot;", "\"");
    ret = ret.Replace("&gt;", ">");
    ret = ret.Replace("&lt;", "<");
    // &amp; is replaced last so that "&amp;lt;" becomes the literal "&lt;" and is not unescaped
    // twice.
    ret = ret.Replace("&amp;", "&");
    return ret;
  }
}
