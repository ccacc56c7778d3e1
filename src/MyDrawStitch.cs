/*
 * Draws stitches across a wound: MyStitchCollider objects set startCollider and drawLine on press
 * and track the hovered collider as endCollider, while Update builds a two-point line from press
 * to release. A release on a different stitch collider keeps the line and linecasts along it; the
 * wound is split at the hit into two child copies, one side squashed closed and the other becoming
 * the new wound. This repeats until the wound's world x scale is 0.5 or less, which completes the
 * step; any other release removes the line and shows a cross.
 */
using UnityEngine;
using UnityEngine.UI;
public class MyDrawStitch : MonoBehaviour
{
	private LineRenderer line;
	private Vector3 mousePos;
	private Vector3 startPos;
	private Vector3 endPos;
	private float upperBound_x;
	private float lowerBound_x;
	private float woundLength;
	private float totalWoundScale;
	public GameObject wound;
	private Vector3 startPoint;
	private Vector3 endPoint;
	public bool canDraw;
	public bool drawLine;
	public GameObject startCollider;
	public GameObject endCollider;
	private CrossAndTick _CrossTick;
	private ProgressBar _progressBar;
	private ToolNeedle _needleScript;
	private ToolsManager _toolsManager; 
	bool isFirstStitchDone = false;

	void Start()
	{
		GetWoundInformation();
		_CrossTick = FindObjectOfType<CrossAndTick>();
		_progressBar = FindObjectOfType<ProgressBar>();
		_needleScript = FindObjectOfType<ToolNeedle>();
		_toolsManager = FindObjectOfType<ToolsManager>();
	}

