/*
 * Shows the highlight sprite on press and, after release, returns to the normal sprite once a
 * one-second countdown in onUpdate runs out; a new press cancels any pending countdown.
 */
using UnityEngine;

public class ImgButton : CtrlButton {

	[UnityEngine.SerializeField]
	private SpriteRenderer spriteRenderer;

	[UnityEngine.SerializeField]
	private Sprite normalSprite;

	[UnityEngine.SerializeField]
	private Sprite hilightSprite;

	private float delay;

	public override void onUpdate(){
		if(delay>0f){
			delay-=Time.deltaTime;
			if(delay <= 0f){
				spriteRenderer.sprite = normalSprite;
				delay=0f;
			}
		}
		base.onUpdate ();
	}

	public override void onPressed(Control sender, Vector2 pos, Vector2 dif){
		delay = 0f;
		spriteRenderer.sprite = hilightSprite;
		base.onPressed (sender, pos, dif);
	}
	public override void onReleased(Control sender, Vector2 pos, Vector2 dif){
		delay = 1f;
		base.onReleased (sender, pos, dif);
	}

}
