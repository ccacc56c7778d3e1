using UnityEngine;

/// <summary>
/// Drag pans the camera in world space; two fingers pinch-zoom by changing the field of view.
/// </summary>
public class MoveCamera : MonoBehaviour {

	public Camera myCamera;
	bool isDragging = false;
	
	Vector3 mouseOrigin;
	Vector3 moveBy;
	Vector3 move;
	public Vector3 myMousePos;

	public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.5f;        // The rate of change of the orthographic size in orthographic mode.
	

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
            if (Input.touchCount == 2)
            {
                // Store both touches.
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);

                // Find the position in the previous frame of each touch.
                Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

                // Find the magnitude of the vector (the distance) between the touches in each frame.
                float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                // Fingers moving apart make deltaMagnitudeDiff negative, narrowing the field of
                // view, which zooms in.
                float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

                // Find the difference in the distances between each frame.
                float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

                // Change the field of view based on the change in distance between the touches.
                Camera.main.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

                // Clamp the field of view to make sure it's between 0 and 180.
                Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, 0.1f, 179.9f);
            }
    }

	void LateUpdate () {

		myMousePos = myCamera.ScreenToWorldPoint(Input.mousePosition);

		if (Input.GetMouseButton(0)) {
			// Offset from the camera to the pointer, measured before the camera moves this frame.
			moveBy = myCamera.ScreenToWorldPoint(Input.mousePosition) - Camera.main.transform.position;
			if (!isDragging) {
				isDragging = true;
				// The world point under the pointer when the drag began; the camera is moved so it
				// stays under the finger.
				mouseOrigin = myCamera.ScreenToWorldPoint (Input.mousePosition);
			}
		} else {
			isDragging = false;
		}
		
		if (isDragging) {
			move = (mouseOrigin - moveBy);
			
			// Moves that would leave x within ±5 or y within ±1 are dropped rather than clamped,
			// so the camera stops at the edge.
			if(move.x <  5f  &&  move.x > -5f && move.y < 1f && move.y > -1f){ 
				Camera.main.transform.position = move;
				myCamera.transform.position = move;
			}
		}
	}
}