	void GetWoundInformation(){
		// The first two points of the wound's EdgeCollider2D give its ends in local space; these,
		// woundLength and the bounds are read only here and are not refreshed when wound is later
		// replaced.
		startPoint = wound.GetComponent<EdgeCollider2D>().points[0];
		endPoint = wound.GetComponent<EdgeCollider2D>().points[1];
		woundLength = Vector3.Distance(startPoint, endPoint);
		lowerBound_x = startPoint.x;
		upperBound_x = endPoint.x;
		totalWoundScale = wound.transform.lossyScale.x;

	}
	void Update()
	{
		if (MyConstants.IS_GAME_RUNNING)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// line is null between strokes because each release either clears or destroys it,
				// so a press starts a line only after MyStitchCollider has set drawLine.
				if (line == null && drawLine == true)
				{

					mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					createLine();
					mousePos.z = -1;
					startPos = mousePos;
					line.SetPosition(0, startPos);

				}

			}
			else if (Input.GetMouseButtonUp(0))
			{
				if (drawLine == true)
				{
					// Rejects the stroke when it ends on the start collider or off every stitch
					// collider, since OnMouseExit clears endCollider and GetEndCollider ignores
					// the start collider.
					if ((!line && !canDraw) || startCollider == endCollider || endCollider == null)
					{	
						// The stroke's object and its material go with it.
						if (line) {
							Destroy(line.material);
							Destroy(line.gameObject);
						}
						_CrossTick.EnableCross();

					}else if(line){
						mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						mousePos.z = -1;
						endPos = mousePos;
						line.SetPosition(1, mousePos);
						GetCentrePoint();
						// Clearing line keeps the finished stitch in the scene as a child of this
						// object.
						line = null;
					}
					
					drawLine = false;
				}
			}
			else if(Input.GetMouseButton(0)){

				if(line) {
					mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					mousePos.z = 0;
					line.SetPosition(1, mousePos);
				}
			}
		}
	}

	bool isWithinBounds()
	{
		if (midpoint.x > startPoint.x && midpoint.x < endPoint.x)
		{
			return true;
		}
		return false;
	}

	void GetCentrePoint()
	{
		// The line begins and ends inside these two colliders; turning them off for the cast lets
		// Linecast report what lies between them.
		startCollider.GetComponent<BoxCollider2D>().enabled = false;
		endCollider.GetComponent<BoxCollider2D>().enabled = false;

		RaycastHit2D hit = Physics2D.Linecast(startPos, endPos);
		if (hit.collider != null)
		{
			print("Hit Collider: " + hit.collider.name);
			midpoint = hit.point;
			midpoint = wound.GetComponent<GetLocalPoint>().getPoint(midpoint);
			print(wound.name + " MIDPOINT " + midpoint);
			ChangeStitch();
		}

		startCollider.GetComponent<BoxCollider2D>().enabled = true;
		endCollider.GetComponent<BoxCollider2D>().enabled = true;
	}

	void createLine()
	{
		line = new GameObject("Line").AddComponent<LineRenderer>();
		line.transform.parent = this.gameObject.transform;
		line.material = new Material(Shader.Find("Diffuse"));
		line.SetVertexCount(2);
		line.SetWidth(0.1f, 0.1f);
		line.SetColors(Color.black, Color.black);
		line.useWorldSpace = true;
		if (!isFirstStitchDone)
		{
			_needleScript.DisableHint();
			isFirstStitchDone = true;
		}
	}

	Vector3 midpoint;
	void ChangeStitch()
	{
		if (wound.transform.lossyScale.x > 0.5f)
		{
			GameObject left_wound = Instantiate(wound);
			GameObject right_wound = Instantiate(wound);
			left_wound.name = "left";
			right_wound.name = "right";


			left_wound.transform.SetParent(wound.transform);
			right_wound.transform.SetParent(wound.transform);

			left_wound.transform.localRotation = Quaternion.identity;
			right_wound.transform.localRotation = Quaternion.identity;

            // Example: woundLength 4, upperBound_x 2 and midpoint.x -1 give right_scale 3/4 = 0.75
            // and left_scale 1/4 = 0.25; the two always sum to 1.
            float left_scale = (woundLength - (upperBound_x - midpoint.x)) / woundLength;
            float right_scale = (upperBound_x - midpoint.x) / woundLength;
			Vector3 right_position = Vector3.Lerp(endPoint, midpoint, 0.5f);
			Vector3 left_position = Vector3.Lerp(startPoint, midpoint, 0.5f);
			wound.GetComponent<SpriteRenderer>().enabled = false;
			
			// A midpoint left of the local origin flattens the left piece to 0.2 in y and drops
			// its edge collider, and the right piece becomes the wound; otherwise, including
			// exactly zero, the sides swap.
			if (Mathf.Sign(midpoint.x) == -1)
			{
				print("Close the left");
				left_wound.transform.localScale = new Vector3(left_scale, 0.2f, 0);
				left_wound.transform.localPosition = left_position;
				right_wound.transform.localScale = new Vector3(right_scale, 1, 0);
				right_wound.transform.localPosition = right_position;
				Destroy(wound.GetComponent<EdgeCollider2D>());
				Destroy(left_wound.GetComponent<EdgeCollider2D>());

                wound = right_wound;
            }
			else
			{
				print("Close the right");
				right_wound.transform.localScale = new Vector3(right_scale, 0.2f, 0);
				right_wound.transform.localPosition = right_position;
				left_wound.transform.localScale = new Vector3(left_scale, 1, 0);
				left_wound.transform.localPosition = left_position;
				Destroy(wound.GetComponent<EdgeCollider2D>());
				Destroy(right_wound.GetComponent<EdgeCollider2D>());
                wound = left_wound;
            }

			float current_scale = wound.transform.lossyScale.x;
			// Progress is the share of width closed, e.g. a current scale of 0.3 against a
			// starting 1.2 gives 0.75.
			_progressBar.FillBar(1 - current_scale/ totalWoundScale);

		}
		else
		{
			// At 0.5 or narrower the wound closes whole: the bar fills, both stitch colliders are
			// destroyed and this component disables itself so Update stops.
			wound.transform.localScale = new Vector3(wound.transform.localScale.x, 0.2f, 0);
			_progressBar.FillBar(1f);
			_CrossTick.EnableTick();
			Destroy(startCollider);
			Destroy(endCollider);
			enabled = false;
			_toolsManager.EnableTool();
		}
	}

	public void GetEndCollider(GameObject coll)
	{
		if (coll != startCollider)
		{
			endCollider = coll; 
		}
	}

}
