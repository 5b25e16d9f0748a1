/*
 * Scrolls a renderer's main texture offset each frame at xSpeed and ySpeed units per second,
 * wrapping each axis into the range 0 to 1.
 */
using UnityEngine;

public class UVScroller:MonoBehaviour
{
    [Tooltip("Speed to scroll in the X direction")]
    public float xSpeed = 1;
    [Tooltip("Speed to scroll in the Y direction")]
    public float ySpeed;
    float x = 0;
    float y = 0;
    Material material;

    void Start()
    {
        // Reading .material gives this renderer its own material copy. OnDestroy destroys that
        // copy.
        material = gameObject.GetComponent<Renderer>().material;
    }

    void Update()
    {
        x = Mathf.Repeat ((x + Time.deltaTime * xSpeed), 1f);
		y = Mathf.Repeat ((y + Time.deltaTime * ySpeed), 1f);
        material.mainTextureOffset = new Vector2(x, y);
    }

    void OnDestroy()
    {
        Destroy(material);
    }
}
