/*
 * Vertical scroll list of buttons. onStart puts each button under origin, numbers the buttons in
 * order and routes their touch callbacks here. It also derives the scroll limit from the buttons'
 * combined sprite bounds and sizes the background collider by button count. Dragging moves origin
 * by the pointer delta; after release, velocity decays each frame. Both paths clamp origin's local
 * y to scrollMin..scrollMax. A tap on any button raises this control's tap callback and
 * onTapedEvent with that button's id.
 */
using UnityEngine;
using System.Collections.Generic;

public class ui_menu_buttonSelect : Control
{
	[SerializeField] private Control bg;
	[SerializeField] private Transform origin;

	private float velocity;
	private bool focused;

	public List<Control> buttons = new List<Control>();

	/// <summary>
	/// Starting limits for origin's local y. onStart replaces scrollMax.
	/// </summary>
	private float scrollMin = 14.0f;
	private float scrollMax = 22.0f;

	public Transform Origin
	{
		get { return origin; }
	}

	public float ScrollRange
	{
		get
		{
			// An inverted pair gives a range of 0 instead of a negative value.
			if( scrollMax < scrollMin ) {
				return 0;
			} else {
				return scrollMax - scrollMin;
			}
		}
	}

	public float ScrollPoint
	{
		// 0 when origin rests at scrollMin.
		get { return origin.localPosition.y - scrollMin; }
	}

	// 起動
	public override void onStart()
	{
		int i = 0;
		// A default Bounds has its center at the world origin and zero size, so Encapsulate always
		// includes that point as well.
		Bounds bounds = new Bounds();
		foreach( var c in buttons ) {
			c.GetComponent<Transform>().parent = origin;

			// 色々設定
			c.Id = i;
			c.controlOnTaped = this.onTaped;
			c.controlOnPressed = this.onPressed;
			c.controlOnReleased = this.onReleased;
			c.controlOnMoved = this.onMoved;


			i++;

			//すべてのボタンが画面内に収まる値を出す
			Bounds b = c.gameObject.GetComponent<SpriteRenderer>().bounds;
			bounds.Encapsulate(b);
		}

		// Fewer than five buttons means no scrolling. For a combined height of 60, scrollMax = 14
		// + 60 - 40 = 34, a range of 20.
		if( buttons.Count >= 5 ) {
			scrollMax = scrollMin + bounds.size.y - 40;
		} else {
			scrollMax = scrollMin;
		}

		// 全体のスクロールのためにbgにTouchイベント流す
		if( bg != null ) {
			bg.controlOnPressed = this.onPressed;
			bg.controlOnReleased = this.onReleased;
			bg.controlOnMoved = this.onMoved;

		}

		Vector2 size = new Vector2();
		size.x = 40.8f;
		// The collider is 40.8 wide and 8 tall per button, centred at -4n + 4. For five buttons
		// that is a height of 40 with its center at y -16.
		size.y = buttons.Count * 8;

		// bg is null-checked here, as in the block above.
		if( bg != null ) {
			bg.GetComponent<BoxCollider2D>().size = size;

			size.x = 0;
			size.y = buttons.Count * -4 + 4;

			bg.GetComponent<BoxCollider2D>().center = size;
		}

		base.onStart();
	}

	/// <summary>
	/// Copies another collider's size and center and starts the base control, without the button
	/// setup done in onStart.
	/// </summary>
	public void InitDebugMenu(BoxCollider2D box2d)
	{
		bg.GetComponent<BoxCollider2D>().size = box2d.size;
		bg.GetComponent<BoxCollider2D>().center = box2d.center;
		base.onStart();
	}

	// 更新
	public override void onUpdate()
	{
		// 放されてからの動き
		if( !focused ) {
			// Inertia after release: for example a velocity of 1.0 becomes 0.8, then 0.64. The
			// move is applied in world space, then local y is clamped.
			velocity /= 1.25f;
			origin.transform.position += new Vector3(0, velocity, 0); ;

			if( origin.transform.localPosition.y >= scrollMax ) {
				// Clamping sets x and z to 0 as well as fixing y.
				origin.transform.localPosition = new Vector3(0, scrollMax, 0);
				velocity = 0;
			}
			if( origin.transform.localPosition.y <= scrollMin ) {
				origin.transform.localPosition = new Vector3(0, scrollMin, 0);
				velocity = 0;
			}
		}
		base.onUpdate();
	}

	// 押されている間
	public override void onPressed(Control sender, Vector2 pos, Vector2 dif)
	{
		focused = true;
	}

	// 放された
	public override void onReleased(Control sender, Vector2 pos, Vector2 dif)
	{
		focused = false;
	}

	// 動かしている間
	public override void onMoved(Control sender, Vector2 pos, Vector2 dif)
	{
		origin.transform.position += new Vector3(0, dif.y, 0);
		// The last drag delta becomes the release velocity that onUpdate then decays.
		velocity = dif.y;

		// 限界以上には動かない
		if( origin.transform.localPosition.y >= scrollMax ) {
			origin.transform.localPosition = new Vector3(0, scrollMax, 0);
			velocity = 0;
		}
		if( origin.transform.localPosition.y <= scrollMin ) {
			origin.transform.localPosition = new Vector3(0, scrollMin, 0);
			velocity = 0;
		}
	}

	// ボタンが押されたのでイベント発行
	public override void onTaped(Control sender, Vector2 pos, Vector2 dif)
	{
		// スクロールメニュー独自の集団制御イベントを発行
		if( controlOnTaped != null ) {
			controlOnTaped(this, pos, dif);
		}

		if( onTapedEvent != null ) {
			// The tapped button's own id is passed, with a fixed status of 2.
			onTapedEvent(sender, sender.Id, 2);
		}
	}
}
