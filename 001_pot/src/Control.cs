/*
 * Base behaviour for touchable sprite controls. Unity's Awake, Start and Update pass on to the
 * virtual onAwake, onStart and onUpdate hooks that subclasses override, and Awake records the
 * starting scale before its hook runs. Touch handlers for press, release, move, tap, flick and
 * hold are called from outside and relay to assignable position delegates. Tap, flick and hold
 * also raise the id-based Event with status 2. The Selected and Grayed setters store the flag and
 * then apply visual feedback through overridable hooks.
 */
using UnityEngine;

public class Control : MonoBehaviour 
{
	public delegate void Event(Control sender, int id, int status);
	public int Id = 0;
	private object data = 0;
	#region property
	public object Data { get { return data; } set { this.data  = value; } }
	private SceneBase m_sceneBase;
	/// <summary>
	/// Lazily walks up to the topmost transform and caches the SceneBase found on it; if the root
	/// has none, the cache stays null and the walk repeats on the next access.
	/// </summary>
	public SceneBase sceneBase {
		get {
			if (m_sceneBase == null) {
				m_sceneBase = getRootObject(this.transform).gameObject.GetComponent<SceneBase> ();
			}
			return m_sceneBase;
		}
	}
	private Transform getRootObject(Transform self){ 
		if (self.parent != null) {
			return getRootObject (self.parent);
		}
		return self;
	}
	public Vector2 location
	{
		get { return (Vector2)this.gameObject.transform.localPosition; }
		// Replaces only x and y, so the control keeps its depth (z).
		set { 
			Vector3 lacPos = this.gameObject.transform.localPosition;
			lacPos.x = value.x;
			lacPos.y = value.y;
			this.gameObject.transform.localPosition = lacPos;
		}
	}
	protected bool lz = false;
	public bool Selected { 
		get { return lz; } 
		set { 
			lz = value;
			onSelected (value);
		} 
	}

	protected bool grayed = false;
	public bool Grayed {
		get{ return grayed; }
		set{ 
			grayed = value;
			onGrayed(value);
		}
	}
	protected Vector3 baseScale;
	protected string se_taped;
	#endregion
	#region Public Event Handler
	public Event onSelectedEvent;
	public Event onTapedEvent;
	public Event onFlickedEvent;
	public Event onHoldedEvent;
	#endregion
	#region Monobehaviour event
	void Awake () {
		// Recorded before onAwake so that onSelected can scale from, and later restore, the
		// starting size.
		this.baseScale = this.gameObject.transform.localScale;
		onAwake ();
	}
	void Start () { 
		this.onStart (); 
	}
	void Update () { 
		this.onUpdate (); 
	}
	#endregion

	virtual public void onAwake () {}
	virtual public void onStart () { }
	virtual public void onUpdate () {}

	#region Touch Event
	public delegate void controlTouchEvent(Control sender, Vector2 pos, Vector2 dif);

	public controlTouchEvent controlOnPressed;
	/// <summary>
	/// Each relay below passes this control to its delegate, not the incoming sender argument.
	/// </summary>
	virtual public void onPressed (Control sender, Vector2 pos, Vector2 dif) {
		if (controlOnPressed != null) {
			controlOnPressed (this, pos, dif);
		}
	}

	public controlTouchEvent controlOnReleased;
	virtual public void onReleased (Control sender, Vector2 pos, Vector2 dif) {
		if (controlOnReleased != null) {
			controlOnReleased (this, pos, dif);
		}
	}

	public controlTouchEvent controlOnMoved;
	virtual public void onMoved (Control sender, Vector2 pos, Vector2 dif) {
		if (controlOnMoved != null) {
			controlOnMoved (this, pos, dif);
		}
	}

	public controlTouchEvent controlOnTaped;
	virtual public void onTaped (Control sender, Vector2 pos, Vector2 dif) {
		if (controlOnTaped != null) {
			controlOnTaped (this, pos, dif);
		}
		if (this.onTapedEvent != null) {
			this.onTapedEvent (this, this.Id, 2);
		}
		// The tap sound plays only when a subclass has set a sound name; CtrlButton sets one in
		// onStart.
		if (!string.IsNullOrEmpty (se_taped)) {
			SE(se_taped);
		}
	}

	public controlTouchEvent controlOnFlicked;
	virtual public void onFlicked (Control sender, Vector2 pos, Vector2 dif) {
		if (controlOnFlicked != null) {
			controlOnFlicked (this, pos, dif);
		}
		if (this.onFlickedEvent != null) {
			this.onFlickedEvent (this, this.Id, 2);
		}
	}

	public controlTouchEvent controlOnHolded;
	virtual public void onHolded (Control sender, Vector2 pos, Vector2 dif) {
		if (controlOnHolded != null) {
			controlOnHolded (this, pos, dif);
		}
		if (this.onHoldedEvent != null) {
			this.onHoldedEvent (this, this.Id, 2);
		}
	}
	#endregion
	#region Feedback animation
	virtual protected void onSelected (bool value) {
		if (value) {
			// Scales x and y to 1.2 times the Awake scale and forces z to 1, so a base of (2,2,1)
			// becomes (2.4,2.4,1). The selected event (status 1) fires only on selection, not on
			// deselection.
			this.gameObject.transform.localScale = new Vector3(this.baseScale.x*1.2f,this.baseScale.y*1.2f,1f);
			if(onSelectedEvent!=null)onSelectedEvent (this, this.Id, 1);
		} else {
			this.gameObject.transform.localScale = this.baseScale;
		}
	}
	virtual protected void onGrayed (bool value) {
		if (value) {
			// Requires both a BoxCollider2D and a SpriteRenderer on the object; graying disables
			// the collider and tints the sprite to half brightness.
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			this.gameObject.GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 0.5f, 1f);
		} else {
			this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
			this.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
		}
	}
	#endregion
	#region Utility function
	protected void widthFit() {
		// Scales uniformly by the camera aspect divided by 0.6, so aspect 0.75 gives 1.25 and
		// aspect 0.6 gives 1.
		float ratio = Camera.main.aspect/0.6f;
		this.gameObject.transform.localScale = new Vector3 (ratio, ratio, 1f);
	}
	#endregion
	#region add SE
	public static void SE(string res_name) {
		SceneBase.SE (res_name);
	}
	#endregion
}
