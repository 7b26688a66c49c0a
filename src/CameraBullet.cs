/*
 * Puts a camera at a random point near a hit victim and turns it toward that victim every frame.
 */
using UnityEngine;
 
public class CameraBullet : MonoBehaviour
{
    private Transform Bullet;
    private GameObject Target;
	/// <summary>
	/// Sets the watch on Target.
	/// </summary>
	/// <param name='victim'>
	/// Victim.
	/// </param>
    public void SetUp ( GameObject victim , Transform bullet , Vector3 hitpoint)
    {
        if (victim)
        {
            Bullet = bullet;
            Target = victim;
						// Integer Random.Range excludes its maximum, so x and z offsets fall in
						// -25..24 and height in 2..4.
						transform.position = victim.transform.position + new Vector3 (Random.Range (-25, 25), Random.Range (2, 5), Random.Range (-25, 25));
						transform.LookAt ( Target.transform.position );
        }
    }
 
    /// <summary>
    /// Changes the target without moving the camera.
    /// </summary>
    void View ( GameObject victim , Transform bullet , Vector3 hitpoint)
    {
        if (victim)
        {
            Target = victim;
            transform.LookAt ( Target.transform.position );
        }
    }
 
    void Update()
    {
        if (Target)
        {
            transform.LookAt ( Target.transform.position );
        }
    }

}
