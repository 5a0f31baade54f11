/*
 * Cycles through preset camera views stored in parallel arrays. It saves the chosen index under
 * the "camera" PlayerPrefs key and applies that index's position, look multiplier, far clip plane
 * and indicator image.
 */
using UnityEngine;

public class ChangeCameraSmooth : MonoBehaviour {
	public SmoothFallow cameraFallow;
	public Vector3[] coordinates;
	public int[] lookMultipliers;
	public float[] far;
	int index;
	public GameObject[] images;

	void OnEnable(){
		index = PlayerPrefs.GetInt("camera");
		SetCamera();
	}

	public void ChangeCamera(){
		// Example: with three presets and a stored 2, 2 + 1 is not below 3, so the index wraps to
		// 0.
		if(PlayerPrefs.GetInt("camera") + 1 < coordinates.Length)
			index++;
		else index = 0;
		PlayerPrefs.SetInt("camera", index);
		SetCamera();
	} 

	void SetCamera(){
		cameraFallow.position = coordinates[index];
		cameraFallow.lookMultiplier = lookMultipliers[index];
		cameraFallow.GetComponent<Camera>().farClipPlane = far[index];
		Constants.SetCameraIndex(index);
		for(int i = 0; i < images.Length; i++){
			images[i].SetActive(false);
		}
		images[index].SetActive(true);
	}
}
