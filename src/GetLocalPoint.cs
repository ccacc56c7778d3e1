/*
 * Converts a world-space position into this object's local coordinates.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetLocalPoint : MonoBehaviour {
	
	void Start () {
		
	}
	
	public Vector3 getPoint(Vector3 pos)
	{
        return transform.InverseTransformPoint(pos);
	}
}
