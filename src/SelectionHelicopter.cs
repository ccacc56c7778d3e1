/*
 * Every 25 s, starting 1 s after Start, snaps the object to local (50, 10, 40) and flies it
 * linearly to local x -50 over 10 s.
 */
using UnityEngine;

public class SelectionHelicopter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("FlyHelicopter", 1f, 25f);
    }

    void FlyHelicopter()
    {
        gameObject.transform.localPosition = new Vector3(50f,10f,40f);

        iTween.MoveTo(gameObject, iTween.Hash(
        "x", -50,        
        "time", 10,
        "easetype", iTween.EaseType.linear,
        "islocal", true
        ));
    }
}
