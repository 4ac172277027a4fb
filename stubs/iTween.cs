// Stand-in for the iTween tweening library: only the two punches the scripts call. The object is pushed
// by the amount and eases back to where it was within the time, through the frame loop.
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool scale;
	Vector3 rest;
	Vector3 amount;
	float time;
	float start;

	public static void PunchPosition(GameObject target, Vector3 amount, float time)
	{
		Punch(target, amount, time, false);
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Punch(target, amount, time, true);
	}

	/// <summary>A new punch on an object that is still punched starts again from the same resting place.</summary>
	static void Punch(GameObject target, Vector3 amount, float time, bool scale)
	{
		iTween tween = null;
		foreach (var component in target.components) {
			if (component is iTween running && running.scale == scale) {
				tween = running;
			}
		}
		if (tween == null) {
			tween = target.AddComponent<iTween>();
			tween.scale = scale;
			tween.rest = scale ? target.transform.localScale : target.transform.position;
		}
		tween.amount = amount;
		tween.time = time;
		tween.start = Time.time;
		tween.Update();
	}

	void Update()
	{
		float left = time > 0 ? 1 - (Time.time - start) / time : 0;
		var value = left > 0 ? rest + amount * (left * left) : rest;
		if (scale) {
			transform.localScale = value;
		} else {
			transform.position = value;
		}
		if (left <= 0) {
			gameObject.RemoveComponent(this);
		}
	}
}
