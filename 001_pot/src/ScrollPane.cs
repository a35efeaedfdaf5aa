/*
 * Vertical scroll view whose content sits under origin. Drags on the pane, or on any Control
 * inside the content, move origin within y limits computed from the content's renderer bounds.
 * onStart records origin's starting local position before updateBounds uses it, and updateBounds
 * must run again after the content changes to refresh the limits, child hookups and scrollbar. An
 * optional camera is sized and placed from the pane's collider.
 */
using UnityEngine;

public class ScrollPane : Control
{
	#region original property
	[SerializeField]
	public Transform origin;
	[SerializeField]
	private Transform debug_rect;
	[SerializeField]
	private Scrollbar scrollBar;
	[SerializeField]
	private Camera clipCamera;
	private Vector3 origin_position;
	private Bounds clientBounds;
	private Bounds bounds;
	#endregion

	public void InitOrigin ()
	{
		origin.localPosition = origin_position;
	}
	public void InitOriginUpdateBounds ()
	{
		origin.localPosition = origin_position;
		updateBounds ();
	}

	[SerializeField]
	private Vector2 cull = new Vector2(0f,1f);

	#region Manual Scroll option
	private bool manual_scroll = true;
	public bool ManualScroll { set { this.manual_scroll = value; } }

	private bool releaseFlag;
	/// <summary>
	/// スクロール慣性のフラグ（リリース時に何かしたい時に使用して下さい）
	/// </summary>
	public bool ReleaseFlag { get{return this.releaseFlag;} set{this.releaseFlag=value;} }

	private bool releaseFlagHold = false;
	public bool ReleaseFlagHold { get{return this.releaseFlagHold;} set{this.releaseFlagHold=value;} }
	#endregion
#region property
	public Transform client {
		get {
			return this.origin;
		}
	}


	/// <summary>
	/// Grows the shared clientBounds over every enabled renderer in the active subtree and points
	/// each Control's moved, pressed and released delegates at this pane, so dragging the content
	/// scrolls it. Inactive branches are skipped entirely.
	/// </summary>
	private Bounds calcBounds(Transform trs)
	{
		if (trs.gameObject.activeSelf) {
			Renderer trsRenderer = trs.GetComponent<Renderer> ();

			if(trsRenderer != null && trsRenderer.enabled){
				Bounds trsBounds = trsRenderer.bounds;
				clientBounds.min = Vector3.Min (clientBounds.min, trsBounds.min);
				clientBounds.max = Vector3.Max (clientBounds.max, trsBounds.max);
			}
			Control trsControl = trs.GetComponent<Control> ();
			if (trsControl != null) {
				trsControl.controlOnMoved = onMoved;
				trsControl.controlOnPressed = onPressed;
				trsControl.controlOnReleased = onReleased;
			}

			for(int i=0;i<trs.childCount;i++){
				Bounds childBounds = calcBounds (trs.GetChild(i));
				clientBounds.min = Vector3.Min (clientBounds.min, childBounds.min);
				clientBounds.max = Vector3.Max (clientBounds.max, childBounds.max);
			}
		}
		return clientBounds;
	}
	public override void onAwake() {
	}
	public override void onStart() {
		if (this.origin != null) {
			this.origin_position = this.origin.localPosition;
		}

		updateBounds ();

		this.init_camera();
		base.onStart ();
	}
	override public void onMoved (Control sender, Vector2 pos, Vector2 dif) {
		if (!this.manual_scroll)return;
		this.SetOriginPos (new Vector3(dif.x * cull.x,dif.y * cull.y,0f));
		base.onMoved (sender, pos, dif);
	}

	override public void onPressed (Control sender, Vector2 pos, Vector2 dif) {
		// ReleaseFlag is set on release and cleared on the next press unless ReleaseFlagHold keeps
		// it set.
		if (!this.releaseFlagHold) {
			this.releaseFlag = false;
		}
		base.onPressed (sender, pos, dif);
	}

	override public void onReleased (Control sender, Vector2 pos, Vector2 dif) {
		this.releaseFlag = true;
		base.onReleased (sender, pos, dif);
	}

	public void SetOriginPos(Vector3 pos){
		Vector3 originPos = this.origin.position + pos;
		// Only y is clamped; x moves freely when cull.x is non-zero.
		if (originPos.y<min.y) originPos.y=min.y;
		if (originPos.y>max.y) originPos.y=max.y;

		this.origin.position = originPos;
		if (this.scrollBar != null) {
			// The bar value is origin's offset from its starting local position.
			this.scrollBar.BarValue = this.origin.transform.localPosition.y - this.origin_position.y;
		}
	}

	public float top { get { return this.GetComponent<BoxCollider2D>().size.y/2;  } }
	public float bottom { get { return -this.GetComponent<BoxCollider2D>().size.y/2;  } }
	Vector2 min, max;
	internal void updateBounds() {
		BoxCollider2D bc = this.GetComponent<BoxCollider2D>();
		bounds = new Bounds (this.transform.position + new Vector3 (bc.center.x, bc.center.y, 0f), bc.size);
		// Seeding with the pane's own bounds keeps clientBounds at least as large as the pane, so
		// min.y never exceeds max.y.
		clientBounds = bounds;
		calcBounds (this.client);

		if (this.debug_rect != null) {
			debug_rect.localScale = new Vector3 (clientBounds.size.x, clientBounds.size.y, 1f);
			debug_rect.position = clientBounds.center;
		}

		// Example: the pane spans y -5 to 5 and the content spans -15 to 5, with pane and origin
		// at 0. This gives max 10 and min 0, so origin can rise 10 units to bring the lower
		// content into view.
		max.y = (this.clientBounds.min.y - this.bounds.min.y)*-1 + transform.position.y + this.origin_position.y;
		min.y = (this.clientBounds.max.y - this.bounds.max.y)*-1 + transform.position.y + this.origin_position.y;

		if (this.scrollBar != null) {
            this.scrollBar.Init(this.clientBounds.size.y, this.bounds.size.y);
            this.scrollBar.BarValue = this.origin.transform.localPosition.y;
		}
	}

	private void init_camera() {
		if (this.clipCamera == null)return;

		// The reference area is 72 by 48 at aspect 1.5. A narrower camera at aspect 1.0 stretches
		// the height to 72, and a wider one at 2.0 stretches the width to 96.
		float fixWidth = 1.5f;
		float currentWidth = this.clipCamera.aspect;
		Vector2 baseSize = new Vector2(6.0f*12f, 4.0f*12f);
		if (fixWidth >currentWidth) baseSize.y = baseSize.y*(fixWidth/currentWidth);
		if (fixWidth <currentWidth) baseSize.x = baseSize.x/(fixWidth/currentWidth);

		BoxCollider2D bc = this.GetComponent<BoxCollider2D>();
		bounds = new Bounds (this.transform.position, bc.size);


		this.clipCamera.transform.localPosition = new Vector3(bc.center.x,bc.center.y,this.clipCamera.transform.localPosition.z);
		// An orthographic size of half the collider height makes the camera show exactly that
		// height.
		this.clipCamera.orthographicSize = bounds.size.y/2f;

		Rect rect;
		rect = new Rect();

		// The viewport rect is the collider's size and position as fractions of the reference
		// area, centred at 0.5.
		rect.size = new Vector2 (bounds.size.x/baseSize.x,bounds.size.y/baseSize.y);
		rect.center = new Vector2 (0.5f+bounds.center.x/baseSize.x+bc.center.x/baseSize.x,0.5f+bounds.center.y/baseSize.y+bc.center.y/baseSize.y);
		this.clipCamera.rect = rect;

	}

	#endregion
}
