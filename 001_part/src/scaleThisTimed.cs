using UnityEngine;

public class scaleThisTimed : MonoBehaviour {
	
	public float	scale;
	
	public float	delayBeforeBegin;
	public float	scaleUpTime;
	public float	remainScaled;
	public float	scaleDownTime;
	
	private Vector3	startScale;
	private float	timer;
	
	public void Start () {
		startScale = transform.localScale;
	}
	
	public void Update () {
		
		// After delayBeforeBegin seconds it grows to scale over scaleUpTime, stays remainScaled
		// seconds, then shrinks back to its starting size over scaleDownTime.
		timer += Time.deltaTime;
		float t = timer - delayBeforeBegin;
		Vector3 scaled = new Vector3(scale, scale, scale);
		if (t < 0)
			return;
		if (t < scaleUpTime)
			transform.localScale = Vector3.Lerp(startScale, scaled, t / scaleUpTime);
		else if (t < scaleUpTime + remainScaled)
			transform.localScale = scaled;
		else
			transform.localScale = Vector3.Lerp(scaled, startScale, (t - scaleUpTime - remainScaled) / Mathf.Max(scaleDownTime, 0.0001f));
	}
}
