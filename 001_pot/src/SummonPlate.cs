/*
 * Builds and animates one summon plate. show instantiates the prefab, then shows either the gacha
 * content image or one introduced character with its small character animation. It loads the plate
 * sprite from an asset bundle, scales oversize images down and wires the caller's touch handlers
 * to the button. AnimeState drives the Animator through an integer "state" parameter. ShowAnimeEnd
 * moves the plate to stay and CloseAnimeEnd moves it to end, and reaching end fires
 * onCloseAnimeEvent before the animator is reset.
 */
using UnityEngine;

public class SummonPlate : MonoBehaviour {
	// 演出状態
	public enum eAnimeState
	{
		none,
		stay,
		show_right,
		show_left,
		close_right,
		close_left,
		end,
	}

	public delegate void CloseAnimeEvent();


	[SerializeField]
	private Animator animator = null;

	[SerializeField]
	private TextButton button;

	// プレート
	[SerializeField]
	private sprite_summon_plate plate;		// プレートのスプライトスクリプト

	// チャラプレート
	[SerializeField]
	private dollstatus_smallChara 	chara_smallAnime = null;	// ちゃらアニメ

	[SerializeField]
	private Sprite[] plateImage = null;


	/// <summary>
	/// Invoked when AnimeState is set to end, before the animator goes back to 0; null means no
	/// callback.
	/// </summary>
	public CloseAnimeEvent onCloseAnimeEvent;

	// 演出状態
	eAnimeState anime_state = eAnimeState.stay;

	public bool TapeFlag
	{
		set
		{
			chara_smallAnime.TapeFlag	= value;
		}
		get
		{
			return chara_smallAnime.TapeFlag;
		}
	}

	public eAnimeState AnimeState
	{
		set
		{
			// The state is stored before the animator is driven. For end, the callback therefore
			// already sees isEnd as true, and anime_state remains end after the Animator is reset
			// to 0.
			anime_state = value;
			switch( anime_state )
			{
				case eAnimeState.none:			animator.SetInteger( "state" , 0 );	break;
				case eAnimeState.stay:			animator.SetInteger( "state" , 1 );	break;
				case eAnimeState.show_right:	animator.SetInteger( "state" , 2 );	break;
				case eAnimeState.show_left:		animator.SetInteger( "state" , 3 );	break;
				case eAnimeState.close_right:	animator.SetInteger( "state" , 4 );	break;
				case eAnimeState.close_left:	animator.SetInteger( "state" , 5 );	break;
				case eAnimeState.end:
					if( onCloseAnimeEvent != null )
					{
						onCloseAnimeEvent();
					}
					animator.SetInteger( "state" , 0 );
					break;
			}
		}
	}
	//========================================================================================
	//
	//　アニメーション関連命令
	//
	//========================================================================================
	//========================================================================================
	//	各アニメーションの終了通知
	//----------------------------------------------------------------------------------------
	private void ShowAnimeEnd()
	{
		// Returning to stay lets callers polling isStay know the show animation has finished.
		AnimeState =  eAnimeState.stay;
	}

	private void CloseAnimeEnd()
	{
		AnimeState =  eAnimeState.end ;
	}
	
