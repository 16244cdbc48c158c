/*
 * Turns the main camera about its vertical axis in 90-degree steps with an eased rotation. Start
 * points the camera straight down and records that orientation as the target CamRot. Each button
 * press adds 90 to the target's y angle, and Update lerps the camera toward it.
 */
using UnityEngine;

public class rotateCameraButton : MonoBehaviour
{
	private Matrix4x4 normalMatrix;
	private Matrix4x4 rotatedMatrix;

	public GUISkin			skin;

	/// <summary>
	/// Target Euler angles; Update keeps rotating the camera while its angles differ from these.
	/// </summary>
	private Vector3			CamRot;
	private float buttonWidth	= 40.0f/1000.0f;
	private float buttonHeight	= 80.0f/1000.0f;
	private float positionX		= 50.0f/1000.0f;
	private float positionY		= 900.0f/1000.0f;
	
	void Start ()
	{
		normalMatrix	= Matrix4x4.TRS(new Vector3(Screen.width, 0, 0), Quaternion.EulerAngles(new Vector3(0, 0, 90.0f*Mathf.Deg2Rad)), Vector3.one);
		rotatedMatrix	= Matrix4x4.TRS(new Vector3(0, Screen.height, 0), Quaternion.EulerAngles(new Vector3(0, 0, 270.0f*Mathf.Deg2Rad)), Vector3.one);

		Camera.main.transform.rotation = Quaternion.Euler(90.0f, 90.0f, 0.0f);
		CamRot = Camera.main.transform.eulerAngles;
	}

	void Update ()
	{
		if(Camera.main.transform.eulerAngles != CamRot)
		{
			// Lerping by deltaTime * 8 closes a share of the remaining angle each frame, about 13%
			// at 60 frames a second, so the turn slows as it nears the target.
			Camera.main.transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation, Quaternion.Euler(CamRot), Time.deltaTime*8.0f);
		}
	}

	void OnGUI ()
	{
		GUI.depth	= 20;
		GUI.skin = this.skin;
	
		
		GUI.matrix = normalMatrix;
		// The rect mixes axes: x and width scale by Screen.height, and y and height by
		// Screen.width, matching the GUI space that the matrices turn by 90 degrees. The centre
		// sits at 50/1000 and 900/1000.
		if (GUI.Button(new Rect(Screen.height*positionX - buttonWidth*Screen.height/2,
		                        Screen.width*positionY - buttonHeight*Screen.width/2,
		                        buttonWidth*Screen.height,
		                        buttonHeight*Screen.width), string.Empty)){
		    CamRot.y += 90;
		}

		GUI.matrix = rotatedMatrix;
		if (GUI.Button(new Rect(Screen.height*positionX - buttonWidth*Screen.height/2,
		                        Screen.width*positionY - buttonHeight*Screen.width/2,
		                        buttonWidth*Screen.height,
		                        buttonHeight*Screen.width), string.Empty)){
		    CamRot.y += 90;
		}

	}
}
