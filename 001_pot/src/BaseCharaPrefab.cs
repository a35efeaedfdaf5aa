/*
 * Holds the per-character battle state: condition and movement enums, timers and flags for many
 * special behaviours, collision circles, animation tables, block managers, and the delegates that
 * outside code assigns so this character can spawn effects, play sounds, add projectiles and
 * report events. Incoming hits and skills enter through UnderAttack and UnderSkill, which look up
 * master data by id and dispatch on its attack means or skill type to inner handlers. Each
 * *LogAppend method picks between acting at once (single mode) and recording into
 * commando_log_manager (multi mode), where the record is usually made on the master client only.
 * Blocking is kept as a pair: the tower's block_target and the enemy's block_lock are changed
 * together.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;
using Calrivio;
using calrivio.math;

public partial class BaseCharaPrefab : MonoBehaviour {
	/// <summary>
	/// Together with multi_mode this gates the LogAppend methods: in multi mode only the master
	/// client records damage, deaths, suicides and blocks, while skill use is recorded on every
	/// client.
	/// </summary>
	bool is_master_client = true;
	bool multi_mode = true;

	/// <summary>
	/// Only used when MultiMode is true; in single mode the LogAppend methods act directly and
	/// never touch it.
	/// </summary>
	public CommandoLogManager commando_log_manager;

	//大発光エフェクト用
	private const int sparkle_effect_id = 68;
	//大発光エフェクト用
	private const int big_scale_effect_id = 56;

	//キャラクターのスケールがあまり大きくならないようにする
	private const int CharaScaleMax = 4;
	//拡大する値
	private const float CharaScaleValue = 0.2f;

	//条件
	public ECond _cond = ECond.wait;
	ECondStep _cond_step = ECondStep._none_;
	ECondStepSkil _cond_step_skil = ECondStepSkil._none_;
	ECondMove _cond_move = ECondMove.walk;
	//立ち位置について。左から
	protected Rect _boundLayout = new Rect(0, 0, 1, 1);
	protected Circle2D _attackRange;
	protected Circle2D _blockRange;
	protected Circle2D _scoutingBound;
	protected Circle2D _hitBound;
	protected Circle2D _skilRange;
	/// <summary>
	/// Written by the Position setter as the map location of the route point after the one nearest
	/// the assigned position.
	/// </summary>
	protected Vector2 _targetLocation;
	private ResMap res_map_data;

	//移動パターン
	EMovePattern _move_pattern = EMovePattern.normal;

	/// <summary>
	/// Set to true by CrystalGoal; nothing in this class sets it back.
	/// </summary>
	protected bool goal;
	//攻撃対象を見つけたか
	protected List<BaseCharaPrefab> attack_target;

	//召喚
	private float summon_timer;
	float summon_delay = 10.0f;

	//自爆
	private float blast_countdown_timer;
	float blast_countdown_delay = 10.0f;
	private GameObject blast_effect;
	bool blast_cut_once;
	private float blast_timer;
	float blast_delay = 10.0f;
	bool blast_coutdown_before;
	bool blast_countdown;

	//跳躍
	private float jump_timer;
	float jump_delay = 1.5f;
	float jump_range = 1.6f;
	float jump_raito = 1.0f;
	private float jump_measure;

	//メフィスト
	const float SkyPosY = 1.0f;
	const float JumpPosY = 1.0f;
	bool enemy_pos_fix;
	Vector3 before_pos = Vector3.zero;

	//召喚士
	BattleSummonObject summon_obj;
	GameObject summon_effect_obj;

	//リビートゴースト
	GameObject psychics_attack_effect;
	GameObject psychics_effect;

	//位置記録
	MapRect _after_map_rect;

	bool _under_psychics_refresh;
	//treu==必中受け状態
	bool _under_psychics;

	//ショットゴースト
	GameObject teleport_effect;
	BaseCharaPrefab teleport_target;

	//テレポート
	private float teleport_timer;
	float teleport_delay = 0.5f;
	bool ninja_active;
	bool now_teleport;
	bool ninja_attack_end;
	//true==テレポート状態の攻撃
	bool ninja_teleport_attack;
	bool teleport_refresh;

	//PhaseHerald Effect
	private float herald_effect_delay = 1.0f;
	private float herald_effect_timer;
	ePhaseHeraldEffect _phase_herald_effect;

	SkillHeraldPahse skill_herald_pahse;
	bool skill_herald_effect;
	float skill_herald_timer;
	float skill_herald_delay;

	// カオス召喚
	private float create_timer;
	bool create_timer_active;

	private float sparkle_timer;
	bool sparkle_active;
	GameObject sparkle_effect_object;
	Vector3 SPARKLE_EFFECT_POS = new Vector3(0, 0, 0);
	float sparkle_delay = 10.0f;

	//エフェクト用
	GameObject effect_root;

	//スパークル 敵をすり抜ける
	bool slip_through;

	//ハリテ
	GameObject harite_effect;
	float harite_delay = 1.0f;
	float harite_timer;

	//ラプトレス 噛みつき準備時に攻撃
	private BaseCharaPrefab raptores_target;
	private BaseCharaPrefab raptores_attack_target;
	private Vector2 raptores_targetLocation = Vector2.zero;

	private bool crystal_goal = false;

	int chara_scale_count;

	private int skil_id = 3;
	private int skill_rapid = 7;	//連射

	Point2 before_this_point = new Point2(-1,-1);
	bool boss_invisible;
	float boss_invisible_timer;
	float boss_invisible_delay = 1.5f;

	float falling_timer;
	float falling_delay = 100.0f;

	//ホバータイミング用変数
	float hovering_height;
	/// <summary>
	/// Starts from BASE_HOVERING_SPEED; C# lets a field initializer read a const declared further
	/// down.
	/// </summary>
	float hovering_speed = BASE_HOVERING_SPEED;
	const float BASE_HOVERING_SPEED = 4.0f;
	eHoveringCond _hovering_cond;
	eHoveringKind _hovering_kind;
	//ホバー用キャラと再会敵の位置ベクター
	Vector3 before_hovering_pos;
	Vector3 after_hovering_pos;
	//ホバー判定
	bool attack_hovering;
	List<BaseCharaPrefab> befoer_target;

	//攻撃条件
	eAttackMode _attack_mode;

	private float attack_delay = 3.0f;
	float _fixingAttackDelay = 3.0f;
	private float attack_wait_time;
	int total_move_square = 0;
	bool attack_interval_square_timing;
	private float _attack_timer;
	private float attack_wait_delay = 0.3f;
	private float attack_wait_timer;
	private float attackmove_speed = 2.6f;
	private bool attack_trigger_end;

	private MstAttackData skill_far_attack_data;
	private MstAttackData skill_proximity_attack_data;

	//特殊攻撃
	private int special_attack_count;
	private int special_attack_num;
	private bool next_special_attack;

	//位置記録
	private MapRect occupy_map;

	//置き前提条件
	protected bool can_attack_used = true;

	//置き前提条件
	protected bool battleAreaExistence  = true;

	// 攻撃間隔の種別
	AttackIntervalKind _attack_interval_kind = AttackIntervalKind.time;
	int attack_interval_square_max = 8;

	protected List<BaseCharaPrefab> pierce_attack_list;

	//スキル
	protected List<BaseCharaPrefab> skil_target;
	
	protected bool skil_booking;
	
	protected bool can_skills_used = true;
	
	protected int skil_usages;
	
	protected int autoSkil_usages;
	
	protected int skil_usages_max;
	
	protected int autoSkil_usages_max;

	protected bool stop_skil;

	protected List<BaseCharaPrefab> auto_skil_target;

	protected List<int> spendSkillOrb;

	/// <summary>
	/// These delegates are invoked with Invoke and no null check in the code here, so they must be
	/// assigned before the paths that use them run; UnderSuicide, for one, calls onUnderAttackSE
	/// and onBattleEffectCreator directly.
	/// </summary>
	public MainBattleChara.BlockSearchEvent onBlockSearch;
	public MainBattleChara.AttackSearchEvent onAttackSearch;
	public MainBattleChara.SkillSearchEvent onSkillSearch;
	public MainBattleChara.ContactSearchEvent onContactSearch;
	public SkillAttackSearchEvent onSkillAttackSearch;

	public MainBattleChara.RangeAttackSearch onRangeAttackSearch;
	public MainBattleChara.NinjaAttackSearchEvent onNinjaAttackSearch;
	public MainBattleChara.RaptoresSearchEvent onRaptoresSearch;
	public MainBattleChara.BattleEffectCreator onBattleEffectCreator;
	public MainBattleChara.DamageNum onDamageNum;
	public MainBattleChara.DamageNum onRecoveryNum;
	public ControlProjectile.ProjectileEvent onProjectileAdd;
	public MainBattleChara.CutinEvent onSkill_CharaCutin;
	public MainBattleChara.onAttackSE_Event onAttackSE;
	public MainBattleChara.onUnderAttackSE_Event onUnderAttackSE;
	public MainBattleChara.onSkillSE_Event onSkillSE;
	public MainBattleChara.DropEvent onDropEvent;
	public MainBattleChara.onSkillCircleEvent onSkillCircle;
	public MainUpdate.AchievementCheck onAchievementCheck;
	public MainUpdate.EnemyKillAddEvent onEnemyKillAdd;
	public MainBattleChara.StandByDirectionTargetPos onStandByDirectionTargetPos;
	public MainUpdate.OrbCreate onOrbCreate;
	public MainUpdate.onGetValueEvent onGetCost;
	public MainUpdate.onGetValueEvent onGetOrb;
	public MainUpdate.SkillCostGet onSkillCostGet;

	public MainBattleChara.onSummonGateEvent onSummonGate;

	public MainUpdate.PsychicsAttack onPsychicsAttack;

	public MainUpdate.ProjectileCancelEvent onProjectileCancel;

	public MainUpdate.HariteAttack onHariteAttack;

	public MainBattleChara.TotalUnderDamageEvent onTotalUnderDamage;

	private GameObject cutinObj;

	private CircleObject skillCircleObj;
	private CircleObject attackCircleObj;
	private CommonDialog skillMarkObj;

	protected BaseCharaData _baseData;

	protected CharaParameter cardCharaPara;
	private CharaParameter _fixingCharaPara;

	/// <summary>
	/// Static, so this index and the four offsets below are shared by every character instance
	/// rather than held per character.
	/// </summary>
	private static int	_nOfftset		= 0;
	/// <summary>
	/// Four offsets of 0.125 units: down, right, up and left along the two axes.
	/// </summary>
	private static Vector3[] _offtset= {new Vector3(0f, -0.125f, 0f), new Vector3(0.125f, 0f, 0f), new Vector3(0f, 0.125f, 0f), new Vector3(-0.125f, 0f, 0f)};
	private static Vector3[] WYBURN_SHOT_REV_POSITION = {new Vector3(0f, 119f, 0f), new Vector3(-52f, 102f, 0f), new Vector3(-55f, 115f, 0f), new Vector3(-94f, 92f, 0f), new Vector3(0f, 88f, 0f), new Vector3(56f, 95f, 0f), new Vector3(63f, 112f, 0f), new Vector3(96f, 100f, 0f)};

	[SerializeField]
	public Transform charaNode;
	[SerializeField]
	public CharaSprite charaSprite;
	[SerializeField]
	public Transform charaOffset;//当たり判定用
	[SerializeField]
	public Transform charaPosition;//表示位置用

	[SerializeField]
	private CharaPrefabAnime charaAnimator;
	[SerializeField]
	public SpriteRenderer kageSpriteRenderer;
	
	[SerializeField]
	public unitStatusIcon unitStatusIcon;
	[SerializeField]
	public BattleCharaCountDown count_down;
	[SerializeField]
	public unitBoxCardStatusNumber statusNum;

	[SerializeField]
	public CharaHitCollider hitCollider;
	public float statusY;
	private float effectY = 0f;
	public float damageY;
	public float shotY;

	[SerializeField]
	private GameObject	skillMarkPrefab;
	[SerializeField]
	private GameObject	skillCirclePrefab;
	[SerializeField]
	private GameObject	attackCirclePrefab;

	[SerializeField]
	private GameObject	breathPrefab;
	
	[SerializeField]
	private Transform	breathParent;

	float base_hit_radius_y;
	float hit_radius_Y;

	//ソウルクリエイター
	private ControlSoulCrystal controlSoulCreystal;
	
	private Direction currentDir = Direction.down;
	private Vector3 baseCharaNodePos = Vector3.zero;
	private float spritePixelsPerUnit = 64;
	// 表示位置
	private bool	battle_window_show;
	private bool	skill_mark_active;
	
	// 移動先のrouteposition
	private int	route_pos;

	// 座標位置のブレを思わせるような補正値(あたり判定用)
	private Vector3 offset_pos = Vector3.zero;

	private bool		offset_set_flag		= false;

	float wyburn_shot_y = 30;

	private float anime_motion_speed = 1.0f;	// アニメスピード

	private List<BreathPrefab> breath_prefab = new List<BreathPrefab>();

	// ステータス異常管理
	private	BattleStatusEffectManager	battle_status_effect_manager = new BattleStatusEffectManager();

	// ブロック管理
	public BattleBlockManager block_lock = new BattleBlockManager();
	/// <summary>
	/// BlockAdd appends the enemy here on the tower side, and non-enemy cancels release from this
	/// list.
	/// </summary>
	protected BattleBlockManager block_target = new BattleBlockManager();
	protected int block_max;
	protected bool blocker;
	protected bool block_refresh;
	protected bool block_lnvalid;
	protected int evade_rate;
	/// <summary>
	/// Snaps to the route point nearest the assigned position and aims at the one after it. If the
	/// nearest point is the last in the route, it aims at that last point.
	/// </summary>
	public Vector3 Position { get{ return this._locationCenter; } set{
			Calrivio.ResRoute route = getCharaParameter().route;
			// A large start value, so the first route point's distance normally replaces it.
			float length = 9999999f;
			int near_route = 0;
			int count = 0;
			foreach (Calrivio.Point2 point in route.points) {
				Vector2 point_pos = resMap.Attribute.convertLocation (point.x, point.y);
				float now_length = Vector2.Distance (point_pos, value);
				// Strict comparison keeps the earliest point on ties: distances 3, 1, 1 give
				// near_route = 1.
				if (length > now_length) {
					length = now_length;
					near_route = count;
				}
				count++;
			}
			// Aims one point past the nearest but clamps to the last index; with five points and
			// nearest index 4, Min(5, 4) keeps route_pos at 4. The route needs at least one point
			// for route.points[route_pos] to be valid.
			route_pos = Mathf.Min (near_route + 1, route.points.Length - 1);
			
			Calrivio.Point2 target_point = route.points[route_pos];
			_targetLocation = resMap.Attribute.convertLocation (target_point.x, target_point.y);
			// Stored last, after the target is chosen; the getter returns this value unchanged.
			this._locationCenter = value;
		}}
	
	private Vector3 dashTargetPos;

	private float dashDist;
	
	private BaseCharaPrefab.Direction dashDir;
	
	private float goal_remnant = 9999f;

	private float stay_timer;
	private float stay_delay = 15f;
	
	/// <summary>
	/// Reads and writes straight through to the parameter object, without the null guard the
	/// properties below use.
	/// </summary>
	public int HP {
		get	{ return this.getCharaParameter().Hp; }
		set	{this.getCharaParameter().Hp = value;}
	}
	
	/// <summary>
	/// Returns 0 when no parameter is set. Enemies are identified by enemyId and units by their
	/// user unit id; the death and suicide logs send this value.
	/// </summary>
	public long SerialId {
		get {
			if (this.getCharaParameter() == null)
			{
				return 0;
			}

			if (this.isEnemy) {
				return this.getCharaParameter().enemyId;
			} else {
				return this.getCharaParameter().usrUnit.UnitID;
			}
		}
	}

	public long PlayerId {
		get {
			if (this.getCharaParameter() == null)
			{
				return 0;
			}

			return (this.getCharaParameter().player_id);
		}
	}

	public int PlayerNumber {
		get {
			if (this.getCharaParameter() == null) {
				return 0;
			}
			
			return (this.getCharaParameter().player_number);
		}
	}

	/// <summary>
	/// The number is copied into the icon before PlayerNumberShow runs, so the icon shows the
	/// current value.
	/// </summary>
	public void PlayerNumberShow() {
		this.unitStatusIcon.PlayerNumber = this.PlayerNumber;
		this.unitStatusIcon.PlayerNumberShow ();
	}

	public int UnitNumber {
		get {
			if (this.getCharaParameter() == null)
			{
				return 0;
			}
			
			return (this.getCharaParameter().unit_number);
		}
	}

	public int SkillId
	{
		get	{
			if (this.getCharaParameter() == null)
			{
				return 0;
			}
			
			return (this.getCharaParameter().mstUnit.Skill);
		}
	}

	public bool isMasterClient {
		get { return is_master_client; }
		set { is_master_client = value; }
	}

	public bool MultiMode {
		get { return multi_mode; }
		set { multi_mode = value; }
	}

	/// <summary>
	/// Takes plain ints and casts them to EAnimSet and Direction, stores them as the stand
	/// animation and direction, applies the animation, and then moves the condition to attack at
	/// the attack_fly_up step.
	/// </summary>
	public void NormalAttackAnime(int anime_set, int dir) {
		_stand_anime = (EAnimSet)anime_set;
		_stand_dir = (Direction)dir;
		charaSprite.AnimId = getAnim (_stand_anime, _stand_dir);
		_cond = ECond.attack;
		CondStep = ECondStep.attack_fly_up;
	}

	float chara_scale = 1.0f;

	long murderedSerialId = -1;

	/// <summary>
	/// Returns false at once for a null attacker. Recovery, support, psi and harite attacks run
	/// their handler and return false; jump and wield attacks return the shock handler's result;
	/// every other means falls through to the general handler. A true result makes
	/// PuppetDamageLogAppend call attacker.EnemyOverthrow(true).
	/// </summary>
	public bool UnderAttack(BaseCharaPrefab attacker, int attack, int attack_id , bool skill_attack , bool evade){
		if(attacker == null){
			return false;
		}
		CharaParameter attacker_param = attacker.getCharaParameter();
		MstAttackData attack_data = pot.MstData.LibraryAttack[attack_id];
		switch(attack_data.AttackMeans){
		case AttackMeans.HpRecovery:
			inside_underRecovery(attack, attacker_param , attack_data);
			return	false;
		case AttackMeans.Support:
			inside_underSupport(attacker , attack_data);
			return	false;
		case AttackMeans.PsiAttack:
			inside_underPsychics();
			return false;
		case AttackMeans.HariteAttack:
			inside_underHariteAttack(attack_data, attacker_param.attribute);
			return false;
		case AttackMeans.JumpAttack:
		case AttackMeans.WieldAttack:
			return inside_underShock(attack , attacker_param , attack_data , skill_attack , attacker , evade);
		}
		// The general path passes the attacker's attribute, attack type, rarity and doll-type
		// data, looked up from the attacker's unit master.
		return	inside_underAttack(attack, attacker_param.attribute, attacker_param.attackType, attacker_param.rarity, attack_data, pot.MstData.LibraryDollTypeData.Get(attacker_param.mstUnit.DollType), skill_attack, attacker, evade);
	}

	public void UnderDead(){
		Cond = ECond.dead;
	}

	//自爆
	public void UnderSuicide() {
		// HP goes to zero before the effects. The dead effect is parented under
		// controlSoulCreystal's transform, so that reference must be set. The condition switches
		// to suicide_attack last.
		baseData.charaParameter.Hp = 0;
		onUnderAttackSE.Invoke(this.SoulCreystalAttack.HitEffectSE);
		GameObject dead_effect = onBattleEffectCreator.Invoke (base.gameObject , this.SuicideDelete.HitEffectID, this.baseData.charaParameter.attribute, this.EffectPos, false);
		dead_effect.transform.parent = controlSoulCreystal.transform;
		Cond = ECond.suicide_attack;
	}

	public void SkilActive() {
		Cond = ECond.skil;
	}

	/// <summary>
	/// Static, and a no-op if either side is null. The tower records the enemy and the enemy
	/// records the tower; the tower turns its animation toward the enemy, and the enemy switches to
	/// the astand set facing the tower.
	/// </summary>
	public static void BlockAdd(BaseCharaPrefab tower, BaseCharaPrefab enemy) {
		if(tower == null || enemy == null)
			return;

		tower.block_target.BlockAppend (enemy);
		enemy.block_lock.BlockAppend (tower);
		tower.charaSprite.AnimId = tower.getAnim (tower._stand_anime, tower.directionTo (enemy.location));
		enemy._stand_anime = EAnimSet.astand;
		enemy._stand_dir = enemy.directionTo (tower.location);
	}

	/// <summary>
	/// Each side releases the other from its own list only, chosen in underBlockCancel by isEnemy,
	/// which undoes both appends made by BlockAdd.
	/// </summary>
	public static void BlockRemove(BaseCharaPrefab tower, BaseCharaPrefab enemy) {
		if(tower == null || enemy == null)
			return;

		tower.underBlockCancel (enemy);
		enemy.underBlockCancel (tower);
	}

	//敵同士のブロック解除
	public void underBlockCancel(BaseCharaPrefab bcp) {
		if(bcp == null)
			return;

		// Enemies hold blockers in block_lock and towers hold blocked enemies in block_target, so
		// the list released depends on which side this character is on.
		if (this.isEnemy) {
			EnemyUnderBlockCancel (bcp);
		} else {
			NoEnemyUnderBlockCancel (bcp);
		}
	}

	void EnemyUnderBlockCancel(BaseCharaPrefab bcp) {
		if(bcp == null)
			return;

		block_lock.BlockRelease (bcp);
	}

	void NoEnemyUnderBlockCancel(BaseCharaPrefab bcp) {
		if(bcp == null)
			return;

		block_target.BlockRelease (bcp);
	}

	/// <summary>
	/// Always returns false. Returns early if the attacker, its parameter or the skill master entry
	/// is null. A CostGet skill does not touch this character's state; it only reports the skill's
	/// Cost through onSkillCostGet.
	/// </summary>
	public bool UnderSkill(BaseCharaPrefab attacker, int attack, int skill_id) {
		if(attacker == null){
			return false;
		}
		CharaParameter attacker_param = attacker.getCharaParameter();
		MstSkillData skill_data = pot.MstData.LibrarySkill[skill_id];
		if (skill_data == null || attacker_param == null) {
			return false;
		}
		switch (skill_data.Type) {
		case SkillType.Attack:
			inside_underAttackSkill (attack, attacker_param, attacker);
			break;
		case SkillType.Recovery:
			inside_underRecoverySkill (attack, attacker_param);
			break;
		case SkillType.Defense:
		case SkillType.Disability:
		case SkillType.Support:
			inside_underAbilityChange (skill_data, attacker_param);
			break;
		case SkillType.CostGet:
			onSkillCostGet.Invoke (skill_data.Cost);
			break;
		}
		return false;
	}

	public void CrystalAttack() {
		// The result of DamageCalculate is negated before it is passed to HpDamage. The hit effect
		// is spawned on the crystal object at zero offset.
		controlSoulCreystal.HpDamage (-DamageCalculate (controlSoulCreystal.SoulCrystalParameter (), attack, 0, baseData.charaParameter.attribute, baseData.charaParameter.rarity), this);
		onBattleEffectCreator.Invoke (controlSoulCreystal.soulCreystalObjcet, SoulCreystalAttack.HitEffectID, baseData.charaParameter.attribute, Vector3.zero, false);
	}

	public void CrystalGoal() {
		goal = true;
	}

	// ステータス異常を解除
	public void UnderBattleStatusEffectRemove(BattleStatusEffect.StatusEffectKind kind){
		battle_status_effect_manager.ReleaseList (kind);
	}

	public void UnderItem(InstallationItemPrefab item) {
		inside_underItem (item);
	}

	/// <summary>
	/// Computes the amount that goes into the damage log, following UnderAttack's split: recovery
	/// uses RecoveryCalculate on the attacker's attack; support, psi and harite yield 0; everything
	/// else is damage against this character's magic_defence when the damage type is magic, and
	/// against defence otherwise. It returns 0 if the attacker or its AttackData is null.
	/// </summary>
	int DamageSwitch(BaseCharaPrefab attacker) {
		int damage = 0;
		if (attacker == null) {
			return 0;
		}
		if (attacker.AttackData == null) {
			return 0;
		}
		CharaParameter attacker_param = attacker.getCharaParameter();
		switch (attacker.AttackData.AttackMeans) {
		case AttackMeans.HpRecovery:
			damage = RecoveryCalculate (attacker.attack);
			break;
		case AttackMeans.Support:
		case AttackMeans.PsiAttack:
		case AttackMeans.HariteAttack:
			return 0;
		default:
			if (attacker.AttackData.DamageType == DamageType.magic) {
				damage = this.DamageCalculate (attacker.attack, magic_defence, attacker.disposition, attacker_param.rarity);
			} else {
				damage = this.DamageCalculate (attacker.attack, defence, attacker.disposition, attacker_param.rarity);
			}
			break;
		}
		return damage;
	}

	/// <summary>
	/// The damage is precomputed here against this character's own defences. In multi mode only the
	/// master client records it; in single mode it is applied through UnderAttack, and a true
	/// result credits the attacker with EnemyOverthrow.
	/// </summary>
	public void PuppetDamageLogAppend(BaseCharaPrefab attacker) {
		if (MultiMode) {
			if (isMasterClient) {
				commando_log_manager.PuppetDamageLogAppend (this, attacker, DamageSwitch (attacker), attacker.AttackData.AttackID, attacker.AlreadyTakenSkill, EvadeCheck (attacker.AttackData));
			}
		} else if (UnderAttack (attacker, DamageSwitch (attacker), attacker.AttackData.AttackID, attacker.AlreadyTakenSkill, EvadeCheck (attacker.AttackData))) {
			attacker.EnemyOverthrow (true);
		}
	}

	/// <summary>
	/// Multi mode records the death by SerialId on the master client; single mode applies it at
	/// once through UnderDead.
	/// </summary>
	public void PuppetDeadLogAppend() {
		if (MultiMode) {
			if (isMasterClient) {
				commando_log_manager.PuppetDeadLogAppend (SerialId);
			}
		} else {
			UnderDead ();
		}
	}

	/// <summary>
	/// Same split as the death log: record by SerialId on the master in multi mode, or run
	/// UnderSuicide directly.
	/// </summary>
	public void PuppetSuicideLogAppend() {
		if (MultiMode) {
			if (isMasterClient) {
				commando_log_manager.PuppetSuicideLogAppend (SerialId);
			}
		} else {
			UnderSuicide ();
		}
	}

	/// <summary>
	/// Unlike the other LogAppend methods, multi mode records skill use on any client, not only the
	/// master.
	/// </summary>
	public void UsrSkilLogAppend() {
		if (MultiMode) {
			commando_log_manager.SkilUseLogAppend (this);
		} else {
			SkilActive ();
		}
	}

	/// <summary>
	/// In multi mode the master applies the block locally and then records it; other clients do
	/// neither here. Single mode applies it directly.
	/// </summary>
	public void BlockAddLogAppend(BaseCharaPrefab enemy) {
		if (MultiMode) {
			if (isMasterClient) {
				BlockAdd (this, enemy);
				commando_log_manager.BlockAddLogAppend (this, enemy);
			}
		} else {
			BlockAdd (this, enemy);
		}
	}

	/// <summary>
	/// Takes both sides explicitly, so any character can request a release between two others; the
	/// gating matches BlockAddLogAppend.
	/// </summary>
	public void BlockRemoveLogAppend(BaseCharaPrefab tower, BaseCharaPrefab enemy) {
		if (MultiMode) {
			if (isMasterClient) {
				BlockRemove (tower, enemy);
				commando_log_manager.BlockRemoveLogAppend (tower, enemy);
			}
		} else {
			BlockRemove (tower, enemy);
		}
	}

	/// <summary>
	/// Precomputes a skill's effect amount for logging. Attack skills use physical defence only.
	/// Recovery is a percentage of this character's MaxHp: MaxHp 1200 with Recovery 25 gives 1200 ×
	/// 0.25 = 300, which then goes through RecoveryCalculate. CostGet returns the skill's Cost.
	/// Defense, disability and support yield 0.
	/// </summary>
	int SkillDamageSwitch(BaseCharaPrefab attacker) {
		if (attacker == null) {
			return 0;
		}
		MstSkillData skill_data = pot.MstData.LibrarySkill[attacker.SkillId];
		if (skill_data == null) {
			return 0;
		}
		CharaParameter attacker_param = attacker.getCharaParameter();
		if (attacker_param == null) {
			return 0;
		}
		// Dividing by 100f keeps the division in floating point, so a Recovery of 25 becomes 0.25
		// rather than an integer 0. This value is computed even when the skill type does not use
		// it.
		float recovery = baseData.charaParameter.MaxHp * (skill_data.Recovery / 100f);
		int damage = 0;
		switch (skill_data.Type) {
		case SkillType.Attack:
			damage = this.DamageCalculate (attacker.attack, defence, attacker.disposition, attacker_param.rarity);
			break;
		case SkillType.Recovery:
			damage = RecoveryCalculate ((int)recovery);
			break;
		case SkillType.Defense:
		case SkillType.Disability:
		case SkillType.Support:
			return 0;
		case SkillType.CostGet:
			damage = skill_data.Cost;
			break;
		}
		return damage;
	}

	/// <summary>
	/// Eight empty slots, static and shared by all instances.
	/// </summary>
	private static ResUnitSprite.EAnim[]	_anim_pickup	= new ResUnitSprite.EAnim[8];
	private static ResUnitSprite.EAnim[]	_anim_stand		= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.STAND_L_ANIM , ResUnitSprite.EAnim.STAND_L_ANIM , ResUnitSprite.EAnim.STAND_L_ANIM , ResUnitSprite.EAnim.STAND_L_ANIM , ResUnitSprite.EAnim.STAND_R_ANIM , ResUnitSprite.EAnim.STAND_R_ANIM , ResUnitSprite.EAnim.STAND_R_ANIM , ResUnitSprite.EAnim.STAND_R_ANIM
	};
	private static ResUnitSprite.EAnim[]	_anim_tired		= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.STAND_DMG_L_ANIM , ResUnitSprite.EAnim.STAND_DMG_L_ANIM , ResUnitSprite.EAnim.STAND_DMG_L_ANIM , ResUnitSprite.EAnim.STAND_DMG_L_ANIM , ResUnitSprite.EAnim.STAND_DMG_R_ANIM , ResUnitSprite.EAnim.STAND_DMG_R_ANIM , ResUnitSprite.EAnim.STAND_DMG_R_ANIM , ResUnitSprite.EAnim.STAND_DMG_R_ANIM
	};
	/// <summary>
	/// Each table holds eight entries. Here they run up, left-up, left, left-down, front,
	/// right-down, right, right-up; the stand, tired and damage tables use the left variant for the
	/// first four slots and the right variant for the last four.
	/// </summary>
	private static ResUnitSprite.EAnim[]	_anim_astand	= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.ASTAND_U_ANIM , ResUnitSprite.EAnim.ASTAND_LU_ANIM , ResUnitSprite.EAnim.ASTAND_L_ANIM , ResUnitSprite.EAnim.ASTAND_LD_ANIM , ResUnitSprite.EAnim.ASTAND_F_ANIM , ResUnitSprite.EAnim.ASTAND_RD_ANIM , ResUnitSprite.EAnim.ASTAND_R_ANIM , ResUnitSprite.EAnim.ASTAND_RU_ANIM
	};
	/// <summary>
	/// The walk table keeps distinct up and front entries, but uses left for slots one to three and
	/// right for slots five to seven.
	/// </summary>
	private static ResUnitSprite.EAnim[]	_anim_walk		= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.WALK_U_ANIM , ResUnitSprite.EAnim.WALK_L_ANIM , ResUnitSprite.EAnim.WALK_L_ANIM , ResUnitSprite.EAnim.WALK_L_ANIM , ResUnitSprite.EAnim.WALK_F_ANIM , ResUnitSprite.EAnim.WALK_R_ANIM , ResUnitSprite.EAnim.WALK_R_ANIM , ResUnitSprite.EAnim.WALK_R_ANIM
	};
	private static ResUnitSprite.EAnim[]	_anim_atack		= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.ATACK_U_ANIM , ResUnitSprite.EAnim.ATACK_LU_ANIM , ResUnitSprite.EAnim.ATACK_L_ANIM , ResUnitSprite.EAnim.ATACK_LD_ANIM , ResUnitSprite.EAnim.ATACK_F_ANIM , ResUnitSprite.EAnim.ATACK_RD_ANIM , ResUnitSprite.EAnim.ATACK_R_ANIM , ResUnitSprite.EAnim.ATACK_RU_ANIM
	};
	private static ResUnitSprite.EAnim[]	_anim_damage	= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.DAMAGE_L_ANIM , ResUnitSprite.EAnim.DAMAGE_L_ANIM , ResUnitSprite.EAnim.DAMAGE_L_ANIM , ResUnitSprite.EAnim.DAMAGE_L_ANIM , ResUnitSprite.EAnim.DAMAGE_R_ANIM , ResUnitSprite.EAnim.DAMAGE_R_ANIM , ResUnitSprite.EAnim.DAMAGE_R_ANIM , ResUnitSprite.EAnim.DAMAGE_R_ANIM
	};
	private static ResUnitSprite.EAnim[]	_anim_atack_2		= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.FROG_ATACK2_U_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_LU_ANIM , ResUnitSprite.EAnim.GATE_OPEN_STAND , ResUnitSprite.EAnim.GATE_OPEN , ResUnitSprite.EAnim.UNIQUE_BASE , ResUnitSprite.EAnim.FROG_ATACK2_RD_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_R_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_RU_ANIM
	};
	
	private static ResUnitSprite.EAnim[]	_boss_damage_move		= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.GATE_OPEN_STAND , ResUnitSprite.EAnim.GATE_OPEN , ResUnitSprite.EAnim.GATE_OPEN , ResUnitSprite.EAnim.GATE_OPEN , ResUnitSprite.EAnim.UNIQUE_BASE , ResUnitSprite.EAnim.FROG_ATACK2_LU_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_LU_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_LU_ANIM
	};

	private static ResUnitSprite.EAnim[]	_boss_dead		= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.FROG_ATACK2_R_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_RU_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_RU_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_RU_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_U_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_RD_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_RD_ANIM , ResUnitSprite.EAnim.FROG_ATACK2_RD_ANIM
	};

	private static ResUnitSprite.EAnim[]	_anim_atack_crystal		= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_U , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_L , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_L , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_L , ResUnitSprite.EAnim.BOSS_UNIQUE_BASE , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_R , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_R , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_R
	};

	/// <summary>
	/// Holds exactly the same eight entries as _anim_atack_crystal.
	/// </summary>
	private static ResUnitSprite.EAnim[]	_anim_rise		= new ResUnitSprite.EAnim[]{
		ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_U , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_L , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_L , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_L , ResUnitSprite.EAnim.BOSS_UNIQUE_BASE , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_R , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_R , ResUnitSprite.EAnim.GOLEM_ATACK_CRYSTAL_R
	};

	private GameObject status_effect;

	MstDollTypeData lastUnderDollTypeData;
	/// <summary>
	/// Starts at Fire rather than the enum's default value.
	/// </summary>
	protected CharaAttributeKind lastUnderAttribute = CharaAttributeKind.Fire;
	BaseCharaPrefab lastUnderAttackUnit;

	EAnimSet currentAnimSet;
	bool deadHp = false;
	/// <summary>
	/// Defaults to facing left with the plain stand set; NormalAttackAnime and BlockAdd overwrite
	/// both.
	/// </summary>
	protected	Direction _stand_dir = Direction.left;
	protected	EAnimSet _stand_anime = EAnimSet.stand;
}
