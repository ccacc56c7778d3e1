/*
 * Places new bones: a trigger from a collider bearing this object's own name hides that piece,
 * shows this slot's sprite and counts toward a static total shared by all instances. At
 * total_collisions the tray cycles out and back and the bar leaves.
 */
using UnityEngine;
public class NewBoneCollision : MonoBehaviour {

	 BottomTray _tray;
     public int total_collisions;
     public static int collision_no = 0; 
	 private ProgressBar _progressBar;
	 private CrossAndTick _crosstick;

	void Start()
	{
        _tray = FindObjectOfType<BottomTray>();
        _crosstick = FindObjectOfType<CrossAndTick>();
        _progressBar = FindObjectOfType<ProgressBar>();
        collision_no = 0;
	}
	
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (MyConstants.IS_GAME_RUNNING && collider.name == this.gameObject.name)
		{
			print("Correct!");
			collider.GetComponent<SpriteRenderer>().enabled = false;
			this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
			this.gameObject.GetComponent<Collider2D>().enabled = false;
			collider.enabled = false;
			collision_no++;
			_progressBar.FillBar((float)collision_no / total_collisions);
			_crosstick.EnableTick();

			if (collision_no == total_collisions)
			{
				_tray.TrayOut();
				_tray.Invoke("TrayIn", 1.5f);
				_progressBar.BarOut();
			}
			
            SoundController._SC.PlayBoneCollision();
        }
	}
}
