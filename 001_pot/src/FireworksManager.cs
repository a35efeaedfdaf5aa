/*
 * Spawns effect objects one at a time at random positions and random intervals. show instantiates
 * a prefab and calls Init, which stores the interval range and front ratio, picks the id list for
 * the kind and draws the first delay. There is no Update, so the owner must call doUpdate each
 * frame. The first call moves init to main, and in main the small, medium and large kinds run
 * FireworksUpdate, which spawns one effect whenever the timer passes delay. Spawned objects stay
 * in effect_obj_list until EffectObjClear or startFireworks destroys them.
 */
using System.Collections.Generic;
using UnityEngine;

public class FireworksManager : MonoBehaviour 
{
    
	// 花火種類
	public enum FireworksKind
	{
		none	= 0,
		small,
		medium,
		large,
	}
	
	// フェイズ
	public enum ePhase
	{
		none		= 0,
		init,
		main,
	};

	// 花火の種類
	private FireworksKind _fireworks_kind = FireworksKind.none;

	// 花火IDリスト
	private static int[] SmallIdList  = { 41, 42, 43, 44, 45 };
	private static int[] MediumIdList = { 38, 39, 40 };
	private static int[] LargeIdList  = { 35, 36, 37 };

	// 花火種類の取得
	private int[] getFireworksList( FireworksKind kind )
	{
		switch( kind )
		{
		case FireworksKind.small:	return SmallIdList;
		case FireworksKind.medium:	return MediumIdList;
		case FireworksKind.large:	return LargeIdList; 
		// none and any other value fall back to the small list, though UpdateMain spawns nothing
		// for none.
		default:					return SmallIdList;
		}
	}

	// 花火表示タイミング
	private float delay = .5f;

	// 計測用
	private float timer		= 0.0f;

	// 親オブジェクト
	[SerializeField]
	Transform	fireworks_parent;
	[SerializeField]
	Transform	front_parent;

	// 花火保存用
	int[] effectIdList = null;
	
	// ID保存用
	int id_count	= 0;

	// 花火のidを取得
	int getShowEffectId {
		// Each read advances id_count and wraps, so with a five-id list successive reads return
		// indices 0, 1, 2, 3, 4, 0. With no list it returns 0.
		get{
			if( effectIdList == null ){
				return 0;
			}
			
			if( id_count < 0 || effectIdList.Length <= id_count ){
				return 0;
			}
			
			var result = effectIdList[id_count];
			id_count = ( id_count + 1 ) % effectIdList.Length;
			return result;
		}
	}
    
    /// <summary>
    /// These bounds are frame counts that are divided by 60 where they are used, so 30 and 120 give
    /// intervals of 0.5 to 2 seconds.
    /// </summary>
    int showFrameMin = 30;
    int showFrameMax = 120;
    int showPriorityRaito = 75;

    // すべてのパチパチのオブジェクトのリスト
	private List< GameObject > effect_obj_list = new List<GameObject>();

	// フェーズ参照
	private ePhase _phase	= ePhase.none;
	private int fornt_layer_number	= 0;
    private bool frontShow = false;
    
    float dep = -0.1f;

	public ePhase Phase
	{
		get
		{
			return _phase;
		}
		set
		{
			_phase = value;
		}
	}

    public static FireworksManager show(GameObject prefab, FireworksKind kind, int showFrameMin, int showFrameMax, int showPriorityRaito)
	{
	    GameObject go = Instantiate( prefab ) as GameObject;

	    FireworksManager vd = go.GetComponent<FireworksManager>();
	    vd.Init( kind, showFrameMin, showFrameMax, showPriorityRaito );

	    return vd;
	}
	
	public void Init(FireworksKind kind, int showFrameMin, int showFrameMax, int showPriorityRaito)
	{
		// リストの取得
		this.showFrameMin = showFrameMin;
		this.showFrameMax = showFrameMax;
        this.showPriorityRaito = showPriorityRaito;
		// front_parent must be assigned before Init, and only its layer is used.
		fornt_layer_number = front_parent.gameObject.layer;
		startFireworks( kind );
		delay = pot.Env.Random.Next( showFrameMin, showFrameMax ) / 60.0f;

		// フェーズ
		Phase = ePhase.init;
	}
	
