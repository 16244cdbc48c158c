/*
 * Clicking this object throws the selected non-main chip into the trash: it unlinks the chip from
 * its block, drops it from above with random spin, strips its children and components, and keeps
 * it in an eight-slot buffer of discarded pieces.
 */
using UnityEngine;

public class trashCollider : MonoBehaviour {

	public freeBoardManager manager;
	
	public int objCt;
	
	GameObject[] objInTrash= new GameObject[8];

	
	void OnMouseDown(){
		
		if (manager.selectedObj != null){ 
		
			freeChip chip = manager.selectedObj.GetComponent<freeChip>();
			GameObject obj = manager.selectedObj;
			
		
		// Main chips are ignored, so the click does nothing and the selection stays.
		if (chip.mainChip == false){
		
		
		
		
		chip.removed = true;
		chip.small();
		chip.pointer.show = false;
		chip.selected = false;
		chip.blockOn.GetComponent<clickDetect>().chipOnBlock = null;
	
		obj.transform.position = transform.position + Vector3.up * 7f
		+ new Vector3(Random.Range(-0.2f,0.2f),0,Random.Range(-0.2f,0.2f));
		
		obj.AddComponent<Rigidbody>();
		obj.rigidbody.AddTorque(Vector3.left * Random.Range(0,50));
		obj.rigidbody.AddTorque(Vector3.forward * Random.Range(0,50));
		obj.rigidbody.AddTorque(Vector3.up * Random.Range(0,50));
		
		
		// Destroy only takes effect at the end of the frame, so childCount stays fixed while this
		// loop runs.
		for (int i = 0; i < obj.transform.childCount; i ++){
		
			Destroy(obj.transform.GetChild(i).gameObject);
		
		
		}
		
		
		Destroy(obj.GetComponent<BoxCollider>());
		Destroy(obj.GetComponent<dragColor>());
		Destroy(obj.GetComponent<freeChip>());
		
		
		
		
	// objCt counts filled slots and stops growing at eight.
	if (objCt < objInTrash.Length){
	
		objInTrash[objCt] = manager.selectedObj;
		objCt ++;
	
	}else{
	
		// When full, the oldest piece is destroyed and the rest shift down one slot, so the newest
		// always goes to the last slot.
		Destroy (objInTrash[0]);
		
		for (int i = 0;i < objInTrash.Length - 1; i ++){
		
			objInTrash[i]= objInTrash[i+1];
		
		}
		
		objInTrash[objInTrash.Length - 1] = manager.selectedObj;
	
	}
	
		
		// Cleared only after storing, since both branches above read selectedObj.
		manager.selectedObj = null;
		
		myAudio.PlaySound ("drop", 3);
		}
		}
	
	}

}
