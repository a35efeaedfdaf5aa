/*
 * Holds the placement-preview sprite and its circle effect: Hide disables the sprite and moves the
 * circle to local z 300, and Show enables the sprite again and returns the circle to its parent's
 * origin.
 */
using UnityEngine;

public class PutPlace : MonoBehaviour 
{
	[SerializeField] private SpriteRenderer put_sprite;
	[SerializeField] private Transform circle_transform;

	// 配置予想地点表示
	public SpriteRenderer PutSprite
	{
		get{ return put_sprite; }
	}

	// 配置予想地点トランスフォーム
	public Transform SpriteTransform
	{
		get{ return put_sprite.transform; }
	}

	// サークルエフェクトトランスフォーム
	public Transform CircleTransform
	{
		get{ return circle_transform; }
	}

	// Spriteを非表示にし、エフェクト位置を画面外へ
	public void Hide()
	{
		put_sprite.enabled = false;
		circle_transform.localPosition = new Vector3(0f, 0f, 300f); // Z順を上げて避難
	}
	
	// Spriteを表示し、エフェクト位置を調整
	public void Show()
	{
		put_sprite.enabled = true;
		circle_transform.localPosition = Vector3.zero;
	}
}
