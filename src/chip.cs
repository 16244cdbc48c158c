/*
 * A board piece shared by several game modes. Start maps the object's name to a type code and sets
 * one flag per manager reference that is assigned, and those flags route clicks and selection to
 * the matching manager. A click on an active piece, while the game hasn't ended, selects it or, in
 * most modes, deselects it if it is already that manager's selected chip. Selecting spawns
 * pointNum marker objects from pointData rows as children named by their index, and deselect later
 * finds them by those names and fades them out.
 */
using UnityEngine;
public class chip : MonoBehaviour {
	/// <summary>
	/// World spacing between board cells; marker positions are pointData offsets multiplied by
	/// this.
	/// </summary>
	const float dist=1.248f;
	public int x,y;
	public bool moved=false,active=false;
	public bool hos=false,chess=false,neeb=false,othello=false;
	public int type;
	/// <summary>
	/// Per row, column 0 is an x offset, column 1 a y offset placed on negative z, and column 2 an
	/// index into point; 15 rows by default, 64 for pointCollector.
	/// </summary>
	public int[,] pointData=new int[15, 6];
	public GameObject[] point;
	public showHide pointer;
	public int pointNum;
	public manager manager;
	public thChessManager thChessManager;
	public neebManager neebManager;
	public othelloManager othelloManager;

	void Start()
	{
		if(name=="pointCollector")
		pointData=new int[64, 6];
		switch(name)
		{
			// Names not listed keep the type from the Inspector; cowrie and flipCowrie reuse codes
			// 0 and 1.
			case "bia":
			type=0;
			break;
			case "med":
			type=1;
			break;
			case "kon":
			type=2;
			break;
			case "maa":
			type=3;
			break;
			case "rua":
			type=4;
			break;
			case "kun":
			type=5;
			break;
			case "biaKwum":
			type=6;
			break;
			case "cowrie":
			type=0;
			break;
			case "flipCowrie":
			type=1;
			break;
		}
		// The flags are independent, so a chip with several managers set runs every matching
		// branch below.
		if(this.manager==null)
			hos=false;
		else
			hos=true;
		if(this.thChessManager==null)
			chess=false;
		else
			chess=true;
		if(this.neebManager==null)
			neeb=false;
		else
			neeb=true;
		if(this.othelloManager==null)
			othello=false;
		else
			othello=true;
	}

