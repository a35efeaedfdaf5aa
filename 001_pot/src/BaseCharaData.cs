/*
 * Holds per-character battle state for towers and enemies: parameters, sprites, position, timers
 * and the target list. Each init path calls CommonInit, which runs InitData to reset defaults and
 * then copies the creation parameters. The two paths then differ only in the data kind they set
 * and in whether the parameters are copied or shared.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseCharaData  {
	public BaseCharaData(){}

	//--------------------------
	//  変数宣言
	//--------------------------
	public CharaDataKind dataKind;              //キャラデータ種類
	public int charaNumber;                     //キャラクターの番号
	public Sprite[] charaSprite;                //キャラクターのスプライト画像
	public CharaParameter charaParameter;       //キャラクターのパラメータ
	public bool vanishChk;                      //消滅チェック
	
	public WeaponAnimeFlag weaponAnimeEndChk;   //武器使用時のアニメーションが終了したかどうかのチェック
	public MeasureTimeStructure changeAnimeMeasureTime;       //アニメーションが切り替わって次のアニメーションになるまでの計測タイム
	public MeasureTimeStructure attackEffectMeasureTime;      //アタックエフェクトが発生して消滅する時間
	public Vec2D pos = new Vec2D();

	public MeasureTimeStructure recuperativeMeasureTime = new MeasureTimeStructure(); //自動回復が行われる計測タイム

	public List<BaseCharaPrefab> targetData = new List<BaseCharaPrefab>();       //敵リスト
	public bool touchHold;                    //タッチした状態かどうか

	//--------------------------
	//  処理
	//--------------------------
	//初期化
	public void InitData(){
		charaNumber = 0;                         //キャラクターの番号
		
		charaParameter = new CharaParameter();   //キャラクターのパラメータ
		charaParameter.experience = 0;
		charaParameter.Hp = 0;
		charaParameter.MaxHp = 0;
		charaParameter.attack = 0;
		charaParameter.defense = 0;
		charaParameter.recuperative = 0; 
		charaParameter.attackRange = 1.0f;
		
		vanishChk = false;                       //消滅チェック
		
		weaponAnimeEndChk = new WeaponAnimeFlag();
		weaponAnimeEndChk.end = false;  //武器使用時のアニメーションが終了したかどうかのチェック
		changeAnimeMeasureTime = new MeasureTimeStructure(); //アニメーションが切り替わって次のアニメーションになるまでの計測タイム
		// Timer thresholds are 300 for switching animations, 500 for showing the attack effect,
		// and 10 × 1000 = 10000 for automatic recovery.
		changeAnimeMeasureTime.chkTime = 300.0f;
		attackEffectMeasureTime = new MeasureTimeStructure();                     //アタックエフェクトが発生して消滅する時間
		attackEffectMeasureTime.chkTime = 500.0f;            //攻撃エフェクトを表示する時間
		
		// recuperativeMeasureTime is created with the object rather than here, so only its
		// threshold is reset.
		recuperativeMeasureTime.chkTime = 10f * 1000f;

	}
	
	public void CommonInit( CreateFuncInitParameter para ) {
		InitData();
		// Replaces the zeroed parameters from InitData with a clone of the caller's, so later
		// changes to this character leave the source untouched.
		charaParameter = para.charaPara.Clone();
		charaNumber = para.charaNumber;
		pos.x = para.posX;
		pos.y = para.posY;
		touchHold = false;
	}
	
	//tower用初期化
	public void TowerInit(CreateFuncInitParameter para){
		dataKind = CharaDataKind.TowerData;
		CommonInit(para);
	}
	
	//敵キャラ用初期化
	public void EnemyInit(CreateFuncInitParameter para){
		dataKind = CharaDataKind.EnemyData;
		CommonInit(para);
		// Enemies drop that clone and share the caller's parameter object, so changes to this
		// enemy's stats are seen through para.charaPara, unlike a tower's.
		charaParameter = null;
		charaParameter = para.charaPara;
	}
	
	//スプライト追加
	public void InitSetSprite(Sprite[] sr){
		charaSprite = sr;
	}
	public static int ATTACK_ORDER = 0;
}
