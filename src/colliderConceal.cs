/*
 * Turns this object's collider on only while the pause menu on the object named script is shown,
 * rechecking every frame.
 */
using UnityEngine;
public class colliderConceal : MonoBehaviour {
	pauseMenuBackground manager;
	void Start ()
	{
		this.manager=GameObject.Find("script").GetComponent("pauseMenuBackground") as pauseMenuBackground;
	}

	void Update ()
	{
		if(manager.show)
		{
			gameObject.collider.enabled=true;
		}
		else
		{
			gameObject.collider.enabled=false;
		}
	}
}
