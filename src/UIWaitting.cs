/*
 * Shows a loading sprite for a limited time: Create builds it, or reactivates the existing one,
 * and sets an expiry moment, and each OnUpdate call destroys it once Time.time passes that moment.
 */
using UnityEngine;
using IFUI;


public class UIMomentLoad : LSingleton<UIMomentLoad> {
    private const string IconName = "Download/Loading_juhua_000";

    private GameObject MomentLoadObj;
   
    private float expiryTime;
    private float lastDelatTime;

    //旋转方向， 角度走表
    private Vector3 RotateFrom = new Vector3(0, 0, 1);
    private float RotateStep = -720;


    private float mDeleteTime = 5.0f;

    public UIMomentLoad() {
    }

    public void DestoryUI() {
        if (MomentLoadObj != null) {
            // After this, Unity's overloaded equality makes the field compare equal to null, so
            // the next Create builds a fresh sprite.
            Object.DestroyImmediate(MomentLoadObj);
        }
    }

    public void Create(float deleteTime = 5.0f) {
        mDeleteTime = deleteTime;

        // A repeated call reuses the object and only pushes the expiry forward.
        if (MomentLoadObj != null) {
            // Holds the expiry moment rather than a start: at Time.time 10 with the default 5
            // seconds it is 15.
            expiryTime = Time.time + mDeleteTime;
            lastDelatTime = Time.time;
            if (!MomentLoadObj.activeSelf) {
                MomentLoadObj.SetActive(true);
            }
        } else {
            MomentLoadObj = FUISprite.Create(FUITool.PanelBase, Resources.Load(IconName) as Texture).GameObj;
            expiryTime = Time.time + mDeleteTime;
            lastDelatTime = Time.time;
        }
    }
    

    /// <summary>
    /// The three arguments are ignored.
    /// </summary>
    public void OnUpdate(object obj = null, object arg = null, object n = null) {
        // Destroys once the expiry stored by Create has passed.
        if (expiryTime < Time.time) {
            DestoryUI();
            return;
        }
    }
}
