/*
 * Sizes a quad to fill a camera's view at its distance, and applies a texture, shader and tint
 * alpha to its material. CameraMotion uses it to show each cross-fade render texture.
 */
using UnityEngine;

public class MeshSizeFixed : MonoBehaviour
{


    public Camera cam;

    public Transform target;

    private float _ratio;

    private Material _mainMaterial;

    private Color _color;

    private RenderTexture _texture;

    public float alpha = 1;

    private Shader _shader;

    void Start()
    {
        if (target == null)
        {
            target = this.gameObject.transform;
        }

        // Mid-grey tint. Only its alpha changes later, through setAlpha.
        _color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        updateAll();
    }

    public void setRatio(float ratio)
    {
        _ratio = ratio;
        updateSize();
    }

    private void updateSize()
    {
        // Before Start fills target this returns early. Start then applies the stored ratio
        // through updateAll.
        if (target == null) return;
        var dis = Vector3.Distance(cam.transform.position, target.position);
        var f = cam.fieldOfView * 0.5f * Mathf.PI / 180;

        // Height visible at this distance. A field of view of 60 at distance 1 gives 2 * tan(30°)
        // ≈ 1.155, and ratio 16/9 makes the width about 2.05.
        float height = Mathf.Tan(f) * dis * 2;

        target.transform.localScale = new Vector3(height * _ratio, height, 1);
    }

    private void updateAll()
    {
        updateTexture();
        updateShader();
        updateColor();
        updateSize();
    }

    public void setAlpha(float value)
    {
        value = Mathf.Clamp01(value);
        // Input is clamped to 0..1 and halved, so the stored alpha lies in 0..0.5. For example, 1
        // becomes 0.5.
        value *= 0.5f;
        if (value == alpha) return;
        alpha = value;
        updateColor();
    }
    public float getAlpha()
    {
        return alpha;
    }

    public void setTexture(RenderTexture texture)
    {
        _texture = texture;
        updateTexture();
    }

    public void setShader(Shader shader)
    {
        _shader = shader;
        updateShader();
    }

    private void updateShader()
    {
        if (target != null && _shader != null)
        {
            target.GetComponent<Renderer>().material.shader = _shader;
        }

    }

    private void updateTexture()
    {
        if (target != null && _texture != null)
        {
            target.GetComponent<Renderer>().material.mainTexture = _texture;
            // The material is kept only once a texture is set, and updateColor does nothing before
            // that.
            _mainMaterial = target.GetComponent<Renderer>().material;
        }
    }

    private void updateColor()
    {
        if (_mainMaterial != null)
        {
            _color.a = alpha;
            _mainMaterial.SetColor("_TintColor", _color);
        }
    }

}
