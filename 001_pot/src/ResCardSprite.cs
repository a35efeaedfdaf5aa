/*
 * Holds a card image's name, texture and sprite, built either from given objects or from an asset
 * bundle's main asset plus the sprite named after the resource.
 */
using UnityEngine;

/// <summary>
/// カード(ドール)画像リソース
/// </summary>
public class ResCardSprite
{
	private string		name;
	private Texture2D	texture;
	private Sprite		sprite;

	public ResCardSprite(string name, Texture2D texture, Sprite sprite) {
		this.name = name;
		this.texture = texture;
		this.sprite = sprite;
	}

	/// <summary>
	/// バンドルの主テクスチャと、リソース名のスプライト
	/// </summary>
	public ResCardSprite(string name, AssetBundle bundle) {
		this.name = name;
		this.texture = bundle.mainAsset as Texture2D;
		// The sprite is looked up in the bundle by the resource name; the as cast gives null if
		// the loaded asset is not a Sprite.
		this.sprite = bundle.Load(name, typeof(Sprite)) as Sprite;
	}

	public string Name {
		get { return this.name; }
	}

	public Texture2D Texture {
		get { return this.texture; }
	}

	public Sprite Sprite {
		get { return this.sprite; }
	}
}
