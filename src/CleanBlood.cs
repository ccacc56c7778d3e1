/*
 * Runs the blood-cleaning step: applicator-tagged triggers each count once toward total_collision
 * and fill the progress bar, while staying over "BloodMasking" stamps MaskingObj copies under the
 * pointer as children of BloodCollider. On the last count it turns off both colliders, untags and
 * recentres itself, shows the tick and re-enables tools; unlike ApplyApplicator it leaves
 * ToolApplicator's tool number alone.
 */
using UnityEngine;
public class CleanBlood : MonoBehaviour {

    public GameObject BloodCollider;
    public GameObject MaskingObj;
	 bool isEnter = false;
    Color blood;
   int collision_no = 0;
 	public int total_collision;
	private ProgressBar _progressBar;
	private ToolsManager _toolsManager;
	private ToolApplicator _applicatorScript;
    private CrossAndTick _crosstick;

    void Start()
    {
        _progressBar = FindObjectOfType<ProgressBar>();
        _toolsManager = FindObjectOfType<ToolsManager>();
        _applicatorScript = FindObjectOfType<ToolApplicator>();
        _crosstick = FindObjectOfType<CrossAndTick>();
    }

	private void OnTriggerEnter2D(Collider2D collider)
	{

        if (MyConstants.IS_GAME_RUNNING && collider.tag == "ApplicatorColliderTag")
        {
            collider.enabled = false;
            collision_no++;
            // Example: with total_collision 4, the second hit calls FillBar(0.5).
            _progressBar.FillBar((float)collision_no / total_collision);

            if (collision_no == total_collision)
            {
                BloodCollider.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.tag = "Untagged";
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.transform.localPosition = Vector3.zero;
                _crosstick.EnableTick();
                _toolsManager.EnableTool();
            }
            SoundController._SC.PlayCottonRub();
        }
    }


	void OnTriggerStay2D(Collider2D collider)
	{

		if (MyConstants.IS_GAME_RUNNING && collider.name == "BloodMasking")
		{
			if (!isEnter)
			{
				// Pauses every pending Invoke on ToolApplicator, its hint loop included, once per
				// entry; OnTriggerExit2D restarts ShowHint after 1 s, repeating every 1.8 s.
				_applicatorScript.CancelInvoke();
				isEnter = true;
			}

            GameObject instantiated_mask = Instantiate(MaskingObj);
			instantiated_mask.GetComponent<SpriteRenderer>().sortingOrder = -98;
			instantiated_mask.transform.SetParent(BloodCollider.transform);

			instantiated_mask.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

        }

	}

	private void OnTriggerExit2D(Collider2D collider)
	{
		if (MyConstants.IS_GAME_RUNNING && collider.name == "BloodMasking")
		{
			_applicatorScript.InvokeRepeating("ShowHint", 1f, 1.8f);
			isEnter = false;
		}
	}
}
