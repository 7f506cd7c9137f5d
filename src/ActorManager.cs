/*
 * Builds simple actor models for UI display. UISpawn creates an empty object under the given
 * parent, sets its place, rotation and avatar scale, stores its transform on the actor, and builds
 * the parts. UpdateAvatar rebuilds one child per avatar part. ReqDespawn destroys the model and
 * clears the actor's reference.
 */
using UnityEngine;

public class ActorManager : AssetManager<ActorManager>
{
    public void UISpawn(EActor actor, Transform parent, Vector2 pos, Vector3 rotation = default(Vector3))
    {
        GameObject model = new GameObject("Actor" + actor.id);
        model.transform.parent = parent;
        model.transform.localPosition = pos;
        model.transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
        model.transform.localScale = new Vector3(actor.avatar.scale, actor.avatar.scale, actor.avatar.scale);
        actor.xform = model.transform;
        UpdateAvatar(actor);
    }

    public void UpdateAvatar(EActor actor)
    {
        // With no model (before UISpawn or after ReqDespawn) there is nothing to rebuild.
        if (actor.xform == null)
        {
            return;
        }
        // Children are destroyed from the last index down, because each immediate destroy removes
        // that child and shifts the indexes after it.
        for (int i = actor.xform.childCount - 1; i >= 0; i--)
        {
            Object.DestroyImmediate(actor.xform.GetChild(i).gameObject);
        }
        foreach (EAvatar.Part part in actor.avatar.Parts)
        {
            // A part with id 0 gets no child object.
            if (part.id != 0)
            {
                new GameObject("Part" + part.id).transform.parent = actor.xform;
            }
        }
    }

    public void ReqDespawn(EActor actor)
    {
        if (actor.xform != null)
        {
            Object.DestroyImmediate(actor.xform.gameObject);
            actor.xform = null;
        }
    }
}
