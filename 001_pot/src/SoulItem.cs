/*
 * Moves one soul sprite in a straight line toward a target object, growing over the first half of
 * the trip and shrinking over the second. Init records the path, and Update calls doUpdate each
 * frame. doUpdate waits out the timer, shows the sprite and steps the move. On arrival it calls
 * onSoulGetEvent and destroys its own object.
 */
using UnityEngine;

public class SoulItem : MonoBehaviour {

    public dropBoxSet drop_box_set;

    private GameObject tPos;

	private Vector3 advDir;

	private float distance;			//目的地までどれくらい距離があるか
	private float surplusDistance;	//目的地までどれくらい距離が残ってるか
	private float advSpeed;			//魂が吸い寄せられていくスピード
	private float timer;

    public SoulMain.SoulGetEvent onSoulGetEvent;

    /// <summary>
    /// Write-only delay, in seconds, before the soul becomes visible and starts moving; SoulMain
    /// sets 1 second.
    /// </summary>
    public float Timer {
        set { timer = value; }
    }

	void Start()
    {

    }
    void Update()
    {
		doUpdate();

	}

	//削除
	public void Delete(){
		Destroy(gameObject);
	}

	public void SoulGetDelete(){
		// onSoulGetEvent must be assigned before this runs.
		onSoulGetEvent();
		Delete();
	}

    //エフェクト出現場所を調整
    public void Init(Vector3 pos, GameObject targetPos )
    {
		advSpeed = 20.0f;

		// The soul keeps its x and y but takes the target's z, so it travels in the target's
		// plane.
		gameObject.transform.localPosition = new Vector3( 
			pos.x ,
			pos.y ,
			targetPos.transform.localPosition.z );
		
		this.tPos = targetPos;
		// Measures the distance and keeps it as the remaining distance. It takes the unit
		// direction from a temporary look rotation, then resets the rotation to identity, so the
		// sprite itself is never turned.
		RotationChk(tPos.transform.localPosition);

        drop_box_set.SpriteShow = false;
    }

	public bool doUpdate(){
		//念のため
		if(timer>0.0f){
			timer -= Time.deltaTime;
			return false;
		}

        if (drop_box_set.SpriteShow == false)
        {
            drop_box_set.SpriteShow = true;
        }

		//移動が終わったら
		if(Avd()){
			onSoulGetEvent();
			Delete();
			return true;
		}
		return false;
	}

    // 移動
	public bool Avd(){
		// Each step covers advSpeed units per second; at 20, a trip of 10 units takes about half a
		// second.
		float addvSpd = Time.deltaTime * advSpeed;
		//選ばれた方向に進む
		gameObject.transform.position += advDir * addvSpd;

		//残り距離引く
		surplusDistance -= addvSpd;

		TexScale(addvSpd);

		//残り距離が0以下なら削除
		if(surplusDistance<=0.0f){
			return true;
		}

		return false;
	}

	//移動するやつ
	public void RotationChk(Vector3 targetPos){
		//移動ベクトルと移動する方向と決める。
		distance = Vector3.Distance(gameObject.transform.localPosition,targetPos);
		//残りの距離保存
		surplusDistance = distance;
		//目的地の方向に向く
		gameObject.transform.rotation = Quaternion.Slerp( gameObject.transform.rotation, Quaternion.LookRotation( targetPos - gameObject.transform.localPosition ),1.0f );
		//playerの向いてる方向
		advDir = gameObject.transform.forward;
		//回転を元に戻す
		gameObject.transform.rotation = Quaternion.identity;
	}

	public void TexScale( float spd ){
		Vector3 scale = gameObject.transform.localScale;
		//どれくらい魂が小さくなるか、大きくなるか
		float texSpd = 5.0f;
		// The per-step scale change is 5 times the step divided by the whole distance, so about
		// 2.5 is gained in the first half and lost in the second. Example: distance 10 and step
		// 0.4 give 0.2.
		float texChk = texSpd / ( distance /spd );
		//残りの値が0だった時、処理を止める
		if( surplusDistance == 0.0f ) return;
		// Grows while more than half the path remains, then shrinks.
		if( distance/2 > surplusDistance ){
			scale.x -= texChk;
			scale.y -= texChk;
			gameObject.transform.localScale = scale;
		}else{
			scale.x += texChk;
			scale.y += texChk;
			gameObject.transform.localScale = scale;
		}
	}
	

}
