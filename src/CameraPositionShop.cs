/*
 * Zooms the camera out over 0.8 seconds; when that tween completes, it moves the camera to
 * cameraPosition over 0.6 seconds.
 */
using UnityEngine;

public class CameraPositionShop : MonoBehaviour {

	public Camera paperboyCamera;
	public Vector3 cameraPosition;
	public Vector3 zoomedOutPosition;

	void Start () {
	
	}

	public void ZoomOut(){
		LeanTween.moveLocal(paperboyCamera.gameObject, zoomedOutPosition, 0.8f).setOnComplete(SetNewPosition);
	}
	
	public void SetNewPosition(){
		LeanTween.moveLocal(paperboyCamera.gameObject, cameraPosition, 0.6f);
	}
}
