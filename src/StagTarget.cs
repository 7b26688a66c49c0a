using UnityEngine;

/// <summary>
/// Keeps the count of animals killed in the level; Bullet raises it and the level scripts read
/// and reset it.
/// </summary>
public class StagTarget : MonoBehaviour {
	
	public static int deadAnimals;
}