	// 花火の開始
	public void startFireworks( FireworksKind kind )
	{
		_fireworks_kind = kind;
		effectIdList = getFireworksList( kind );
		id_count = 0;

		EffectObjClear();
	}
	
	// 花火の終了
	public void endFireworks()
	{
		// This only stops spawning, and existing effects remain until EffectObjClear.
		_fireworks_kind = FireworksKind.none;
	}

	// パチパチのオブジェクト削除
	public void EffectObjClear()
	{
		if( effect_obj_list == null ){
			return;
		}

		foreach( GameObject obj in effect_obj_list )
		{
			// Entries already destroyed elsewhere compare equal to null and are skipped.
			if( obj == null ){
				continue;
			}

			Destroy( obj );
		}

		effect_obj_list.Clear();
	}
    
    // エフェクトの生成
    // @param pos:loadPos エフェクトを生成する位置
    // @param effect_id エフェクトのID
    public void EffectCreate( Vector3 pos, int effect_id )
    {
        var fireworks_effect = EffectManager.createEffect(effect_id, 1, pos, Quaternion.identity, fireworks_parent);

		// frontShow comes from the FireworksPos call that produced pos, so the layer matches the
		// chosen depth.
		if( frontShow ){
	        GameObjectCommon.ChildLayerUnifyAll( fireworks_effect, fornt_layer_number );
		}else{
	        GameObjectCommon.ChildLayerUnifyAll( fireworks_effect, gameObject.layer );
		}
        effect_obj_list.Add(fireworks_effect);
    }
    
	// 花火の位置決定 x = -28 ~ 28 y = -15 ~ 10
	public Vector3 FireworksPos()
	{
		float x = ( pot.Env.Random.Next( -2800, 2800 ) / 100f );
		float y = ( pot.Env.Random.Next( -1500, 1000 ) / 100f );
        
		// This also sets dep and frontShow, which EffectCreate reads next. A roll under
		// showPriorityRaito, read as a percent, puts the effect on the front layer at z -30.
		if( pot.Env.Random.Next(100) < showPriorityRaito )
		{
            dep = -30;
		    frontShow = true;
		}
		else
		{
            dep = -0.1f;
		    frontShow = false;
		}
		return new Vector3( x, y, dep );
    }

	// フェーズ更新
	public void doUpdate()
	{
		switch( Phase )
		{
			case ePhase.init:
			{
				Phase = ePhase.main;

				break;
			}

			case ePhase.main:
			{
				UpdateMain();

				break;
			}
		}
	}

	// メインフェーズ
	private void UpdateMain()
	{
		switch( _fireworks_kind )
		{
			case FireworksKind.none:
			{
				FireworksNone();
				break;
			}
			case FireworksKind.small:
			{
				FireworksSmall();
				break;
			}
			case FireworksKind.medium:
			{
				FireworksMedium();
				break;
			}
			case FireworksKind.large:
			{
				FireworksLarge();
				break;
			}
		}
	}
	
	private void FireworksNone()
	{
	}
	
	private void FireworksSmall()
	{
		FireworksUpdate();
	}
	
	private void FireworksMedium()
	{
		FireworksUpdate();
	}
	
	private void FireworksLarge()
	{
		FireworksUpdate();
	}
	
	private void FireworksUpdate()
	{
		// A frame that reaches delay spawns an effect instead of adding time and resets timer to
		// 0, so any overshoot is dropped.
		if( timer >= delay )
		{
			timer = 0f;
			delay = (((float) pot.Env.Random.Next( showFrameMin, showFrameMax )) / 60);
			EffectCreate( FireworksPos(), getShowEffectId );
		}
		else
		{
			timer += Time.deltaTime;
		}
	}
}
