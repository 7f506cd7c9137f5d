/*
 * Member popup. CreateUI(pos, roleId, myJobs) stores the role id, builds the UI and then moves the
 * root to pos. OnCreateUI looks the member up in MGuild and lays out one 40-high row for each line
 * over a background that closes the popup when clicked.
 */
using IFUI;
using UnityEngine;

public class UIMemberPopTips : TipsSingleton<UIMemberPopTips>
{
    public GameObject m_rootNode;
    public int nNum;
    private uint mRoleId;

    /// <summary>
    /// The position is applied after CreateUI because m_rootNode only exists once OnCreateUI has
    /// run.
    /// </summary>
    public void CreateUI(Vector2 pos, uint roleId, int myJobs)
    {
        mRoleId = roleId;
        CreateUI();
        m_rootNode.transform.localPosition = pos;
    }

    public Vector2 GetSize()
    {
        return new Vector2(220f, 40f);
    }

    protected override void OnCreateUI()
    {
        EGuildMemData mem = LSingleton<MGuild>.Instance.GetMemData(mRoleId);
        MCsv csv = LSingleton<MCsv>.Instance;
        string[] lines = { mem.role_name, LSingleton<MGuild>.Instance.ConvertJobsString(mem.jobs), csv.Str("Guild_Mem_Level", mem.level), csv.Str("Guild_Mem_Fortune", mem.fortune) };
        // nNum records the row count, which sizes the background and drives the label loop.
        nNum = lines.Length;
        Vector2 size = GetSize();
        m_rootNode = FUITool.AddEmptyObject(Center, "Member_Pop");
        // The background height grows with the row count, so four rows of 40 give 220 by 160; the
        // top-left pivot makes the rows grow downward from the root.
        FUISprite bg = FUI.SpriteWithId(m_rootNode, 5004, UIWidget.Pivot.TopLeft, new FVector4(0f, 0f, size.x, size.y * nNum));
        bg.AddCollider();
        bg.AddEvent(FEventType.OnClick, OnClose);
        for (int i = 0; i < nNum; i++)
        {
            // Row i is centred at x 110 and y -40*(i+0.5), which gives -20, -60, -100 and -140 for
            // the four rows.
            new FUILabel(m_rootNode, lines[i], 10111810, new FVector2(size.x / 2f, -size.y * (i + 0.5f)));
        }
    }

    private void OnClose(object obj, object arg, object isPress)
    {
        DestoryUI();
    }
}
