/*
 * Moves broken bones into the tray: a bone touching the "tray" trigger hides itself, reveals the
 * tray child at its own sibling index and advances progress. After total_bones hits, the tray
 * cycles out and back, the bar leaves and returns, and the new bone colliders appear.
 */
using UnityEngine;
public class BrokenBoneCollision : MonoBehaviour {

    /// <summary>
    /// Static, so every BrokenBoneCollision instance shares one count; each instance's Start resets
    /// it.
    /// </summary>
    private static int collision_no = 0;
	public int total_bones;
	public GameObject trayBrokenBones;
	public GameObject newBoneColliders;

	private BottomTray _tray;
    private CrossAndTick _crosstick;
    private ProgressBar _progressBar;



	void Start()
	{
        _tray = FindObjectOfType<BottomTray>();
        _crosstick = FindObjectOfType<CrossAndTick>();
        _progressBar = FindObjectOfType<ProgressBar>();
        collision_no = 0;
	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (MyConstants.IS_GAME_RUNNING && collider.name == "tray")
		{
			print("Broken Bone & Tray Collision");
			collision_no++;
			// Relies on trayBrokenBones ordering its children the same way as these bones are
			// ordered among their siblings.
			int id = gameObject.transform.GetSiblingIndex();
			trayBrokenBones.transform.GetChild(id).gameObject.SetActive(true);
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			gameObject.GetComponent<Collider2D>().enabled = false;
            _crosstick.EnableTick();
            _progressBar.FillBar((float)collision_no / total_bones);

            if (collision_no == total_bones)
            {
				collider.enabled = false;
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
				newBoneColliders.SetActive(true);
                _tray.TrayOut();
                _tray.Invoke("TrayIn", 1.5f);
                _progressBar.Invoke("BarOut", 0.5f);
                _progressBar.Invoke("BarIn", 2f);
            }
            SoundController._SC.PlayTrayCollision();
        }
	}
}
