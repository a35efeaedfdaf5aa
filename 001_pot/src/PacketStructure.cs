/*
 * Plain data holders and small helpers for a battle: per-character stats with skill and tower
 * extras, player totals, chest tallies, animation and attack bookkeeping, a millisecond timer,
 * grid coordinates, a deck and player slots. Most classes are bare public fields that other code
 * fills in. The logic lives mainly in the CharaParameter constructors and copy, the player HP
 * clamp, the chest counter, the timer and the deck's leader marking. A CharaParameter copy shares
 * its unit data, route and skill parameters with the source by reference, but gets its own
 * TowerExclusiveParameter.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using Calrivio;
using pot;




//スキルのステータスパラメーター
public class SkillStatusParameter{
    /// <summary>
    /// Fields keep their type defaults until Init assigns the fixed starting set below; the
    /// constructor does not initialize them.
    /// </summary>
    public float chkTime;
	public StatusVariation statusVariation;
	public CharaStatusKind statusType;
	public ValueKind valueType;
	public int dose;

	//初期化
	public void Init(){
		chkTime = 1000.0f;
        statusVariation = StatusVariation.Down;
        statusType = CharaStatusKind.Attack;
		valueType = ValueKind.Fixing;
		dose = 10;
	}
}

//クラス構造作成用のクラス
public class StructureClassData{
	public StructureClassData(){

	}
};

//Funcを実行する時ように値を入れるクラス
public class CreateFuncInitParameter{
	public int posX;	//座標(X)
	public int posY;	//座標(Y)
	public int charaNumber;	//キャラ番号
	public GameObject goObj;
	public Vector3 vec;
	public CharaParameter charaPara;	//キャラステータス
	public GameObject ScreenObj;	//生成したオブジェクト
	public Sprite startSprite;	//最初のスプライト
	public Sprite[] allSprite;	//キャラ全体のスプライト

}



//キャラクターのステータスを扱うクラス
public class CharaParameter
{
	/// <summary>
	/// usrUnit is null when the object is built from master data and a level; both data
	/// constructors set mstUnit.
	/// </summary>
	public UsrUnitData usrUnit;
	public MstUnitData mstUnit;
	public ResRoute route;

	//タワーのみの取得データ
	public TowerExclusiveParameter towerExclusivePara;

	//プレイヤー
	public long player_id;
	//ユニット
	public int unit_number;
	public int player_number;
	public int id;	//ID
	/// <summary>
	/// hp and maxHp are reached from outside only through Hp and MaxHp, whose setters store any
	/// value with no range check.
	/// </summary>
	private int hp;	//HP
	private int maxHp;
	public int attack;	//攻撃力
	public int defense;	//防御力
	public int magic_defence;	//魔法防御力
	public int recuperative;	//回復力
	public float attackSpd;	//攻撃速度
	public int level;//レベル
	/// <summary>
	/// Both data constructors set max_level to the starting level; MaxLevel does not read it.
	/// </summary>
	private int max_level;//レベル
	public int spend_orb;		//消費スキルオーブ
	public int cost;			//消費コイン
	public float attackRange;//攻撃範囲
	public int experience;//経験値
	public CharaAttributeKind attribute;//属性
	public RarityKind rarity;//レアリティ
	public AttackType attackType;//攻撃タイプ
	public DollAttackType dollAttackType;
	public int sameAttackNum;//連続攻撃できる数
	public SkillStatusParameter skillPara;
	public bool boss;				//ボスの場合
	public bool leader;				//リーダーの場合
	public bool summon;				//召喚された祈りは召喚されたドールだったらtrue
	public bool posFix;				// 配置後固定の場合：true
	
	/// <summary>
	/// _moveSpeed is also reached through moveSpeed; only the copy constructor assigns it, so it
	/// starts at 0 otherwise.
	/// </summary>
	public float _moveSpeed;//移動速度
	public PlaceType moveType = PlaceType.ground;
	public float wait_time = 1.0f;   // 再出撃までのセカンド
	public float aperRate = 1.0f;    // ドールの存在表示レート(0f:見えない、 1f:完全に見える)
	public int enemyId;					// 敵キャラのID(書き換える必要性は今のところない)
	public bool onTheWay;				// 配置したユニットがスポーンするまでの道(mapData.Route)上にいる場合true
	public int onTheWayNumber;
	public float explosionTime = 10.0f; //自爆する時間
    public bool alreadySortie;				//初出撃フラグ

	/// <summary>
	/// Leaves every field at its default or initializer value, so skillPara is null here.
	/// </summary>
	public CharaParameter(){
	}

	/// <summary>
	/// Builds combat stats from a player-owned unit. Stats come from its Ability, while speed,
	/// range, orb cost and typing come from its master data, and the level also becomes max_level.
	/// route, towerExclusivePara and boss keep their defaults.
	/// </summary>
	public CharaParameter( UsrUnitData usr_unit ){
		usrUnit = usr_unit ;
		mstUnit = usr_unit.MstUnitData ;
		player_id = 0;
		unit_number = 0;
		player_number = 0;
		id = usr_unit.MstID ;
		hp = usr_unit.Ability.Hp ;
		maxHp = usr_unit.Ability.Hp ;
		attack = usr_unit.Ability.Attack;
		defense = usr_unit.Ability.Defence;
		magic_defence = usr_unit.Ability.MagicDefence;
		recuperative = usr_unit.Ability.Recovery;
		attackSpd = usr_unit.MstUnitData.AttackSpeedValue ;
		level = usr_unit.Level;
		max_level = usr_unit.Level;
		spend_orb = usr_unit.MstUnitData.SpendOrb ;
		cost = usr_unit.Cost ;
		attackRange = usr_unit.MstUnitData.AttackRange;
		experience = usr_unit.Exp;
		attribute = usr_unit.MstUnitData.Zokusei;
		rarity = usr_unit.MstUnitData.Rarity;
		attackType = usr_unit.Attack.AttackType ;
		dollAttackType = usr_unit.MstUnitData.DollType;
		sameAttackNum = 1;
		leader = false;
		summon = false;
		posFix = false;
		onTheWay = false;
		onTheWayNumber = 0;
		explosionTime = 10.0f;
        alreadySortie = false;
		// Each data constructor gives the unit its own SkillStatusParameter holding Init's default
		// values.
		skillPara = new SkillStatusParameter();
		skillPara.Init();
	}
	/// <summary>
	/// Builds stats for a unit with no player record by computing an ability from the master data
	/// at the given level, with the remaining ability inputs zero. Experience is 0, and the attack
	/// type comes from the master's far-attack data.
	/// </summary>
	public CharaParameter (MstUnitData mst_unit, int level)
	{
		
		UsrUnitAbility ua = new UsrUnitAbility (mst_unit, level, 0, 0, 0, 0, 0);
		MstAttackData mad = mst_unit.FarAttackData ;

		usrUnit = null;
		mstUnit = mst_unit ;
		player_id = 0;
		unit_number = 0;
		player_number = 0;
		id = mst_unit.Id;
		hp = ua.Hp;
		maxHp = ua.Hp;
		attack = ua.Attack;
		defense = ua.Defence;
		magic_defence = ua.MagicDefence;
		recuperative = ua.Recovery;
		attackSpd = mst_unit.AttackSpeedValue;
		this.level = level;
		max_level = level;
		spend_orb = mst_unit.SpendOrb ;
		cost = mst_unit.Cost;
		attackRange = mst_unit.AttackRange;
		experience = 0;
		attribute = mst_unit.Zokusei;
		rarity = mst_unit.Rarity;
		attackType = mad.AttackType;
		dollAttackType = mst_unit.DollType;
		sameAttackNum = 1;
		leader = false;
		summon = false;
		posFix = false;
		onTheWay = false;
		onTheWayNumber = 0;
		explosionTime = 10.0f;
		alreadySortie = false;
		skillPara = new SkillStatusParameter();
		skillPara.Init();
		
	}

	/// <summary>
	/// Copies field by field. usrUnit, mstUnit, route and skillPara are the same objects as in src,
	/// so changing skillPara on a copy also changes the original. Only towerExclusivePara is
	/// cloned, and it stays null when src has none.
	/// </summary>
	public CharaParameter(CharaParameter src)
	{
		usrUnit = src.usrUnit;
		mstUnit = src.mstUnit ;
		route = src.route;
		player_id = src.player_id;
		unit_number = src.unit_number;
		player_number = src.player_number;
		id = src.id;
		hp = src.hp;
		maxHp = src.maxHp;
		attack = src.attack;
		defense = src.defense;
		magic_defence = src.magic_defence;
		recuperative = src.recuperative;
		attackSpd = src.attackSpd;
		level = src.level;
		max_level = src.max_level;
		spend_orb = src.spend_orb;
		cost = src.cost;
		attackRange = src.attackRange;
		experience = src.experience;
		attribute = src.attribute;
		rarity = src.rarity;
		attackType = src.attackType;
		dollAttackType = src.dollAttackType;
		sameAttackNum = src.sameAttackNum;
		skillPara = src.skillPara;
		if( src.towerExclusivePara != null ){
			towerExclusivePara = src.towerExclusivePara.Clone();
		}
		// Copied through the property, so its setter runs.
		moveSpeed = src.moveSpeed;
		moveType = src.moveType;
		enemyId = src.enemyId ;
		boss = src.boss ;
		leader = src.leader;
		summon = src.summon;
		posFix = src.posFix;
		aperRate = src.aperRate ;
		wait_time = src.wait_time ;
		onTheWay = src.onTheWay;
		onTheWayNumber = src.onTheWayNumber;
		explosionTime = src.explosionTime;
        alreadySortie = src.alreadySortie;
	}

	//レベルの上限
	public int MaxLevel{	//初期値が1板と分かりづらいので定数にしました
		// Always 10, whatever level or max_level hold.
		get { return 10; }
	}

	//移動速度
	public float moveSpeed{
		get { return _moveSpeed; }
		set {
			if( _moveSpeed == 0.5f && value == 1.0f ){
			}
			_moveSpeed = value;
		}
	}

    public bool isGate
    {
        get
        {
            // True only for the gate doll type.
            return dollAttackType == DollAttackType.gate;
        }
    }

	//現在のHP
	public int Hp{
		get { return hp;}
		set { hp = value ;}
	}
	
	public int MaxHp{
		get { return maxHp;}
		set { maxHp = value;}
	}

	//クローン作成
	public CharaParameter Clone()
	{
		// Gives the same result as the copy constructor, with the same sharing.
		CharaParameter obj = new CharaParameter(this);
		return obj;
	}

	/// <summary>
	/// Builds multi-line text with one "Name:value" line per stat; move speed is read from the
	/// backing field.
	/// </summary>
	public string StatusLog()
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		
		sb.AppendFormat("Level:{0}\n", level);
		sb.AppendFormat("MaxLevel:{0}\n", max_level);
		sb.AppendFormat("Cost:{0}\n", cost);
		sb.AppendFormat("HP:{0}\n", hp);
		sb.AppendFormat("MaxHP:{0}\n", maxHp);
		sb.AppendFormat("Attack:{0}\n", attack);
		sb.AppendFormat("Defense:{0}\n", defense);
		sb.AppendFormat("MagicDefence:{0}\n", magic_defence);
		sb.AppendFormat("AttackSpeed:{0}\n", attackSpd);
		sb.AppendFormat("MoveSpeed:{0}\n", _moveSpeed);

		return sb.ToString();
	}
};

//自軍キャラクターのスキルのデータ
public class TowerExclusiveParameter{
	public int skillLevel;
	public int skillKind;

	public int autoSkillLevel;
	public int autoSkillkind;

	public SkillConst.SkillActuateLevel skillActuate;

	/// <summary>
	/// Copies field for field; every field is a value type, so the result is fully independent.
	/// </summary>
	public TowerExclusiveParameter Clone(){
		TowerExclusiveParameter obj = new TowerExclusiveParameter();
		obj.skillLevel = skillLevel;
		obj.skillKind = skillKind;
		obj.autoSkillLevel = autoSkillLevel;
		obj.autoSkillkind = autoSkillkind;
		obj.skillActuate = skillActuate;
		return obj;
	}

	public void SetData(int num){
		// Example: SetData(3) sets both levels to 180, resets both kinds to 0 and sets activation
		// to Level_A.
		skillLevel = num * 60;
		skillKind = 0;
		autoSkillLevel = num * 60;
		autoSkillkind = 0;
		skillActuate = SkillConst.SkillActuateLevel.Level_A;
	}
}


//キャラカードの構造情報
public class CardStructure{
	public GameObject hitObj;		//カードの触れる部分
	/// <summary>
	/// Created with each card, so sorute is never null on a new CardStructure, though its obj and
	/// spriteRenderer still need assigning.
	/// </summary>
	public SoruteShowObject sorute = new SoruteShowObject ();
	public CradStateShow stateShow;		//カードの値を表記してる
	public Sprite spriteCard;	//カードの画像
	public Sprite spriteBlank;	//カードの画像の縁 

	public int charaNumber;	//charaStructureの配列に入れる番号
}

//プレイヤーのステータス
public class PlayerParameter
{
	public int level;	//プレイヤーレベル
	public int hp;		//プレイヤーHP
	public int maxHp;	//プレイヤー最大HP
	public int cost;	//プレイヤーコスト
	public int maxCost;	//プレイヤー最大コスト
	public int costIncreaseQuantity;	//プレイヤーのコスト増加量

	public int getMoney;	//取得したお金
	public int getSoul;	//取得した魂
	/// <summary>
	/// Created along with the player data, so getTreasure starts non-null with all counts at zero.
	/// </summary>
	public TreasureChestData getTreasure = new TreasureChestData ();	//取得したチェストの数

	/// <summary>
	/// Adds add to hp and clamps only the top. Example: hp 90, maxHp 100, add 30 gives 120, clamped
	/// to 100; a negative add is applied as is, with no lower bound.
	/// </summary>
	public void HpAdd( int add ){
		hp += add;
		if( hp > maxHp ){
			hp = maxHp;
		}
	}

}

//宝箱で入手した数を扱う
public class TreasureChestData{
	public int woodChest;
    public int bronzeChest;
	public int silverChest;
	public int goldChest;

	/// <summary>
	/// Raises one counter per call; _none_ and any kind not listed leave all counts unchanged.
	/// </summary>
	public void ChestAdd(ContainerKind chest){
		switch (chest) {
		case ContainerKind._none_:
			break;
		case ContainerKind.wood:
			woodChest ++ ;
			break;
		case ContainerKind.bronze:
			bronzeChest ++ ;
			break;
		case ContainerKind.silver:
			silverChest ++ ;
			break;
		case ContainerKind.gold:
			goldChest ++ ;
			break;
		}
	}

	public int SoulTotal(){
		// Sums the four chest counters; for example 2 wood, 1 bronze, 0 silver and 3 gold give 6.
		int total = woodChest + bronzeChest + silverChest + goldChest;
		return total;
	}
}


//線分の座標を管理してるクラス
public class SegmentAnimeData{
	public int spriteNum;
	public int spriteState;
	public int spriteSegment;			//画像の縦軸
	public int animeCnt;	//アニメーションのカウント
}



//継承してない初期段階のコマアニメーションのデータ
public class FrameAnimeData{
	public int spriteNum;	//画像の横軸
	public int spriteState;			//画像の縦軸
	public int spriteSegment;			//画像の縦軸
	public int animeCnt;	//アニメーションのカウント
	public SpriteRenderer spriteRenderer;
}

//キャラクターのアニメーションパラメータ
public class FrameAnimeParameter{
	public int charaNumber;

	public int attackDirection;	//アタック時の方向
	public int moveDirection;	//移動の時の方向
	public bool attackAnimeEndChk;	//アタックのアニメーションが終わったかどうか
	public bool vanishChk;	//消えるかどうか
	public FrameAnimeData frameAnimeData;		//スプライト情報の管理
	public EffectKind effectState;	//現在のエフェクト状態

	/// <summary>
	/// Resets the flags and directions to false and 0, and replaces frameAnimeData with a fresh
	/// instance whose spriteRenderer is null.
	/// </summary>
	public void Init(){
		charaNumber = 0;
		attackDirection = 0;
		moveDirection = 0;
		attackAnimeEndChk = false;
		vanishChk = false;
		frameAnimeData = new FrameAnimeData();
		frameAnimeData.animeCnt = 0;
		frameAnimeData.spriteNum = 0;
		frameAnimeData.spriteSegment = 0;
		frameAnimeData.spriteState = 0;
		effectState = EffectKind.Nullify;
    }
}

//攻撃してる座標と範囲
public class AttackRangeParameter{
	public int pos;
	public int range;
	public bool[] charaSize;
}

//攻撃範囲のパラメーター
public class AttackChkParameter{
	public AttackRangeParameter attackRangePara;
	public bool activeFlag;

	/// <summary>
	/// Returns a same-length array whose entries are the input's own attributeRangePara objects,
	/// not copies; reading attackRangePara from a null element throws.
	/// </summary>
	public static AttackRangeParameter[] ChangeAttackRangeParameterArray(AttackChkParameter[] AttackChkPara){
		AttackRangeParameter[] ap = new AttackRangeParameter[AttackChkPara.Length]; 

		for (int i = 0; i < AttackChkPara.Length; i++) {
			ap[i] = new AttackRangeParameter();
			ap[i] = AttackChkPara[i].attackRangePara;
		}

		return ap;
	}
}

public class AttackBeginParameter{
	public int target;
	public int atkDir;
	public Vector3 vec;
}

//攻撃ダメージのタスクのパラメーター
public class DamageChkTask
{
	public CharaParameter rassailant;	//攻撃してるキャラクターのパラメータ
	public DamageChkFlag damageChk;	//ダメージ処理が終わってるかどうか
}

//ダメージ処理が終わってるかどうか
public class DamageChkFlag{
	public bool used;	//済んだかどうか

	public DamageChkFlag(){
		used = false;
	}
}


//現在と前の攻撃する方向を扱う
public class AttackDirection{
	public int present;

	public AttackDirection(){
	}
}

//現在と前の移動する方向を扱う
public class MoveDirection{
	public int present;	//今の方向
	public int attackPast;	//攻撃後の方向

}

//攻撃アニメーションが終わったフラグ
public class WeaponAnimeFlag{
	public bool end;

	public WeaponAnimeFlag(){
	}
}

//攻撃アニメーションと移動終了のフラグ
public class AttackMoveAnimeFlag{
	public bool takeOnesPlace;	//移動が終わったフラグ
	public bool attackPos;	//始めに攻撃してる場所を保存したフラグ

	public bool motion;	//モーションを読み込んだフラグ


	public AttackMoveAnimeFlag(){
	}
}




//時間を測る
public class MeasureTimeStructure{
	/// <summary>
	/// In the frame-time mode both fields are in milliseconds. After StartRealtime, accumulateTime
	/// holds a start time in seconds instead, so the two modes must not be mixed on one instance.
	/// </summary>
	public float chkTime;
	public float accumulateTime;

	public MeasureTimeStructure (){
		accumulateTime = 0.0f;	//累積時間
		chkTime = 0.0f;			//チェックタイム
	}

	//時間を測る為の処理
	public bool TimeChk(){
		// Reached once accumulateTime is at least chkTime; with chkTime 0, as after construction,
		// it is reached at once.
		if( accumulateTime < chkTime ){
			return false;
		}
		
		return true;
	}
	
	//時間が経過する処理
	public void ForwardTime(){
		// Stops adding once the target is reached, so accumulateTime ends at the first frame total
		// at or past chkTime. Example: chkTime 1000 at 60 fps adds about 16.7 per frame and is
		// reached after about 60 frames.
		if( TimeChk() ){
			return;
		}
		accumulateTime += Time.deltaTime * 1000.0f;

	}
	
	/// <summary>
	/// Advances one frame and reports whether the target is now reached; it is meant to be called
	/// once per frame.
	/// </summary>
	public bool ForwardTimeChk(){
		ForwardTime();
		return TimeChk();
	}

	public void StartRealtime(){
		accumulateTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Compares real seconds elapsed since StartRealtime with chkTime converted to seconds. For
	/// example, chkTime 1500 turns true once more than 1.5 s have passed, whatever Time.timeScale
	/// is.
	/// </summary>
	public bool ForwardRealtimeChk(){
		if( Time.realtimeSinceStartup - accumulateTime > ( chkTime / 1000.0f ) ){
			return true;
		}
		return false;
	}


	public void TimeS(){
		bool Chk = false;
		float a = Time.realtimeSinceStartup;
		a = Time.realtimeSinceStartup - a;
		if(a > chkTime/1000.0f ){
			Chk = true;
		}
		if( Chk ){
			accumulateTime = 0.0f;
		}
		accumulateTime ++;
	}
};




//X座標Y座標のVector2を扱う
public class Vec2D{
	public int x;
	public int y;

	//クローン作成
	public Vec2D Clone(){
		// Returns an independent copy, since both fields are ints.
		Vec2D obj = new Vec2D();
		obj.x = x;
		obj.y = y;
		return obj;
	}

	//マップID取得
	public int MapId(){
		return CommonFunction.MapPos( x , y );
	}
}

// バトルのデッキ
public class MultiBattleDeck
{
	private List<CharaParameter> units;
	public MultiBattleDeck(){
	}

	/// <summary>
	/// A null list leaves units null, so Units returns null. Otherwise the list itself is copied,
	/// but its CharaParameter entries are the same objects.
	/// </summary>
	public MultiBattleDeck(List<CharaParameter> list){
		if(list == null){
			return;
		}
		units = new List<CharaParameter>(list);
	}

	public List<CharaParameter> Units{
		get{return units;}
	}

	/// <summary>
	/// Marks only the first unit as leader. The entries are shared with the source list, so every
	/// holder sees that flag change. A null or empty deck is left as it is.
	/// </summary>
	public void InitLeader(){
		if(Units == null || Units.Count <= 0){
			return;
		}
		Units[0].leader = true;
	}
};

// 戦闘に存在するプレイヤーの識別
public class ExistencePlayerData
{
	public int     number    ;    // どの配置順か
	public bool    existence ;    // いるならtrue, いないならfalse, とりあえず対人戦をターゲット
	public long    player_id ;    // player_id

	/// <summary>
	/// Sets only number; existence stays false and player_id stays 0 until assigned.
	/// </summary>
	public ExistencePlayerData( int i )
	{
		number = i ;
	}
}
