using UnityEngine;

public class ShakyCamera : MonoBehaviour {

	public float time;
	private float currenttime;
	public float intensity;
	bool ready = false;
	Vector3 offset;
	// Use this for initialization
	void Start () {
		// Shake requests in the first half second are ignored.
		Invoke("Ready", 0.5f);
	}
	void LateUpdate () {
		// Last frame's offset is taken back first, so the camera shakes about where it is.
		transform.position -= offset;
		offset = Vector3.zero;
		if (currenttime > 0) {
			// The offset fades linearly from intensity to zero as currenttime runs out.
			offset = Random.insideUnitSphere * Mathf.Lerp(intensity, 0, 1 - currenttime/time);
			transform.position += offset;
			currenttime = currenttime - Time.deltaTime;
		}
	}
	public void Shake()
	{
		if(!ready)
			return;
		currenttime = time;
	}
	void Ready()
	{
		ready = true;
	}
}
