/*
 * Button that pulses when pressed. onPressed restarts a phase machine that onUpdate advances,
 * first growing the scale from the size captured in onStart and then shrinking it back. It also
 * sets the tap sound name and hides its highlight object while grayed.
 */
using UnityEngine;

public class CtrlButton : Control {

	private enum animePhase {
		_none,
		init,
		small,
		big,
		end,
	}

	private float anime_delay = 0.01f;
	private float anime_speed = 0.01f;
	private float anime_timer;
	private animePhase anime_phase;
	private float buttonScaMin = 1.05f;
	private float buttonScaMax = 1.00f;

	#region Scale
	private Vector3 sca = new Vector3();
	private Vector3 baseSca = new Vector3();
	private float local_scale = 1f;
	/// <summary>
	/// Setting this rescales x and y from baseSca and leaves z unchanged.
	/// </summary>
	private float LocalScale { 
		get{ return local_scale;}
		set{
			local_scale = value;
			this.sca = this.gameObject.transform.localScale;
			this.sca.x = this.baseSca.x * local_scale;
			this.sca.y = this.baseSca.y * local_scale;
			this.gameObject.transform.localScale = this.sca;
		}
	}
	#endregion
	#region Highlight
	[SerializeField]
	private GameObject highlight;
	#endregion

	#region Monobehaviour event

	public override void onStart () {
		this.baseSca = this.gameObject.transform.localScale;
		se_taped = "77";
		base.onStart ();
	}

	public override void onUpdate () {
		PressedAnime ();
		base.onUpdate ();
	}
	#endregion
	#region Touch Event
	public override void onPressed (Control sender, Vector2 pos, Vector2 dif) {
		this.anime_phase = animePhase.init;
		this.anime_timer = 0f;
		base.onPressed (sender, pos, dif);
	}
	#endregion
	#region animation
	private void PressedAnime() {
		this.anime_timer += Time.deltaTime;
		// The timer resets to zero rather than subtracting the delay, so at most one step runs per
		// frame.
		if(anime_timer <= anime_delay) return;
		anime_timer = 0f;

		switch (this.anime_phase) {
		case animePhase.init:
			this.anime_phase = animePhase.small;
			break;
		// Grows by 0.01 per step until the scale passes buttonScaMin (1.05) and clamps there. The
		// big phase then shrinks by 0.01 per step until the scale drops below buttonScaMax (1.00),
		// clamps to it and ends the pulse.
		case animePhase.small:
			if (this.LocalScale <= buttonScaMin) {
				this.LocalScale += anime_speed;
			}else{
				this.LocalScale = buttonScaMin;
				this.anime_phase = animePhase.big;
			}
			break;
		case animePhase.big:
			if (this.LocalScale >= buttonScaMax) {
				this.LocalScale -= anime_speed;
			}else{
				this.LocalScale = buttonScaMax;
				this.anime_phase = animePhase.end;
			}
			break;
		default:
			break;
		}
	}
	#endregion
	protected override void onGrayed(bool value){
		if (highlight != null) {
			highlight.SetActive(!value);
		}
		base.onGrayed (value);
	}
}
