/*
 * Plays an animated circle whose size follows a range. CircleCreate clamps the range to the map
 * and turns it into a radius. It then calls show, which scales the frame and sets the animator
 * speed to match. The AnimeState setter drives the Animator's "state" integer through open_in,
 * stay, close_out and end, and CloseEnd destroys the object. Start opens the circle and gives its
 * sprite and text children SpriteAlpha.
 */
using UnityEngine;

public class CircleObject : MonoBehaviour {
	public enum eResult {
		_none_ = 0,
		ok,
		cansel,
		yes,
		no,
		ignore,
		retry,
	}

	public enum eStatus {
		_none = 0,
		open_in,		// 表示(アニメ先頭)
		stay,			// 表示
		close_out,		// 退出
		end,			// 終了
	}

	eStatus status;
	public Animator animator;
	[SerializeField] Transform frame;
	eResult _result;
	/// <summary>
	/// When false, StayEnd moves on to close_out after the stay animation; when true, the circle
	/// keeps staying.
	/// </summary>
	bool roop_anime = true;
	
	public eStatus AnimeState {
		get {
			return status;
		}
		// Setting the current state again is ignored, so the Animator value is not re-sent.
		set {
			if (status == value) {
				return;
			}

			status = value;

			switch(status) {
			case eStatus._none:
				animator.SetInteger("state", 0);
				break;
			case eStatus.open_in:
				animator.SetInteger("state", 1);
				break;
			case eStatus.stay:
				// Entering stay restores normal speed, undoing the radius-based speed that show
				// set.
				animator.speed = 1f;
				animator.SetInteger("state", 2);
				break;
			case eStatus.close_out:
				animator.SetInteger("state", 3);
				break;
			case eStatus.end:
				animator.SetInteger("state", 0);
				break;
			}
		}
	}
	
	public void Show() {
		AnimeState = eStatus.open_in;
	}
	
	public void ShowEnd() {
		AnimeState = eStatus.stay;
	}
	public void StayEnd(){
		if( !roop_anime ) AnimeState = eStatus.close_out;
	}
	public void Close() {
		AnimeState = eStatus.close_out;
	}
	
	public void CloseEnd() {
		AnimeState = eStatus.end;
		destroy();
	}

    public static CircleObject show(GameObject prefab, float radius, bool roop=true)
    {
		GameObject obj = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		CircleObject script = obj.GetComponent<CircleObject>();

		// A radius of 2 doubles the frame and halves the animation speed, so larger circles open
		// and close more slowly.
		script.frame.localScale = script.frame.localScale * radius;
		script.animator.speed = script.animator.speed / radius;
		script.roop_anime = roop;

		return script;
	}
	
	
	/// <summary>
	/// CircleのRangeはマップサイズを越えない様に補正
	/// </summary>
	/// <returns>The range check.</returns>
	public static float CircleRangeCheck( Calrivio.ResMap map_data, float range ){
		// The range is clamped to the longer side of the map. With width 20 and height 10, a range
		// of 25 gives 20, while a range of 8 is kept.
		if( map_data.Attribute.Width >map_data.Attribute.Height ){
			// 横長
			if( range > map_data.Attribute.Width  ){ range = map_data.Attribute.Width; }
		}else{
			//縦長
			if( range > map_data.Attribute.Height  ){ range = map_data.Attribute.Height; }
		}
		return range;
	}

    /// <summary>
    /// サークル生成用ヘルパー
    /// </summary>
    /// <returns>The create.</returns>
    /// <param name="prefab">サークルのプレハブ</param>
    /// <param name="range">レンジ</param>
    /// <param name="roop">ループするならtrue</param>
    /// <param name="parent">親の設定</param>
    /// <param name="map_data">Map data.</param>
    public static CircleObject CircleCreate( GameObject prefab, float range, bool roop, Transform parent, Calrivio.ResMap map_data ){
		range = CircleRangeCheck( map_data, range );	//! 範囲計算する
		float radius = 1.1f;
		// A range of 6 gives radius 1.1 × 6 / 3 = 2.2.
		radius *= range / 3f;
		CircleObject circle = CircleObject.show(prefab, radius, roop);		//! アニメーションを生成
		circle.gameObject.transform.parent = parent;							//! 親の設定をする

		Vector3 v = circle.gameObject.transform.localPosition;		//! 座標の設定
		v.x = 0;
		v.y = 0.75f;
		v.z = -10;
		// Only the root is reset to scale one; the frame child keeps the radius scale from show.
		circle.gameObject.transform.localScale = Vector3.one;		//! 倍率の設定
		circle.gameObject.transform.localPosition = v;				//! 位置の設定

		return circle;
	}
	
	
    public void destroy()
    {
		Destroy(this.gameObject);
	}
	
	public bool isEnd {
		get {
			return status == eStatus.end;
		}
	}
	
	public eResult result {
		get {
			return _result;
		}
	}

	void onTapedEvent(Control sender, int id, int status) {
		// The tapped control's id is taken as the result, then the circle starts closing.
		_result = (eResult)id;
		AnimeState = eStatus.close_out;
	}
	
	// Use this for initialization
	void Start () {
		AnimeState = eStatus.open_in;
		CommonDialog.ChildUnifyChk(this.gameObject);
	}
}
