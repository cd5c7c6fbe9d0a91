using UnityEngine;

/// <summary>
/// Size of a casting area in world x (size.x) and z (size.y), centered on the transform.
/// </summary>
public class CastingPointBox : MonoBehaviour {
	public Vector2 size;
	
	// Use this for initialization
	void Start () {
		
	}
}
