/*
 * A chip on the free board that toggles its own selection through the shared manager, clearing any
 * previously selected chip so only one is selected at a time.
 */
using UnityEngine;

public class freeChip : MonoBehaviour {
	public freeBoardManager manager;
	public bool selected;
	public GameObject blockOn;
	public bool mainChip;
	public int dexOfChip;
	public bool removed;
	public showHide pointer;

	void OnMouseDown()
	{
		if(!removed)
		{
			if(!selected)
			{
				if(manager.selectedObj!=null)
				{
					freeChip selectedObj=manager.selectedObj.GetComponent<freeChip>();
					selectedObj.selected=false;
					selectedObj.pointer.show=false;
				}
				manager.selectedObj=this.gameObject;
				selected=true;
				// Selecting a main chip also chooses which prefab squares will spawn.
				if(mainChip)
				{
					manager.chipDex=dexOfChip;
				}
				pointer.show=true;
				myAudio.PlaySound("select",1);
			}
			else if (selected)
			{
				manager.selectedObj=null;
				selected=false;
				pointer.show=false;
				myAudio.PlaySound("deselect",1);
			}
		}
	}
	public void small()
	{
		// Each call shrinks by 20%, and calls compound: two calls give 0.64 of the size.
		this.transform.localScale=new Vector3(this.transform.localScale.x*0.8f,this.transform.localScale.y*0.8f,this.transform.localScale.z*0.8f);
	}
}
