/*
 * Cuts a wound by dragging leftwards: pointer positions are taken into this object's local space
 * and offset by factor, and each new leftmost point left of currentBeginPoint moves the mask there
 * and fills the progress bar. Once the mask sits at or near zero it snaps to 0, interaction and
 * the collider turn off, the tick shows and the scene switches.
 */
using UnityEngine;
public class MyWoundCut : MonoBehaviour {
	
	private Vector3 curr;
	public Vector3 pos;
	public float currentX;
	public float lastX;
	public GameObject mask;
	public float factor;
	public float maskX;
	public float currentBeginPoint;
	public float initial;
	public bool canCut;
	public BoxCollider2D boxCollider2D;
	private ToolsManager _toolsManager;
	private ToolScalpel _toolScalpel;
	private float totalMaskX;
	private ChangeScene _changeScene;
	private ProgressBar _progressBar;
	private CrossAndTick _crossTick;
	public bool canIntract = true;

	void Start()
	{
		_toolsManager = FindObjectOfType<ToolsManager>();
		_toolScalpel = FindObjectOfType<ToolScalpel>();	
		_changeScene = FindObjectOfType<ChangeScene>();	
		_progressBar = FindObjectOfType<ProgressBar>();
		_crossTick = FindObjectOfType<CrossAndTick>();
		// The starting maskX is the full cut length used as the progress denominator.
		totalMaskX = maskX;
	}

	private void OnMouseDown()
	{
		
			if (MyConstants.IS_GAME_RUNNING)
			{
				curr = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
				pos = transform.InverseTransformPoint(curr);
				initial = pos.x + factor;

                // A cut can only begin to the right of the point already reached.
                if (initial > currentBeginPoint)
                {
                    lastX = pos.x + factor;
                    canCut = true;
                    _toolScalpel.DisableHint();
                }
			}

	}
	
	private void OnMouseDrag()
	{

		if(MyConstants.IS_GAME_RUNNING && canIntract) {
			if(canCut){

				curr = Camera.main.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x , Input.mousePosition.y, 10));
				pos = transform.InverseTransformPoint(curr);
				currentX = pos.x + factor;


				// Within a drag, movement to the right is ignored, so lastX only decreases.
				if(currentX < lastX) {

					if (mask.transform.localPosition.x > 0 && currentX < currentBeginPoint)
					{
						mask.transform.localPosition = new Vector3(currentX, mask.transform.localPosition.y, 0);
						lastX = currentX;
						maskX = currentX;
						currentBeginPoint = currentX;
						// Example: with totalMaskX 5 and currentX 2, the bar fills to 1 - 2/5 =
						// 0.6.
						_progressBar.FillBar(1 - currentX / totalMaskX);

					}
					else if (mask.transform.localPosition.x < 0.1f)
                    {
                        mask.transform.localPosition = new Vector3(0, mask.transform.localPosition.y, 0);
						canIntract = false;
						GetComponent<BoxCollider2D>().enabled = false;
						_crossTick.EnableTick();
						_changeScene.SwitchScene(0, 1, 1.5f);
						
					}

				}
				
			}
		}

	}

	
	private void OnMouseUp()
	{
		
			// A new press must again land right of currentBeginPoint to continue cutting.
			canCut = false;
	}
}
