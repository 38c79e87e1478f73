/*
 * Downloads a text file as UTF-8 from the base address joined to the file name by plain
 * concatenation. Any exception gives false with its message in sMsg, and both outputs start out
 * empty.
 */
using System;
using System.Net;
using System.Text;

namespace valnelia
{
    public class ByteArgs : EventArgs
    {
    }

    public static class webdata
    {
        public static bool ReadWebFileToString(string sUri, string sFileName, out string sMsg, out string sContent)
        {
            sMsg = "";
            sContent = "";
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    sContent = client.DownloadString(sUri + sFileName);
                }
            }
            catch (Exception ex)
            {
                sMsg = ex.Message;
                return false;
            }
            return true;
        }
    }
}
