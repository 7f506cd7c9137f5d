/*
 * Stores the last uid and a most-recent-first list of saved logins in PlayerPrefs, with the list
 * kept as JSON under "accounts". Every call reads and parses the stored list again, so nothing is
 * cached in memory.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class MCacheInfo : LSingleton<MCacheInfo>
{
    public string uid
    {
        get { return PlayerPrefs.GetString("uid", ""); }
        set { PlayerPrefs.SetString("uid", value); }
    }

    private List<EAccountInfo> Users()
    {
        string text = PlayerPrefs.GetString("accounts", "");
        return text == "" ? new List<EAccountInfo>() : JsonMapper.ToObject<List<EAccountInfo>>(text);
    }

    public EAccountInfo GetUser(int index)
    {
        List<EAccountInfo> users = Users();
        // An index past the end gives null, while a negative index throws.
        return index < users.Count ? users[index] : null;
    }

    public void SaveUser(string account, string password)
    {
        List<EAccountInfo> users = Users();
        // Removing any entry for the account first keeps one entry per account and moves a
        // re-saved account to the front.
        users.RemoveAll(user => user.account == account);
        users.Insert(0, new EAccountInfo { account = account, password = password });
        PlayerPrefs.SetString("accounts", JsonMapper.ToJson(users));
    }
}
