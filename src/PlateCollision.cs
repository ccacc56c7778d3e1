/*
 * Finishes a one-touch step: meeting the "tray" trigger hides this object, disables both
 * colliders, reveals forcepObj's sprite, shows the tick, and sends the tray out and the bar out
 * after 0.5 s before re-enabling tools.
 */
using UnityEngine;
public class PlateCollision : MonoBehaviour {
	BottomTray _tray;
	 private CrossAndTick _crosstick;
	 private ProgressBar _progressBar;
	 private ToolsManager _toolsManager;

	 public GameObject forcepObj;
	void Start()
	{
        _tray = FindObjectOfType<BottomTray>();
        _crosstick = FindObjectOfType<CrossAndTick>();
        _progressBar = FindObjectOfType<ProgressBar>();
        _toolsManager = FindObjectOfType<ToolsManager>();
	}
	
	private void OnTriggerEnter2D(Collider2D collider)
	{

        if (MyConstants.IS_GAME_RUNNING && collider.name == "tray")
        {
            print("Tools & Tray Collision");
            int id = gameObject.transform.GetSiblingIndex();
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<Collider2D>().enabled = false;
            collider.enabled = false;
            forcepObj.GetComponent<SpriteRenderer>().enabled = true;
            _crosstick.EnableTick();
            // Filled outright because a single contact completes this step.
            _progressBar.FillBar(1f);
            _tray.TrayOut();
            _progressBar.Invoke("BarOut", 0.5f);
            _toolsManager.EnableTool();
            
        }
    }
}
