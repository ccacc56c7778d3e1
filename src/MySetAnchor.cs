/*
 * Moves this object to a chosen edge, corner or centre of the main camera's view. It re-applies
 * the placement on start, on enable and whenever R is pressed, and since it runs in edit mode the
 * placement is also visible in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MySetAnchor : MonoBehaviour
{
    public enum MyAnchorPoint { LeftBottom, RightBottom, TopLeft, TopRight, CenterBottom, CenterTop, CenterLeft, CenterRight, Center }
    public MyAnchorPoint _MyAnchorPoint;

    void Start()
    {
        SetAnchorMethod();
    }
    private void OnEnable()
    {
        SetAnchorMethod();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            SetAnchorMethod();
        }
    }

    /// <summary>
    /// Viewport x and y run from 0 (left, bottom) to 1 (right, top), and z 10 places the point 10
    /// world units in front of the camera; for example, CenterRight uses (1, 0.5), the right edge
    /// at mid height.
    /// </summary>
    public void SetAnchorMethod()
    {
        // Each branch reads Camera.main, so a scene with no camera tagged MainCamera throws here;
        // a value matching no branch leaves the position unchanged.
        if (_MyAnchorPoint == MyAnchorPoint.LeftBottom)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 10)); //left bottom
        }
        else if (_MyAnchorPoint == MyAnchorPoint.RightBottom)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 10)); //right bottom
        }
        else if (_MyAnchorPoint == MyAnchorPoint.TopLeft)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 10)); //left top
        }
        else if (_MyAnchorPoint == MyAnchorPoint.TopRight)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 10)); //right top
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterBottom)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0, 10)); //center bottom
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterTop)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1, 10)); //center top
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterLeft)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 0.5f, 10)); //center left
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterRight)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 0.5f, 10)); //center right
        }
        else if (_MyAnchorPoint == MyAnchorPoint.Center)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 10)); //center
        }
    }
}
