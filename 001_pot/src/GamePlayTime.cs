/*
 * Shows the elapsed play time as minutes and seconds. doUpdate must be called every frame and adds
 * real time while the game is not paused.
 */
using UnityEngine;


public class GamePlayTime : MonoBehaviour {
	[SerializeField] private ShowValueNumberPrefab minute = null;
	[SerializeField] private ShowValueNumberPrefab second = null;
	private		float	elapsedTime = 0.0f;

	public void Init() {
	}

	public void doUpdate() {

		if(Time.timeScale != 0.0f) {
			// deltaTime is scaled by timeScale, so dividing gives real time. Example: at timeScale
			// 2 a frame of 0.033 adds about 0.0167. At timeScale 0 nothing is added.
			elapsedTime += Time.deltaTime/Time.timeScale;
		}
		TimeShow(elapsedTime);
	}

	public void TimeShow(float elapsed) {
		// The cast to int happens before the division. Example: 125.7 seconds becomes 125, shown
		// as 2 minutes and 5 seconds.
		minute.SetValue((int)elapsed/60);
		second.SetValue((int)elapsed % 60);
	}
}
