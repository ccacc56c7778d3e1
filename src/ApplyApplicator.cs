/*
 * Tracks an applicator pass over a treatment area: each applicator-tagged trigger counts once
 * toward total_collision and fills the shared progress bar. While over "ApplicatorMasking", it
 * stamps MaskingObj copies under the pointer, pausing ToolApplicator's hints until it leaves. On
 * the last count it shuts its colliders, hides ApplicatorCollider's first child and reports
 * completion to ToolApplicator, CrossAndTick and ToolsManager.
 */
using UnityEngine;
using UnityEngine.UI;
public class ApplyApplicator : MonoBehaviour {

    public GameObject ApplicatorCollider;
	public GameObject MaskingObj;
    private bool isEnter= false;
    int collision_no = 0;
 	public int total_collision;

	private ToolApplicator _applicatorScript;
    private ProgressBar _progressBar;
    private ToolsManager _toolsManager;
    private CrossAndTick _CrossTick;


	void Start () {
        _applicatorScript = FindObjectOfType<ToolApplicator>();
        _progressBar = FindObjectOfType<ProgressBar>();
        _toolsManager = FindObjectOfType<ToolsManager>();
        _CrossTick = FindObjectOfType<CrossAndTick>();
    }

	private void OnTriggerEnter2D(Collider2D collider)
	{

        if (MyConstants.IS_GAME_RUNNING && collider.tag == "ApplicatorColliderTag")
        {
            // Disabling the touched collider makes each target count once; the float cast avoids
            // integer division, so 3 of 5 gives FillBar(0.6) rather than 0.
            collider.enabled = false;
            collision_no++;
            _progressBar.FillBar((float)collision_no / total_collision);

            if (collision_no == total_collision)
            {
                ApplicatorCollider.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.transform.localPosition = Vector3.zero;
                gameObject.tag = "Untagged";
                ApplicatorCollider.transform.GetChild(0).gameObject.SetActive(false);
                // IncreaseToolNo moves ToolApplicator on to its next tool and lets it be clicked
                // again.
                _applicatorScript.IncreaseToolNo();
                _CrossTick.EnableTick();
                _toolsManager.EnableTool();
            }
            SoundController._SC.PlayCottonRub();
        }
    }

	void OnTriggerStay2D (Collider2D collider)
	{
		
        if(MyConstants.IS_GAME_RUNNING && collider.name == "ApplicatorMasking"){
			if (!isEnter)
			{
				// CancelInvoke with no arguments stops every pending Invoke on ToolApplicator, the
				// repeating ShowHint included; isEnter limits this to once per entry.
				_applicatorScript.CancelInvoke();
				isEnter = true;
			}


            // Runs on every physics step while overlapping, so each step adds another mask copy,
            // placed 10 units in front of the camera at the pointer.
            GameObject instantiated_mask = Instantiate(MaskingObj);
			instantiated_mask.GetComponent<SpriteRenderer>().sortingOrder = -98;
			instantiated_mask.transform.SetParent(ApplicatorCollider.transform);

			instantiated_mask.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

		}

	}

	private void OnTriggerExit2D(Collider2D collider)
	{
		if (MyConstants.IS_GAME_RUNNING && collider.name == "ApplicatorMasking")
		{
			_applicatorScript.InvokeRepeating("ShowHint", 1f, 1.8f);
			isEnter = false;
		}
	}
}
