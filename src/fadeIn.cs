/*
 * Fades its material from transparent white to opaque white, or, once fadeOut is set, back toward
 * transparent and then destroys its object.
 */
using UnityEngine;
public class fadeIn : MonoBehaviour {
	public bool fadeOut=false;
	Color wantColor=new Color(1,1,1,1);
	void Start ()
	{
		renderer.material.color=new Color(1,1,1,0);
	}
	void Update ()
	{
		if(!fadeOut)
		{
			if(renderer.material.color!=wantColor)
			renderer.material.color=Color.Lerp(renderer.material.color,wantColor,Time.deltaTime*3);
		}
		else // if fadeout
		{
			if(renderer.material.color!=new Color(1,1,1,0))
			{
				// Each frame closes about deltaTime*3 of the remaining gap; the collider is turned
				// off so a fading object takes no clicks.
				renderer.material.color=Color.Lerp(renderer.material.color,new Color(1,1,1,0),Time.deltaTime*3);
				collider.enabled=false;
			}
			else
			{
				Destroy(gameObject); 
			}
		}
	}
}
