using UnityEngine;

public class SupportChara : MonoBehaviour {

	[SerializeField]
	private SpriteRenderer sprite_renderer;
	[SerializeField]
	private CharaSprite support_chara_sprite;

	public CharaSprite SupportCharaSprite
	{
		get{return support_chara_sprite;}
		set{ support_chara_sprite = value;}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Advances the sprite animation with frame time. support_chara_sprite must be assigned or
		// this throws every frame.
		support_chara_sprite.doUpdateSprite(Time.deltaTime);
	}
}
