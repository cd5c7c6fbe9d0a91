/*
 * Marks a Unity object with one eType kind; Start and Update are empty.
 */
using UnityEngine;

public class ObjectInfo : MonoBehaviour
{
	public enum eType
	{
		None = 0 ,
		Fish,
		AttackZone,
		WaterGrass
	}
	
	public eType type;
	void Start ()
	{
		
	}
	
	void Update ()
	{
	}
}
