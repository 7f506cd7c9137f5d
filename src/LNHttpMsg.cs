/*
 * Sends form-encoded HTTP POSTs on one shared HttpClient without waiting for them, and routes the
 * reply bytes to callbacks keyed by a message id. SetCallback installs a single error handler and
 * a single message handler for every request. Send tags a request with its id. Post uses id 0, and
 * id 0 runs neither callback, even on failure. The callbacks run wherever the awaited task
 * continues.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

public static class LNHttpMsg
{
    public delegate void MsgCallback(ushort id, byte[] data);

    private static readonly HttpClient sClient = new HttpClient();
    private static MsgCallback sOnError;
    private static MsgCallback sOnMsg;

    public static void SetCallback(MsgCallback onError, MsgCallback onMsg)
    {
        sOnError = onError;
        sOnMsg = onMsg;
    }

    public static void Post(string url, Dictionary<string, string> form)
    {
        // The task is discarded, so failures are only logged inside Deliver and never reach the
        // caller.
        _ = Deliver(0, url, form);
    }

    public static void Send(ushort id, string url, Dictionary<string, string> form)
    {
        _ = Deliver(id, url, form);
    }

    private static async Task Deliver(ushort id, string url, Dictionary<string, string> form)
    {
        byte[] data;
        try
        {
            HttpResponseMessage response = await sClient.PostAsync(url, new FormUrlEncodedContent(form));
            // A non-success status throws here and goes down the same error path as a network
            // failure.
            response.EnsureSuccessStatusCode();
            data = await response.Content.ReadAsByteArrayAsync();
        }
        catch (System.Exception e)
        {
            LUtil.LogError("http " + url + " " + e.Message);
            if (id != 0 && sOnError != null)
            {
                // The error callback always receives null data.
                sOnError(id, null);
            }
            return;
        }
        if (id != 0 && sOnMsg != null)
        {
            sOnMsg(id, data);
        }
    }
}
