// Stands in for third-party rendering assets in the global namespace: QuickOutline's Outline,
// CTAA anti-aliasing, Amplify Occlusion and Lighting Box. They keep the values set on them and draw nothing.
using UnityEngine;

public class Outline : MonoBehaviour
{
}

public class CTAA_PC : MonoBehaviour
{
}

public class AmplifyOcclusionBase : MonoBehaviour
{
}

public class LB_LightingProfile : ScriptableObject
{
    public bool Bloom_Enabled;
    public bool MotionBlur_Enabled;
}

public class LB_LightingBoxHelper : MonoBehaviour
{
    // The last values handed to Update_Bloom and Update_MotionBlur.
    public bool bloomEnabled;
    public float bloomIntensity;
    public float bloomThreshold;
    public Color bloomColor;
    public Texture2D bloomDirtTexture;
    public int bloomDirtIntensity;
    public bool bloomMobile;
    public int bloomQuality;
    public bool motionBlurEnabled;

    public void Update_Bloom(bool enabled, float intensity, float threshold, Color color, Texture2D dirtTexture, int dirtIntensity, bool mobile, int quality)
    {
        bloomEnabled = enabled;
        bloomIntensity = intensity;
        bloomThreshold = threshold;
        bloomColor = color;
        bloomDirtTexture = dirtTexture;
        bloomDirtIntensity = dirtIntensity;
        bloomMobile = mobile;
        bloomQuality = quality;
    }

    public void Update_MotionBlur(bool enabled)
    {
        motionBlurEnabled = enabled;
    }
}
