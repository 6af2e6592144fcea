using UnityEngine;

/// <summary>
/// Singleton on the level's camera. Body asks for a zoom as it changes size, and each Update eases
/// the orthographic size toward it.
/// </summary>
public class SmoothCameraChange : MonoBehaviour {
	//Singleton
	[HideInInspector]
	public static SmoothCameraChange smooth_cam;

	public float zoom_speed = 2.0f;
	private float wanted_zoom;
	private Camera cam;

	void Start () {
		smooth_cam = this; //For singleton
		cam = GetComponent<Camera>();
		wanted_zoom = cam.orthographicSize;
	}

	public void ChangeZoom(float zoom){
		wanted_zoom = zoom;
	}

	void Update () {
		cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, wanted_zoom, zoom_speed * Time.deltaTime);
	}
}
