/*
 * Sends one HTTP request with a string body and returns the whole response body as a string, using
 * one encoding to write the body and read the reply. The five-argument overload passes "DEFAULT",
 * which selects Encoding.Default; any other name goes to Encoding.GetEncoding.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace CommonLib.Net
{

  public class URLCaller
  {

    public URLCaller()
    {
    }

    public virtual string Call(string aURL, string aContent, string aContentType, string aMethod, bool aValidateCert)
    {
      return (Call(aURL, aContent, aContentType, aMethod, "DEFAULT", aValidateCert));
    }

    public virtual string Call(string aURL, string aContent, string aContentType, string aMethod, string aEncoding, bool aValidateCert)
    {
      Encoding vEncodeHandlerHolder;
      if (aEncoding.Equals("DEFAULT"))
      {
        vEncodeHandlerHolder = Encoding.Default;
      }
      else
      {
        vEncodeHandlerHolder = Encoding.GetEncoding(aEncoding);
      }
#pragma warning disable SYSLIB0014 // type or member is obsolete
      HttpWebRequest vRequest = (HttpWebRequest)WebRequest.Create(aURL);
#pragma warning restore SYSLIB0014 // type or member is obsolete
      if (!aValidateCert)
      {
        // With aValidateCert false, this request accepts any server certificate.
        vRequest.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(delegate { return true; });
      }
      vRequest.ContentType = aContentType;
      vRequest.Method = aMethod;
      byte[] vByte = vEncodeHandlerHolder.GetBytes(aContent);
      // ContentLength is the encoded byte count, not the character count: for example, "é" in
      // UTF-8 is 2 bytes.
      vRequest.ContentLength = vByte.Length;
      System.IO.Stream vOStream = vRequest.GetRequestStream();
      vOStream.Write(vByte, 0, vByte.Length);
      // Closing the request stream finishes the body before GetResponse is called.
      vOStream.Close();
      using (HttpWebResponse vResponse = (HttpWebResponse)vRequest.GetResponse())
      using (System.IO.StreamReader vSReader = new System.IO.StreamReader(vResponse.GetResponseStream(), vEncodeHandlerHolder))
      {
        return (vSReader.ReadToEnd());
      }
    }
  }
}
