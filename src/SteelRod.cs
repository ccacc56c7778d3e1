/*
 * Seats the steel rod: touching "SteelRodCollider" disables both colliders, makes the rod the
 * collider's child and tweens it to its local origin over 0.5 s, then the tray leaves and the
 * scene switches.
 */
using UnityEngine;
public class SteelRod : MonoBehaviour {

	private BottomTray _tray;
    private ToolsManager _toolsManager;
    private ChangeScene _changeScene;

	void Start () {
	_tray = FindObjectOfType<BottomTray>();
    _toolsManager = FindObjectOfType<ToolsManager>();
	_changeScene = FindObjectOfType<ChangeScene>();
	}
	

	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (MyConstants.IS_GAME_RUNNING && collider.name == "SteelRodCollider")
		{
			print("Steel Rod Collision");
			gameObject.tag = "Untagged";
			collider.enabled = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			// Reparenting first makes the local zero target the collider's own position.
			gameObject.transform.parent = collider.transform;
			iTween.MoveTo(gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "islocal", true));
			SoundController._SC.PlayBoneCollision();
			_tray.Invoke("TrayOut", 0.2f);
			_changeScene.SwitchScene(1, 2, 1.5f);
		}
	}
}
