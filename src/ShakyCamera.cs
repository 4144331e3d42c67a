using UnityEngine;

public class ShakyCamera : MonoBehaviour {

	public float time;
	private float currenttime;
	public float intensity;
	bool ready = false;
	// Use this for initialization
	void Start () {
		// Shake requests in the first half second are ignored.
		Invoke("Ready", 0.5f);
	}
	void LateUpdate () {
		if (currenttime > 0) {
			// The offset fades linearly from intensity to zero as currenttime runs out.
			transform.position += Random.insideUnitSphere * Mathf.Lerp(intensity, 0, 1 - currenttime/time);
			currenttime = currenttime - Time.fixedDeltaTime;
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
