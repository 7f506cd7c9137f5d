// Stand-in for the Unity engine: WWW, reading a file path (plain or file://) at once and an http(s) URL in the background.
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : System.IDisposable
    {
        private static readonly HttpClient sClient = new HttpClient();
        private readonly Task mTask;
        private byte[] mBytes;
        private string mError;

        public WWW(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                mTask = Fetch(url);
                return;
            }
            try
            {
                mBytes = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring(7) : url);
            }
            catch (IOException e)
            {
                mError = e.Message;
            }
        }

        private async Task Fetch(string url)
        {
            try
            {
                mBytes = await sClient.GetByteArrayAsync(url);
            }
            catch (System.Exception e)
            {
                mError = e.Message;
            }
        }

        public bool isDone
        {
            get { return mTask == null || mTask.IsCompleted; }
        }

        public string error
        {
            get { return isDone ? mError : null; }
        }

        public byte[] bytes
        {
            get { return isDone && mBytes != null ? mBytes : new byte[0]; }
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }

        public void Dispose()
        {
            mBytes = null;
        }
    }
}
