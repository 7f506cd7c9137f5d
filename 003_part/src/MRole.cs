using UnityEngine;

public class MRole : LSingleton<MRole>
{
    public Behaviour input;
    public EActor eActor = new EActor();

    public EActor eRole
    {
        get { return eActor; }
    }

    public void SaveLevel()
    {
        PlayerPrefs.SetInt("roleLevel", (int)eActor.level);
    }
}
