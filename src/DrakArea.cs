/*
 * Sizes a 4096-unit square background and gives its material an opacity plus two points, _A and
 * _B. Each point is a pixel offset from a screen anchor, converted into a fraction of that square.
 * Init stores the settings and applies them at once, and it is the only caller of doUpdate in the
 * class.
 */
using UnityEngine;

public class DrakArea : MonoBehaviour
{
    const float _Width = 4096.0f;
    public Material showMaterial;
    public float DrakIconAlpha = 0.6f;
    public UIAnchor.Side pivot = UIAnchor.Side.BottomLeft;
    public Vector3 _A;
    public Vector3 _B;

    public void Init(float backAlpha, UIAnchor.Side side, Vector3 a, Vector3 b)
    {
        DrakIconAlpha = backAlpha;
        pivot = side;
        _A = a;
        _B = b;
        doUpdate();
    }


    void doUpdate()
    {
        showMaterial.SetFloat("_Opaque", DrakIconAlpha);
        transform.localPosition = Vector3.zero;
        transform.localScale = new Vector3(_Width, _Width, 1); //background size
        Vector3 dScreenCenter = new Vector3(_Width / 2f, _Width / 2f, 0);
        Vector3 dAnchor = IFUI.FUITool.GetAnchorPos(pivot, IFUI.FUITool.GetScreenScal());
        Vector3 Aoffset = dAnchor + _A;    //像素位置
        Vector3 Boffset = dAnchor + _B;    //像素位置
        Aoffset += dScreenCenter;
        Boffset += dScreenCenter;
        // Example: with the anchor at the origin and _A = (100, -200, 50), centring gives (2148,
        // 1848, 50). Dividing gives about (0.524, 0.451, 0.0122), and w is set to twice z.
        Aoffset = Aoffset / _Width; //百分比位置
        Boffset = Boffset / _Width; //百分比位置
        showMaterial.SetVector("_A", new Vector4(Aoffset.x, Aoffset.y, Aoffset.z, Aoffset.z * 2f));
        showMaterial.SetVector("_B", new Vector4(Boffset.x, Boffset.y, Boffset.z, Boffset.z * 2f));
    }

}
