/*
 * Fades boils with a laser: while it overlaps a "ColliderTag" boil, RemoveBoil runs every 0.2 s,
 * lowering the alpha of the boil and its first child by 0.1 and filling the bar with the faded
 * share. A boil whose alpha reads below zero is disabled and counted; after total_collisions boils
 * the laser hides, stops its invokes and switches scene.
 */
using UnityEngine;
public class LaserBoils : MonoBehaviour {

	private Color boil_color;
	private Color boilback_color;
	private SpriteRenderer boil;
	private SpriteRenderer boil_back;
	private bool isCollided = false;
	public int total_collisions;
	private int current_collision = 0;
	private ToolsManager _toolsManager;
	private ChangeScene _sceneChanger;
	private ProgressBar _progressBar;

	void Start () {
		_toolsManager = FindObjectOfType<ToolsManager>();
		_sceneChanger = FindObjectOfType<ChangeScene>();
		_progressBar = FindObjectOfType<ProgressBar>();
	}
	
	void OnTriggerStay2D(Collider2D collider)
	{
		
		if(collider.tag == "ColliderTag")
		{
			print("Laser Collision");
			// Re-read on every stay call, so RemoveBoil always fades the boil currently
			// overlapped, from its current alpha.
			boil = collider.GetComponent<SpriteRenderer>();
			boil_color = boil.color;
			boil_back = collider.transform.GetChild(0).GetComponent<SpriteRenderer>();
			boilback_color = boil_back.color;

			if (!isCollided)
			{
				isCollided = true;
				InvokeRepeating("RemoveBoil", 0.2f, 0.2f);
			}


			if (boil.color.a < 0f)
			{
				isCollided = false;
				collider.enabled = false;
				current_collision++;

				if (current_collision == total_collisions)
				{
					gameObject.GetComponent<BoxCollider2D>().enabled = false;
					gameObject.GetComponent<SpriteRenderer>().enabled = false;
					gameObject.transform.localPosition = Vector3.zero;
					CancelInvoke();
					StopAllCoroutines();
					_sceneChanger.SwitchScene(1, 2, 1f);
				}

			}
		}
	}

	private void OnTriggerExit2D(Collider2D collider)
	{
		
		if (collider.tag == "ColliderTag")
		{
			CancelInvoke();
			isCollided = false;
		}
	}
	
	void RemoveBoil()
	{
		if (MyConstants.IS_GAME_RUNNING)
		{
			boil_color.a -= 0.1f;
			boil.color = boil_color;

			boilback_color.a -= 0.1f;
			boil_back.color = boilback_color;

			// Example: starting at alpha 1, three ticks leave 0.7 and fill the bar to 0.3.
			_progressBar.FillBar(1 - boil_color.a);
		}
	}
	

}
