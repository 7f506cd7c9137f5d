/*
 * Creates a named effect object placed in its parent's local space and bundles it with the effect
 * id and lifetime. Create leaves the object inactive and never activates it.
 */
using UnityEngine;

public class AssetHandler
{
    public int fxId;
    public float lifeTime;
    public GameObject obj;

    public static AssetHandler Create(int fxId, Vector3 localPos, Vector3 euler, Transform parent, float lifeTime)
    {
        AssetHandler handler = new AssetHandler();
        handler.fxId = fxId;
        handler.lifeTime = lifeTime;
        handler.obj = new GameObject("Fx" + fxId);
        handler.obj.transform.parent = parent;
        handler.obj.transform.localPosition = localPos;
        handler.obj.transform.localRotation = Quaternion.Euler(euler.x, euler.y, euler.z);
        handler.obj.SetActive(false);
        return handler;
    }
}
