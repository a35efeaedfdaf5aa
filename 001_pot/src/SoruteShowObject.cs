/*
 * Thin wrapper over a GameObject and its SpriteRenderer for placing, showing, hiding and fading a
 * sprite. Both fields must be assigned before any method is called, and all positions are local to
 * the object's parent.
 */
using UnityEngine;

//スプライトを扱うクラス
public class SoruteShowObject {

	//スプライトのデータをまとめてる
	public SpriteRenderer	spriteRenderer;
	public GameObject		obj;

	//floatのobjのZ軸情報の取得
	public float isObjPosZ(){
		return obj.transform.localPosition.z ;
	}

	//ゲームオブジェクトの座標をpos代入
	public void setObjPos( Vector3 pos ){
		obj.transform.localPosition = pos ;
	}

	//ゲームオブジェクトの座標をpos加算
	public void ObjPosAdd(Vector3 pos){
		obj.transform.localPosition += pos;
	}

	//Vectr3でオブジェクトの座標取得
	public Vector3 isObjPos(){
		return obj.transform.localPosition ;
	}

	//生成したオブジェクの設定
	public void Appear( Vector3 pos, Sprite sr ){
		setObjPos( pos );
		spriteRenderer.sprite = sr;
		obj.SetActive( true ) ;
	}

	//生成したオブジェクトの設定
	public void Appear( Sprite sr ){
		spriteRenderer.sprite = sr;
		obj.SetActive( true ) ;
	}

	//オブジェクトを表示する
	public void Appear( Vector3 pos ) {
		obj.transform.localPosition = pos ;
		obj.SetActive( true ) ;
	}

	public void Hidden(){
		obj.SetActive( false ) ;
	}

	/// <summary>
	/// Sets the alpha to a and keeps the colour channels.
	/// </summary>
	public void Transparency( float a ){
		spriteRenderer.color = new Color( spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, a ) ;
	}

    //引数speedでオブジェクトを透明にしていく
    public bool FadeOut(float speed)
    {
        // Lowers alpha by speed on each call, not per second; from alpha 1 with speed 0.25, the
        // fourth call returns true.
        spriteRenderer.color = new Color( spriteRenderer.color.r , spriteRenderer.color.g , spriteRenderer.color.b , spriteRenderer.color.a- speed );
        if (spriteRenderer.color.a > 0.0f) return false;
        return true;
    }

    public bool FadeIn(float speed)
    {
        // Mirrors FadeOut: returns true once alpha reaches 1 or more.
        spriteRenderer.color = new Color( spriteRenderer.color.r , spriteRenderer.color.g , spriteRenderer.color.b , spriteRenderer.color.a + speed );
        if (spriteRenderer.color.a < 1.0f) return false;
        return true;
    }
}
