// Stand-in for Unity's Standard Assets image effects MobileBloom, VortexEffect, MotionBlur and Fisheye: they keep the values set on them; nothing is rendered.
using UnityEngine;

public class MobileBloom : MonoBehaviour
{
    public Shader bloomShader;
}

public class VortexEffect : MonoBehaviour
{
}

public class MotionBlur : MonoBehaviour
{
    public Shader shader;

    public float blurAmount;
}

public class Fisheye : MonoBehaviour
{
    public Shader fishEyeShader;
}
