// Stand-in for the Unity engine: WWW, reading a file path (plain or file://) at once and an http(s) URL in the background.
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient sClient = new HttpClient();
        private readonly Task mTask;
        private string mText;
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
                mText = File.ReadAllText(url.StartsWith("file://") ? url.Substring(7) : url);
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
                mText = await sClient.GetStringAsync(url);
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

        public string text
        {
            get { return isDone ? mText ?? "" : ""; }
        }
    }
}
