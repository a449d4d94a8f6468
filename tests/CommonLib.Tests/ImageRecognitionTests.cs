/*
 * Checks the client that posts a card scan to a recognition service and reads its JSON reply into
 * an ImageRecResults. Each test starts an HttpListener on a loopback port and serves one request
 * from a background task, which records or drains the upload and writes a fixed JSON reply. The
 * test then calls ImageRecognitionHelper.GetResultsFromScriptSender against that listener. The
 * caller waits for the task after the call returns, so whatever the task captured is complete
 * before it is asserted. The listener is closed in a finally block, so the port is released
 * whether or not an assertion fails.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CommonLib.Tests
{
    public class ImageRecognitionTests
    {
        [Fact]
        public void CardScanIsPostedAndTheReplyReadIntoFields()
        {
            // A blank 40 by 25 PNG serves as the scan; its pixels play no part in the outcome,
            // since the reply is fixed.
            byte[] scan;
            using (var bmp = new Bitmap(40, 25))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                scan = ms.ToArray();
            }
            var listener = new HttpListener();
            // Each test listens on its own port, so two listeners never register the same prefix.
            listener.Prefixes.Add("http://127.0.0.1:18231/");
            listener.Start();
            string apiKey = null, path = null;
            byte[] upload = null;
            Task server = Task.Run(() =>
            {
                // GetContext blocks until the helper's request arrives, which is why the server
                // runs on its own task while the call is made on the test thread.
                HttpListenerContext context = listener.GetContext();
                apiKey = context.Request.Headers["X-Api-Key"];
                path = context.Request.Url.AbsolutePath;
                using (var body = new MemoryStream())
                {
                    // The request body is read to the end before the reply is written, so the
                    // whole upload can be inspected afterwards.
                    context.Request.InputStream.CopyTo(body);
                    upload = body.ToArray();
                }
                // The reply covers each part the reader maps: version and full text, the
                // back-of-card flag, the meta confidence and document type, one logo and one data
                // field.
                byte[] reply = Encoding.UTF8.GetBytes("{\"version\":\"2.1\",\"full_text\":\"ACME HEALTH\",\"back_of_card_flag\":true,"
                    + "\"meta\":{\"detection_confidence\":0.9,\"document_type\":\"insurance_card\"},"
                    + "\"logos\":[{\"id\":\"7\",\"name\":\"acme\",\"confidence\":\"0.8\"}],\"data\":{\"member_id\":\"XZ123\"}}");
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            });
            try
            {
                ImageRecResults results = ImageRecognitionHelper.GetResultsFromScriptSender("http://127.0.0.1:18231/", "key-1", scan, int.MinValue, long.MinValue);
                // Waiting here also rethrows, wrapped in an AggregateException, any exception the
                // server task hit.
                server.Wait();

                Assert.Equal("key-1", apiKey);
                // The request goes to /api/parse under the base URL that was passed in.
                Assert.Equal("/api/parse", path);
                // Code page 28591 maps each byte to the char of the same value, so the raw upload
                // can be searched for this byte sequence as a string.
                Assert.Contains("\xFF\xD8\xFF", Encoding.GetEncoding(28591).GetString(upload));
                Assert.Equal("2.1", results.mVersion);
                Assert.Equal("ACME HEALTH", results.fullText);
                // A detection_confidence of 0.9 is kept as sent for the overall confidence, while
                // the document_type entry below gets 90 from the same value, that is, 0.9 scaled
                // by 100.
                Assert.Equal(0.9m, results.mConfidence);
                // back_of_card_flag true becomes a BackOfCard entry, the logo becomes logo_ plus
                // its name with its id as the value, and each data key is copied under its own
                // name.
                Assert.Contains(results.mMetaData, m => m.mAttribute == "BackOfCard");
                Assert.Contains(results.mMetaData, m => m.mAttribute == "logo_acme" && m.mValue == "7");
                Assert.Contains(results.mMetaData, m => m.mAttribute == "member_id" && m.mValue == "XZ123");
                Assert.Contains(results.mMetaData, m => m.mAttribute == "document_type" && m.mConfidence == 90m);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void DocumentTypeConfidenceSentAsAPercentageIsKept()
        {
            // Here detection_confidence is 95, already a percentage, and the document_type entry
            // keeps 95 rather than scaling it again; in the first test 0.9 became 90.
            ImageRecResults results = ReadReply("http://127.0.0.1:18233/", "{\"meta\":{\"detection_confidence\":95,\"document_type\":\"insurance_card\"},\"logos\":[],\"data\":{}}");

            Assert.Contains(results.mMetaData, m => m.mAttribute == "document_type" && m.mConfidence == 95m);
        }

        [Fact]
        public void ConfidenceIsReadTheSameUnderACommaCulture()
        {
            // The culture is saved so the finally block can restore it for later tests on this
            // thread.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE uses a comma as its decimal separator, so culture-sensitive parsing would
                // not read "0.8" as 0.8; the assertions expect the same numbers as under any other
                // culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                ImageRecResults results = ReadReply("http://127.0.0.1:18232/", "{\"meta\":{\"detection_confidence\":0.9},\"logos\":[{\"id\":\"7\",\"name\":\"acme\",\"confidence\":\"0.8\"}],\"data\":{}}");

                Assert.Equal(0.9m, results.mConfidence);
                // The logo confidence arrives as the string "0.8" rather than as a JSON number, so
                // it is checked apart from the numeric meta value.
                Assert.Contains(results.mMetaData, m => m.mAttribute == "logo_acme" && m.mConfidence == 0.8m);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Posts a small scan to a listener at aUrl that answers with aReply, and returns what was read from it.
        /// </summary>
        private static ImageRecResults ReadReply(string aUrl, string aReply)
        {
            byte[] scan;
            using (var bmp = new Bitmap(40, 25))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                scan = ms.ToArray();
            }
            var listener = new HttpListener();
            listener.Prefixes.Add(aUrl);
            listener.Start();
            Task server = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                // The body is drained before the reply is written, so the helper's upload is
                // consumed even though this server does not inspect it.
                context.Request.InputStream.CopyTo(Stream.Null);
                byte[] reply = Encoding.UTF8.GetBytes(aReply);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            });
            try
            {
                ImageRecResults results = ImageRecognitionHelper.GetResultsFromScriptSender(aUrl, "key-1", scan, int.MinValue, long.MinValue);
                // The result is returned only after the server task has finished.
                server.Wait();
                return results;
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
