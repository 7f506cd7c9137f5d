/*
 * Spawns effects through AssetHandler. ReqEasySpawn creates a handler with zero lifetime and
 * activates it. ReqSpawn schedules destruction only when lifeTime is positive, so easy spawns
 * persist. ReqDespawn destroys the object after the given delay in seconds.
 */
using UnityEngine;

public class FxManager : AssetManager<FxManager>
{
    public AssetHandler ReqEasySpawn(int fxId, Vector3 pos, Vector3 rot, Transform parent)
    {
        AssetHandler handler = AssetHandler.Create(fxId, pos, rot, parent, 0f);
        ReqSpawn(handler);
        return handler;
    }

    public void ReqSpawn(AssetHandler handler)
    {
        handler.obj.SetActive(true);
        if (handler.lifeTime > 0f)
        {
            ReqDespawn(handler, handler.lifeTime);
        }
    }

    public void ReqDespawn(AssetHandler handler, float delay)
    {
        Object.Destroy(handler.obj, delay);
    }
}