	//========================================================================================
	//	アニメーション判定
	//----------------------------------------------------------------------------------------
	public bool isEnd
	{
		get { return anime_state == eAnimeState.end; }
	}
	public bool isStay
	{
		get { return anime_state == eAnimeState.stay; }
	}
	//========================================================================================
	//
	//　アニメーション関連命令
	//
	//========================================================================================
	/// <summary>
	/// 呼び出し
	/// </summary>
	/// <remarks>ガシャ説明プレートの内容はウルト説明をお使いください</remarks>
	/// <param name="prefab">プレハブ</param>
	/// <param name="data">説明内容</param>
	/// <param name="onPressed">ボタンを押した時に呼ばれるイベント</param>
	/// <param name="onReleased">ボタンを離した時に呼ばれるイベント</param>
	/// <param name="onMove">ボタンを移動させた時に呼ばれるイベント</param>
	/// <param name="onTaped">ボタンをタップした時に呼ばれるイベント</param>
	/// <param name="imagePos">表示内容（文字かチャラか） 0 = 文字 1以上 = チャラ</param>
	/// <param name="rare">レアリティ true: レアステータス</param>
	/// <returns></returns>
	public static SummonPlate show(GameObject prefab, pot.UsrSummonMenuItem data , Control.controlTouchEvent onPressed, Control.controlTouchEvent onReleased, Control.controlTouchEvent onMove, Control.Event onTaped, int imagePos, bool rare )
	{
		GameObject target = Instantiate( prefab ) as GameObject;

		SummonPlate dialog = target.GetComponent<SummonPlate>();

		Sprite ms = null;

		string file = string.Empty;
		// imagePos 0 shows the content image and hides the character animation. A value n of 1 or
		// more uses CharaIntro[n-1], so n must not exceed the list length. For example, imagePos 2
		// reads CharaIntro[1].
		if( imagePos == 0 )
		{
			//プレート画像取得
			file = data.Content;
			//図鑑アニメを表示しない
			dialog.chara_smallAnime.gameObject.SetActive(false);
		}
		else
		{
			//プレート画像取得
			pot.UsrSummonCharaInfo chara = data.CharaIntro[ imagePos-1 ];
			file = chara.ImgName;
			int id = chara.PuppetId;
			pot.MstUnitData unit = pot.MstData.GetUnit( id );

			CharaParameter charaParam = new CharaParameter();
			// Builds a temporary unit data from the master unit for the puppet ID, with the fixed
			// arguments shown, only to initialise the small character animation.
			charaParam = new CharaParameter( unit, 1 );

			pot.UsrUnitData unitData = new pot.UsrUnitData( charaParam, 1, 0 );

			dialog.chara_smallAnime.init( unitData );
			dialog.chara_smallAnime.gameObject.SetActive(true);
		}// if

		//レアステータ表示
		if( rare )dialog.plate.sprite = dialog.plateImage[1];
		else      dialog.plate.sprite = dialog.plateImage[0];

		// プレート画像を変える
		AssetBundle bundle	= RuntimeData.GetBundle(file);
		// The sprite name doubles as the bundle key. A missing bundle or sprite logs a warning and
		// keeps the rarity frame.
		if( bundle != null )ms		= RuntimeData.GetBundle(file).Load(file, typeof(Sprite)) as Sprite;
		else Logger.LogWarning("[GACHA] no bundle:'{0}'", file);
		if( ms != null )
		{
			dialog.plate.sprite = ms;
		}
		else
		{
			Logger.LogWarning("[GACHA] no plate:'{0}'", file);
		}

		// 画像が古い場合、頂点でサイズ調整
		if( dialog.plate.sprite.rect.width > 512.0f)
		{
			float x = 512.0f / dialog.plate.sprite.rect.width;
			float y = 291.0f / dialog.plate.sprite.rect.height;
			//新規バージョン
			dialog.plate.Plate.gameObject.transform.localScale = new Vector3( x, y, 1.0f );
		}


		dialog.plate.gameObject.SetActive(true);

		if( data != null )
		{
			// Each handler is bound through its Invoke method, so all four handler arguments must
			// be non-null. The button ID is set to the gacha ID so that tap handlers can tell
			// which plate was used.
			dialog.button.onTapedEvent		= new Control.Event( onTaped.Invoke );			// タップ
			dialog.button.controlOnMoved	= new Control.controlTouchEvent( onMove.Invoke );		// スライド
			dialog.button.controlOnPressed	= new Control.controlTouchEvent( onPressed.Invoke );	// プッシュ
			dialog.button.controlOnReleased	= new Control.controlTouchEvent( onReleased.Invoke );	// リリース
			dialog.button.Id				= data.GachaID;										// Gachaid
		}

		return dialog;
	}

	public void ButtonActive( bool active )
	{
		button.gameObject.SetActive( active );
	}
}