 	void OnMouseDown()
	{
		print ("click "+x+"-"+y);
		if(active)
		{
			// Clicks are ignored once the game has ended.
			bool ended=false;
			// Later checks overwrite earlier ones, so with several managers the last one set
			// decides.
			if(hos)
				ended=this.manager.gameEnded;
			if(chess)
				ended=this.thChessManager.gameEnded;
			if(neeb)
				ended=this.neebManager.gameEnded;
			if(othello)
				ended=this.othelloManager.gameEnded;
			if(!ended)
			{
				if(chess)
				{
					if(thChessManager.selectedChip!=null)
					{
						if(thChessManager.selectedChip==this)
						deselect();
						else
						select();
					}
					else
					{
						select();
					}
				}
				if(neeb)
				{
					if(neebManager.selectedChip!=null)
					{
						if(neebManager.selectedChip==this)
						deselect();
						else
						select();
					}
					else
					{
						select();
					}
				}
				if(othello)
				{
					// Othello clicks always call select, without the select/deselect toggle used
					// by the other modes.
					select();
				}
				if(hos)
				{
					if(manager.selectedChip!=null)
					{
						if(manager.selectedChip==this)
						deselect();
						else
						select();
					}
					else
					{
						select();
					}
				}
			}
		}
	}
	public void Activate()
	{
		active=true;
	}
	public void select()
	{
		print ( "select "+x+"-"+y);
		pointer.show=true;
		if(chess)
		{
			if(thChessManager.selectedChip!=null)
			thChessManager.selectedChip.deselect();
			thChessManager.selectedChip=this;
			for (int ct=0;ct<pointNum;ct++) {
				// Row (2, 1, 0) places a copy of point[0] at (2.496, 2, -1.248); naming it by row
				// index is what lets deselect find it again.
				GameObject obj=Instantiate(point[pointData[ct,2]],new Vector3(pointData[ct,0]*dist,2,-pointData[ct,1]*dist),Quaternion.Euler(new Vector3(270,0,0))) as GameObject;
				obj.transform.parent=this.transform;
				obj.name=ct.ToString();
			}
		}
		if(neeb)
		{
			if(neebManager.selectedChip!=null)
			neebManager.selectedChip.deselect();
			neebManager.selectedChip=this;
			for (int ct=0;ct<pointNum;ct++) {
				GameObject obj=Instantiate(point[pointData[ct,2]],new Vector3(pointData[ct,0]*dist,2,-pointData[ct,1]*dist),Quaternion.Euler(new Vector3(270,0,0))) as GameObject;
				obj.transform.parent=this.transform;
				obj.name=ct.ToString();
			}
		}
		// Othello shows markers but does not record this chip as its manager's selected chip.
		if(othello)
		{
			for (int ct=0;ct<pointNum;ct++) {
				GameObject obj=Instantiate(point[pointData[ct,2]],new Vector3(pointData[ct,0]*dist,2,-pointData[ct,1]*dist),Quaternion.Euler(new Vector3(270,0,0))) as GameObject;
				obj.transform.parent=this.transform;
				obj.name=ct.ToString();
			}
		}
		if(hos)
		{
			if(manager.selectedChip!=null)
			manager.selectedChip.deselect();
			manager.selectedChip=this;
			for (int ct=0;ct<pointNum;ct++) {
				GameObject obj=Instantiate(point[pointData[ct,2]],new Vector3(pointData[ct,0]*dist,2,-pointData[ct,1]*dist),Quaternion.Euler(new Vector3(270,0,0))) as GameObject;
				obj.transform.parent=this.transform;
				obj.name=ct.ToString();
			}
		}
		// Selecting in othello is silent; deselect plays its sound in every mode.
		if(!othello)
		{
			myAudio.PlaySound("select",1);
		}
	}
	public void deselect()
	{
		print ("deselect "+x+"-"+y);
		pointer.show=false;
		// Expects children named 0 to pointNum-1 from select; each is detached, loses its collider
		// and is renamed so later lookups by index skip it while it fades.
		for (int ct=0;ct<pointNum;ct++)
		{
			GameObject child=transform.FindChild(ct.ToString()).gameObject;
			child.GetComponent<fadeIn>().fadeOut=true;
			child.transform.parent=null;
			child.GetComponent<SphereCollider>().enabled=false;
			child.name="fadingOut";
		}
		if(chess)
		thChessManager.selectedChip=null;
		if(neeb)
		neebManager.selectedChip=null;
		if(othello)
		othelloManager.selectedChip=null;
		if(hos)
		manager.selectedChip=null;
		myAudio.PlaySound("deselect",1);
	}
	public void Remove()
	{
		Debug.Log("remove "+name);
		Destroy(this.gameObject);
	}
	public void ResetChip()
	{
		// Returns the chip to an unplaced state: coordinates -1, inactive until Activate, no
		// markers.
		pointer.alpha=0;
		pointer.show=false;
		if (renderer!=null)
			renderer.enabled=true;
		x=-1;
		y=-1;
		moved=false;
		active=false;
		pointNum=0;
		// Destroy takes effect after the frame, so childCount stays steady while the loop runs;
		// only the child named pointer survives.
		for (int ct1=0;ct1<this.transform.childCount;ct1++) {
			GameObject child=transform.GetChild(ct1).gameObject;
			if(child.name!="pointer")
			Destroy(child.gameObject);
		}
	}
	public void hideAllPointRenderer()
	{
		this.pointer.alpha=0;
		this.pointer.show=false;
		// Runs up to pointNum inclusive and skips names that aren't found; each marker is made
		// fully transparent at once and then set to fade out.
		for(int ct1=0;ct1<pointNum+1;ct1++)
		{
			if(this.transform.FindChild(ct1.ToString())!=null)
			{
				this.transform.FindChild(ct1.ToString()).renderer.material.color=new Color(0,0,0,0);
				this.transform.FindChild(ct1.ToString()).GetComponent<fadeIn>().fadeOut=true;
			}
		}
	}
}
