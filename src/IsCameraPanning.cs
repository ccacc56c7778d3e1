/*
 * Tracks whether the current touch gesture is a camera pan and exposes it through the static
 * _camPan, which Department reads before handling a click. A single touch moving more than 0.5
 * pixels in one frame away from UI sets isPanning, and so does any two-finger touch. It is cleared
 * only when the primary mouse button is released.
 */
using UnityEngine;

public class IsCameraPanning : MonoBehaviour {

    Touch firstDetectedTouch;

    public Vector3 dragDistance;
    public float dragDistanceMag;

    public bool isPanning;

    public static IsCameraPanning _camPan;
	// Use this for initialization
	void Start () {
        _camPan = this;
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.touchCount == 1)
        {
            firstDetectedTouch = Input.GetTouch(0);
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                dragDistance = firstDetectedTouch.deltaPosition;
                dragDistanceMag = dragDistance.magnitude;

                // deltaPosition is measured in screen pixels, so a move of 0.5 pixels or less in a
                // frame does not count as a pan.
                if (dragDistanceMag > 0.5f && !SelectionManager._selectionManager.IsPointerOverUIObject())
                    isPanning = true;
            }
        }

        if (Input.touchCount == 2)
        {
            isPanning = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            dragDistance = Vector3.zero;
            isPanning = false;
        }
	}
}
