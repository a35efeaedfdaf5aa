/*
 * Pulses the sprite's alpha between 0 and 1 on a sine wave, one full cycle per second of elapsed
 * time.
 */
using UnityEngine;
using pbrTest;

public class buttonHighlight : MonoBehaviour {

	[SerializeField]
	private SpriteRenderer sprite;

	private float time;

	void Start () {
	
	}
	
	void Update () {
		this.time += UnityEngine.Time.deltaTime;

		float a = (Mathf.Sin(this.time*2f*3.1415927f) + 1f)/2f;
		
		Color color = this.sprite.color;
		color.a = a;
		this.sprite.color = color;
	}

}
