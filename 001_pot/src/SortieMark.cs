/*
 * Animated mark rotated about z, with the same open, stay, close and end states as the dialogs.
 * AnimeState writes the Animator's "state" integer. show instantiates the mark at the origin with
 * a rotation, and Start begins open_in. AnimatorPlay pauses or resumes the animation.
 */
using UnityEngine;

public class SortieMark : MonoBehaviour {
	public enum eResult {
		_none_ = 0,
		ok,
		cansel,
		yes,
		no,
		ignore,
		retry,
	}

	public enum eArrowDir {
		TOP,
		BOTTOM,
		LEFT,
		RIGHT,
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
	
	eResult _result;
	
	public eStatus AnimeState {
		get {
			return status;
		}
		set {
			// Any real state change also sets speed back to 1, so a mark paused with AnimatorPlay
			// resumes when its state changes.
			if (status != value) {
				status = value;
				
				if (animator.speed != 1) {
					animator.speed = 1;
				}
				
				switch(status) {
				case eStatus._none:
					animator.SetInteger("state", 0);
					break;
				case eStatus.open_in:
					animator.SetInteger("state", 1);
					break;
				case eStatus.stay:
					animator.SetInteger("state", 2);
					break;
				case eStatus.close_out:
					animator.SetInteger("state", 3);
					break;
				case eStatus.end:
					animator.SetInteger("state", 0);
					break;

				default:
					break;
				}
			}
		}
	}
	
	public bool AnimatorPlay {
        // False sets speed 0, freezing the animation on its current frame until true or a state
        // change.
        set { if (value) animator.speed = 1; else animator.speed = 0; }
	}
	
	public void Show() {
		AnimeState = eStatus.open_in;
	}
	
	public void ShowEnd() {
		AnimeState = eStatus.stay;
	}
	
	public void Close() {
		AnimeState = eStatus.close_out;
	}
	
	public void CloseEnd() {
		// CloseEnd only marks end; the object remains until destroy is called.
		AnimeState = eStatus.end;
	}
	
    public static SortieMark show(GameObject prefab, float rota)
    {
		GameObject obj = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		SortieMark script = obj.GetComponent<SortieMark>();
		// rota is in degrees about the z axis, so 90 gives a quarter turn.
		Quaternion angle = Quaternion.Euler(0.0f,0.0f,rota);
		script.gameObject.transform.localRotation = angle;

		return script;
	}
	
	public float Rota {
		set{
			Quaternion angle = Quaternion.Euler(0.0f,0.0f,value);
			this.gameObject.transform.localRotation = angle;
		}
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
	
	// Use this for initialization
	void Start () {
		AnimeState = eStatus.open_in;
	}
}
