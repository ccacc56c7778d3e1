using UnityEngine;

/// <summary>
/// Touch camera control: one finger slides the camera in x and y, two fingers move it along z to
/// zoom.
/// </summary>
public class TouchInputTest : MonoBehaviour {
    
    public Vector3 touch0;
    public Vector3 touch1; 

    public float prevTouchDeltaMag;
    public float touchDeltaMag;
    public float deltaMagnitudeDiff;

    public Vector2 touchZeroPrevPos;
    public Vector2 touchOnePrevPos;

    public GameObject cameraGO;

	float zooming;
	public float divideFactor;

    public Vector3 currentClickPos;
    public Vector3 lastClickPos;
    public Vector3 diffrencePos;

    public bool isFirstTouch = true;

    public bool canSlide;

    public float slideFactor;
    public float slideDivideFactor;
    public float slideSensitivity = 1f;

	void Awake () {
		
	}

	Touch touchZero;

	public bool canPan = false;
	void Update () {
		if (Input.touchCount == 1)
        {
             canSlide = true;
             // The anchor is reset on press so the first drag frame does not jump from the last
             // release point.
             if (Input.GetMouseButtonDown(0))
                {

                    // z of 10 is the depth the screen point is projected to; the pan offset
                    // depends on it.
                    lastClickPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
                }

                if (Input.GetMouseButton(0) && !SelectionManager._selectionManager.IsPointerOverUIObject() )
                {
                        currentClickPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

                        diffrencePos = currentClickPos - lastClickPos;

                       // Panning moves against the finger so the scene follows it; x is held
                       // within ±13.5 and y within ±7.
                       cameraGO.transform.position = new Vector3( 
                       Mathf.Clamp( cameraGO.transform.position.x - (diffrencePos.x * slideSensitivity) , -13.5f , 13.5f )  , 
                       Mathf.Clamp( cameraGO.transform.position.y - (diffrencePos.y * slideSensitivity) , -7f , 7f ), 
                       cameraGO.transform.position.z); 

                        // The anchor is taken again from the moved camera, so diffrencePos is the
                        // finger's move in the next frame and the scene stays under the finger.
                        lastClickPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
                }
                
        }

        if (Input.touchCount == 2)
        {
            canSlide = false;
            
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            touch0 = touchZero.position;
            touch1 = touchOne.position;


            // Find the position in the previous frame of each touch.
            touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

			// divideFactor converts pixel change into world units; if it is 0 the result is
			// infinite or NaN.
			zooming =  deltaMagnitudeDiff/divideFactor;   

             // Pinching in gives a positive diff and pulls the camera toward lower z; z stays
             // within 0 to 25. For example, a diff of 20 with divideFactor 10 moves z down by 2.
             cameraGO.transform.position = new Vector3(cameraGO.transform.position.x,
                cameraGO.transform.position.y, Mathf.Clamp( cameraGO.transform.position.z - zooming , 0 , 25 ));
        }
	}
}
