/*
 * Scrollbar built from a frame bar and a point bar. Init stores the content length, the view
 * length and their ratio, and sizes both bars. BarValue clamps a scroll offset, and barUpdate
 * turns it into the point bar's position every frame.
 */
using UnityEngine;

public class Scrollbar : MonoBehaviour {

	[SerializeField]
	private BarControl frame_bar;

	[SerializeField]
	private BarControl point_bar;

	private float baseViewSize;		// 見ている面

	private float frameBarSize;		// バーのサイズ

	private float pointBarSize;		// 指しているやつのサイズ

	private float reduced;			// 縮小値

	private float bar_value;		//バーの値

	//初期化
	public void Init( float frame, float viewSize )
	{
		baseViewSize	= viewSize;
		frameBarSize	= frame;
		// Ratio of view to content. For frame 140 and view 40 it is about 0.286, so the point bar
		// is about 11.4 long.
		reduced			= viewSize / frame;
		point_bar.BarSize	= viewSize * reduced;
		pointBarSize		= viewSize * reduced;

		frame_bar.BarSize		= viewSize;
		point_bar.BarSize	= pointBarSize;
		barUpdate();
	}

	//初期化
	public void Init( float frameLen )
	{
		// The view length is fixed at 40, and it is added to the given length to get the frame.
		Init( frameLen + 40.0f, 40.0f );
	}

	//初期化 + 位置
	public void Init( float frame, float viewSize, float posY )
	{
		Init( frame, viewSize );
		Vector3 pos		= transform.localPosition;
		pos.y			+= posY;
		transform.localPosition	= pos;
	}

	void Start () {
	}

	/// <summary>
	/// バーのプロパティ
	/// </summary>
	public float BarValue
	{
		set
		{
			// The value is halved and negated, then clamped to the range from -(frame - view)/2 up
			// to 0. With frame 140 and view 40, a value of 200 gives -100, clamped to -50.
			bar_value	= -( value /2f );
			float min	= -( ( frameBarSize - baseViewSize )/ 2f );
			if( bar_value < min )
			{
				bar_value	= min;
			}
			if( bar_value > 0 )
			{
				bar_value	= 0;
			}
		}
	}

	public void barUpdate ()
	{
		// At an offset of 0 this is (140 - 40)/2 = 50, and at -50 it is -50. The result is then
		// scaled by the ratio.
		float m_bar	= ( bar_value * 2 )
					+ ( frameBarSize/2f - baseViewSize/2f);

		//バーをみる
		point_bar.BarPos	= m_bar * reduced;
	}

	// Update is called once per frame
	void Update () {
		barUpdate();
	}
}
