/*
 * Applies the saved board colour: when force is set it first overwrites the boardColor preference
 * with forcedBoard, then loads the matching miniBoard material onto this renderer and, when
 * sideBoardL exists, onto both side boards.
 */
using UnityEngine;
public class boardStartTexture : MonoBehaviour {
	public bool force=false;
	public int forcedBoard;
	void Start ()
	{
		if(force)
		{
			PlayerPrefs.SetInt("boardColor",forcedBoard);
		}
		// With no saved value GetInt returns 0, so board0 is loaded; a stored 2 loads
		// miniBoard/board2.
		renderer.material=Resources.Load("miniBoard/board"+PlayerPrefs.GetInt("boardColor").ToString(),typeof(Material)) as Material;
		if(GameObject.Find("sideBoardL")!=null)
		{
			GameObject.Find("sideBoardL").renderer.material=Resources.Load("miniBoard/sideBoard"+PlayerPrefs.GetInt("boardColor").ToString(),typeof(Material)) as Material;
			GameObject.Find("sideBoardR").renderer.material=Resources.Load("miniBoard/sideBoard"+PlayerPrefs.GetInt("boardColor").ToString(),typeof(Material)) as Material;
		}
	}
}
