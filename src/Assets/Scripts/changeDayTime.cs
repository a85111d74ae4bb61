/*
 * Scrolls the sky dome texture with elapsed time and moves the clouds right each frame.
 */
using UnityEngine;

public class changeDayTime : MonoBehaviour
{
    public Renderer SkyDomeRenderer;
    public GameObject Clouds;
    private Material SkyDomeRendererMaterial;
    public float SkySpeed = 0.006f;
    public float CloudsSpeed = 0.5f;

    void Start()
    {
        // Renderer.material returns this renderer's own material instance.
        SkyDomeRendererMaterial = SkyDomeRenderer.material;
    }

    void Update()
    {
        // The offset grows with Time.time; at the default speed, 100 seconds gives an offset of
        // 0.6.
        float offset = Time.time * SkySpeed;
        SkyDomeRendererMaterial.mainTextureOffset = new Vector2(offset,0);
        Clouds.transform.Translate(Vector3.right * Time.deltaTime * CloudsSpeed);
    }
}
