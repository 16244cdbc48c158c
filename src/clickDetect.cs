/*
 * A board square that reacts to clicks using the free-board manager's selection. If the square is
 * empty and a placed chip is selected, that chip moves here and the selection clears; if a main
 * chip is selected, a new chip from chipPref[chipDex] is spawned here in the manager's colour.
 * Dragging from that press then turns the new chip toward the drag direction.
 */
using UnityEngine;

public class clickDetect : MonoBehaviour
{
	public freeBoardManager manager;
	public GameObject chipOnBlock;
	private GameObject placingChip;
	private Vector2 startPos;
	private Vector2 mouse;
	void OnMouseDown()
	{
		if(manager.selectedObj!=null && chipOnBlock==null)
		{
			freeChip selectedChip=manager.selectedObj.GetComponent<freeChip>();
			if(!selectedChip.mainChip) //when the selected is not a mainchip Move the chip into the block
			{
				selectedChip.pointer.show=false;
				// Frees the previous square so it can accept chips again.
				selectedChip.blockOn.GetComponent<clickDetect>().chipOnBlock=null;
				selectedChip.blockOn=this.gameObject;
				selectedChip.selected=false;
				manager.selectedObj.transform.position=(this.transform.position+Vector3.up);
				chipOnBlock=manager.selectedObj;
				manager.selectedObj=null;
				myAudio.PlaySound("light move 1",1);
			}
			else // if mainChip is selected, Instantiate new mainChip in the box, and wait for mouseDrag
			{
				placingChip=Instantiate(manager.chipPref[manager.chipDex],this.transform.position+Vector3.up,Quaternion.identity) as GameObject;
				freeChip placingChipScript=placingChip.GetComponent<freeChip>();
				placingChipScript.manager=manager;
				placingChipScript.mainChip=false;
				placingChipScript.selected=false;
				placingChip.transform.Rotate(270,0,0);
				placingChip.renderer.material.color=manager.color;
				placingChipScript.blockOn=this.gameObject;
				chipOnBlock=placingChip;
				// The press position is the reference point for the rotation computed in
				// OnMouseDrag.
				startPos=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				myAudio.PlaySound("deploy",1);
			}
		}
	}
	void OnMouseDrag()
	{
		if (manager.selectedObj!=null && manager.selectedObj.GetComponent<freeChip>().mainChip) {
			
		mouse=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		Vector3 northPos=new Vector3(0,0,-1);
		// The screen drag is laid onto the XZ plane and measured against -Z. Dragging right gives
		// 90 and, since x grew, 180-90 = 90; dragging left gives 90+180 = 270; dragging up gives
		// 180-180 = 0.
		Vector3 mouseDir=new Vector3(mouse.x-startPos.x,0,mouse.y-startPos.y);
		float degree=Vector3.Angle(mouseDir,northPos);
		float degreeEast=degree;
		if (mouse.x<startPos.x)
			degreeEast+=180;
		else
			degreeEast=180-degreeEast;
		// Within 3 pixels of the press the chip keeps its base rotation, so a plain click does not
		// spin it.
		if(Vector2.Distance(mouse,startPos)<=3)
		{
			placingChip.transform.eulerAngles=new Vector3(270,0,0);
		}
		else
		{
			placingChip.transform.eulerAngles=new Vector3(270,degreeEast,0);
		}

		}
	}
}
