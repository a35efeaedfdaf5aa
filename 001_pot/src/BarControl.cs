using UnityEngine;

public class BarControl : MonoBehaviour {

	/// <summary>
	/// バーのトランスフォーム
	/// </summary>
	[SerializeField]
	private	Transform bar;

	/// <summary>
	/// バーの先端
	/// </summary>
	[SerializeField]
	private	Transform bar_start;

	/// <summary>
	/// バーの終端
	/// </summary>
	[SerializeField]
	private	Transform bar_end;

	/// <summary>
	/// プロパティ（サイズ）
	/// </summary>
	public	float BarSize
	{
		// The end pieces sit 0.1 beyond each half of the scaled bar, e.g. a size of 2 puts them at
		// y 1.1 and -1.1.
		set
		{
			Vector3 scale	= bar.localScale;
			scale.y			= value;
			bar.localScale	= scale;

			if( bar_start != null )
			{
				scale		= bar_start.localPosition;
				scale.y		= 0.1f + ( bar.localScale.y * 0.5f );
				bar_start.localPosition	= scale;
			}
			else
			{
				Debug.Log( "BarControlerroe" );
			}

			if( bar_end != null )
			{
				scale		= bar_end.localPosition;
				scale.y		= -( 0.1f + ( bar.localScale.y * 0.5f ) );
				bar_end.localPosition	= scale;
			}
			else
			{
				Debug.Log( "BarControlerroe" );
			}
		}

		get
		{
			return bar.localScale.y;
		}
	}

	/// <summary>
	/// プロパティ（位置）
	/// </summary>
	public	float BarPos
	{
		// Moves this whole object along y, not only the bar.
		set
		{
			Vector3 posision		= gameObject.transform.localPosition;
			posision.y	= value;
			gameObject.transform.localPosition	= posision;
		}
	}

	/// <summary>
	/// 初期化時
	/// </summary>
	void Start () 
	{
	
	}

	//	Update is called once per frame
	void Update()
	{

	}
}
