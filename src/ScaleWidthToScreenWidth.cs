/*
 * Uniformly scales a sprite so its width matches the visible width of the orthographic main
 * camera, in edit mode too, and again when R is pressed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaleWidthToScreenWidth : MonoBehaviour
{
    private SpriteRenderer sr;
    void Start()
    {
        Resize();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            Resize();
        }
    }

    void Resize()
    {
        sr = GetComponent<SpriteRenderer>();
        if (sr == null) return;

        transform.localScale = new Vector3(1, 1, 1);
        float width = sr.sprite.bounds.size.x;

        float worldScreenHeight = Camera.main.orthographicSize * 2f; // 2f acc to ortho size 
        // Example: ortho size 5 on a 1080x1920 screen gives a height of 10 and a width of 5.625,
        // so a 2.5-unit-wide sprite gets scale 2.25.
        float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;


        Vector3 xWidth = transform.localScale;
        xWidth.x = worldScreenWidth / width;
        transform.localScale = new Vector3(xWidth.x, xWidth.x, 0);
    }
}
