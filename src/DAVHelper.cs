using System;
using System.Net;
using System.IO;
using System.Windows.Forms;

namespace ListItemEditor
{
    public static class DAVHelper
    {
        /// <summary>
        /// NOTICE:
        /// When use this method, you need to provide the full URL including the file name in destUrl.
        /// </summary>
        /// <param name="destUrl">Full URL of the destination file</param>
        /// <param name="sourcePath">Local path of the source file</param>
        public static void UploadFile(string destUrl, string sourcePath)
        {
            try
            {
                Uri destUri = new Uri(destUrl);
                if (!File.Exists(sourcePath))
                    throw new FileNotFoundException("File not found.", sourcePath);
                var request = WebRequest.Create(destUri);
                request.Method = "PUT";
                // Overwrite F asks the server to refuse the PUT when the destination already
                // exists; the refusal surfaces as a WebException from GetResponse.
                request.Headers.Add("Overwrite", "F");
                // Minus one disables the request timeout, so large files are never cut off but a
                // stalled server blocks the thread.
                request.Timeout = -1;
                request.Credentials = CredentialCache.DefaultCredentials;
                // Get the file stream
                using (var tStreamFile = File.OpenRead(sourcePath))
                {
                    // Write file stream into request stream
                    using (var tStreamReq = request.GetRequestStream())
                    {
                        CopyStream(tStreamFile, tStreamReq);
                    }
                }
                // Read the response
                using (var response = request.GetResponse())
                {
                    using (var tStreamRes = response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(tStreamRes))
                        {
                            // The response body is read to the end only so the connection is
                            // finished before disposal; its content is ignored.
                            reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (WebException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static void CopyStream(Stream inStream, Stream outStream)
        {
            byte[] buffer = new byte[1024];
            while (true)
            {
                int bytesRead = inStream.Read(buffer, 0, buffer.Length);
                // A zero read marks the end of the file stream.
                if (bytesRead <= 0) return;
                outStream.Write(buffer, 0, bytesRead);
            }
        }
    }
}
