/*
 * Holds one stat modifier applied to a battle character and runs its lifetime frame by frame.
 * Static factories build a modifier for each source: temporary attack or range, overthrow, fusion,
 * slows, dancer support, slip damage, skills, items and map effects. Each factory zeroes every
 * field through Init, sets the phase to main, then fills only the fields its source uses. doUpdate
 * advances a damage tick and a lifetime timer by Time.deltaTime, moving the phase to erase when
 * time runs out or the generating character is gone. DollSetStatus and BaseCharaPrefabSetStatus
 * turn the stored amounts into changes on a CharaParameter and write them back to the character.
 */
using UnityEngine;
using pot;

public class BattleStatusEffect
{
	/// <summary>
	/// Lifecycle of the effect: _none_ is inert, main is live and checked by PhaseMain, erase marks
	/// it finished so isErase, isShowIcon and isContinuationStay report it as gone.
	/// </summary>
	public enum EPhase
	{
		_none_ = 0,
		main,
		erase,
	};

	/// <summary>
	/// Per-tick cycle for damage effects: init decides on the first doUpdate whether a tick runs at
	/// all, main counts toward continuation_delay, stay holds until RestartContinuation.
	/// </summary>
	public enum EContinuationPhase
	{
		_none_ = 0,
		init,
		main,
		stay,
	};

	/// <summary>
	/// PhaseMain acts only on TimeElapsed and ReleaseGeneration; the other values leave the phase
	/// in main.
	/// </summary>
	public enum ReleaseMeans
	{
		_none_ = 0,
		Permanence,
		TimeElapsed,
		ReleaseGeneration,
		AttackTemp,
		SkillAttackTemp,
	}

	public enum StatusEffectKind
	{
		_none_ = 0,
		attack_speed_slow,
		move_speed_slow,
		support,
		slip_damage,
		item,
		skill,
		auto_skill,
		attack_temp,
		skill_attack_temp,
		skill_mode_change,
		overthrow_parameter,
		fusion,
		map,
	}

	public enum eActiveEffect
	{
		none		= 0,
		status_down,
		status_up,
	}

	public enum eValueKind
	{
		_none_ = 0,
		ratio,
		direct,
	}

	/// <summary>
	/// Same sign scale as eActiveEffect; ActiveEffectCheck maps one onto the other.
	/// </summary>
	public enum eUndulations
	{
		none		= 0,
		status_down,
		status_up,
	}

	private EPhase phase = EPhase._none_;

	private float damage = 0;
	private int active_effect_id = 0;
	private string active_se_id = string.Empty;

	/// <summary>
	/// Tick state used only by doUpdate, doUpdateContinuation, isContinuationStay and
	/// RestartContinuation, separate from timer and delay, which end the whole effect.
	/// </summary>
	private EContinuationPhase continuation = EContinuationPhase.init;
	private float continuation_timer = 0.0f;
	private float continuation_delay = 0.0f;

	/// <summary>
	/// These initial values of 1 are overwritten with 0 by Init, which every constructor calls.
	/// </summary>
	private float max_hp = 1.0f;
	private float attack = 1.0f;
	private float defence = 1.0f;
	private float magic_defence = 1.0f;
	private float move_speed = 1.0f;
	private float attack_speed = 1.0f;
	private float firing_range = 1.0f;

	private ReleaseMeans release_method = ReleaseMeans._none_;
	private float timer = 0;
	private float delay = 0;

	private StatusEffectKind effect_kind = StatusEffectKind._none_;
	private bool effect_append = true;
	private bool status_icon = true;

	private eActiveEffect active_effect = eActiveEffect.none;
	private eValueKind value_kind = eValueKind._none_;

	/// <summary>
	/// Character tested by doUpdateReleaseGeneration; null there ends the effect.
	/// </summary>
	private BaseCharaPrefab generation = null;

	public BattleStatusEffect()
	{
		Init();
	}

	public BattleStatusEffect(
		float max_hp,
		float attack,
		float defence,
		float magic_defence,
		float move_speed,
		float attack_speed,
		float firing_range,
		eValueKind value_kind,
		ReleaseMeans release_method,
		float delay,
		StatusEffectKind	effect_kind,
		bool status_icon,
		eActiveEffect active_effect,
		BaseCharaPrefab generation )
	{
		// Init resets everything first, so any field not assigned below stays at its zeroed
		// default.
		Init();
		this.phase = EPhase.main;

		this.max_hp = max_hp;
		this.attack = attack;
		this.defence = defence;
		this.magic_defence = magic_defence;
		this.move_speed = move_speed;
		this.attack_speed = attack_speed;
		this.firing_range = firing_range;
		this.release_method = release_method;
		this.delay = delay;

		this.effect_kind = effect_kind;
		// Only move_speed_slow turns appending off here; every other kind, named or default, keeps
		// it on.
		switch( this.effect_kind ) {
		case StatusEffectKind.move_speed_slow:
			this.effect_append = false;
			break;
		case StatusEffectKind.support:
		case StatusEffectKind.skill:
		case StatusEffectKind.auto_skill:
			this.effect_append = true;
			break;
		default:
			this.effect_append = true;
			break;
		}

		this.status_icon = status_icon;

		this.active_effect = active_effect;

		this.value_kind = value_kind;

		this.generation = generation;
	}

	public EPhase Phase
	{
		get {return phase;}
		set {phase = value;}
	}

	public bool isErase {
		get {return(Phase == EPhase.erase);}
	}

	/// <summary>
	/// An effect shows an icon only while it is not erased and its status_icon flag is set.
	/// </summary>
	public bool isShowIcon {
		get
		{
			if( isErase ) {
				return(false);
			}

			if( status_icon == false ) {
				return(false);
			}

			return(true);
		}
	}

	public eActiveEffect ActiveEffect {
		get { return(active_effect);}
	}

//----------------------------------------
// エフェクト再生確認
//----------------------------------------
	private eActiveEffect ActiveEffectCheck()
	{
		// Hidden or erased effects report no active effect, whatever their stat signs.
		if( isShowIcon == false ) {
			return(eActiveEffect.none);
		}

		switch( Undulations() ) {
		default:
		case eUndulations.none:	return(eActiveEffect.none);
		case eUndulations.status_down:	return(eActiveEffect.status_down);
		case eUndulations.status_up:	return(eActiveEffect.status_up);
		}
	}

	/// <summary>
	/// The first nonzero stat in the order max HP, attack, defence, magic defence, move speed,
	/// attack speed, range decides the result; for example attack 0.2 with defence -0.1 gives
	/// status_up because attack is checked first. All zeros give none.
	/// </summary>
	private eUndulations Undulations()
	{
		if( max_hp > 0.0f ) {
			return(eUndulations.status_up);
		} else if( max_hp < 0.0f ) {
			return(eUndulations.status_down);
		}

		if( attack > 0.0f ) {
			return(eUndulations.status_up);
		} else if( attack < 0.0f ) {
			return(eUndulations.status_down);
		}
		
		if( defence > 0.0f ) {
			return(eUndulations.status_up);
		} else if( defence < 0.0f ) {
			return(eUndulations.status_down);
		}

		if( magic_defence > 0.0f ) {
			return(eUndulations.status_up);
		} else if( magic_defence < 0.0f ) {
			return(eUndulations.status_down);
		}

		if( move_speed > 0.0f ) {
			return(eUndulations.status_up);
		} else if( move_speed < 0.0f ) {
			return(eUndulations.status_down);
		}

		if( attack_speed > 0.0f ) {
			return(eUndulations.status_up);
		} else if( attack_speed < 0.0f ) {
			return(eUndulations.status_down);
		}

		if( firing_range > 0.0f ) {
			return(eUndulations.status_up);
		} else if( firing_range < 0.0f ) {
			return(eUndulations.status_down);
		}

		return(eUndulations.none);
	}

	public bool isContinuationStay {
		get
		{
			if( isErase ) {
				return(false);
			}

			return(continuation == EContinuationPhase.stay);
		}
	}

	/// <summary>
	/// Sets the tick back to main with a zero timer so doUpdateContinuation counts a fresh
	/// continuation_delay before reaching stay again.
	/// </summary>
	public void RestartContinuation()
	{
		continuation = EContinuationPhase.main;
		continuation_timer = 0.0f;
	}

	public float Damage {
		get { return(damage);}	// マイナスでHP減算
	}
	public int ActiveEffectId {
		get { return(active_effect_id);}	// 起動エフェクトID
	}
	public string ActiveSeId {
		get { return(active_se_id);}	// 起動SE
	}
	public float MaxHp {
		get { return(max_hp);}
	}
	public float Attack {
		get { return(attack);}
	}
	public float Defence {
		get { return(defence);}
	}
	public float MagicDefence {
		get { return(magic_defence);}
	}
	public float FiringRange {
		get { return(firing_range);}
	}
	public float MoveSpeed {
		get { return(move_speed);}
	}
	public float AttackSpeed {
		get { return(attack_speed);}
	}
	public BaseCharaPrefab Generation {
		get { return(generation);}
	}
	public StatusEffectKind EffectKind{
		get { return(effect_kind);}
	}
	public bool EffectAppend {
		get { return(effect_append);}
	}
	public bool StatusIcon {
		get { return(status_icon);}
	}
	public ReleaseMeans ReleaseMethod {
		get { return(release_method);}
	}
	public eValueKind ValueKind {
		get { return(value_kind);}
		set { value_kind = value;}
	}
//----------------------------------------------
// アタックテンポラリ
//----------------------------------------------
	public static BattleStatusEffect GetAttackTempData( float	value )
	{
		BattleStatusEffect bse = new BattleStatusEffect();
		bse.Init();
		bse.phase = EPhase.main;

		bse.attack = value;
		bse.value_kind = eValueKind.ratio;

		bse.release_method = ReleaseMeans.AttackTemp;

		bse.effect_kind = StatusEffectKind.attack_temp;
		bse.effect_append = true;
		bse.status_icon = false;

		return(bse);
	}

	public static BattleStatusEffect GetRangeTempData( float value )
	{
		BattleStatusEffect bse = new BattleStatusEffect();

		bse.Init();
		bse.phase = EPhase.main;

		bse.firing_range = value;
		bse.value_kind = eValueKind.ratio;

		bse.release_method = ReleaseMeans.AttackTemp;

		bse.effect_kind = StatusEffectKind.attack_temp;
		bse.effect_append = true;
		bse.status_icon = false;

		return(bse);
	}

//----------------------------------------------
// オーバースロー専用
//----------------------------------------------
	public static BattleStatusEffect GetOverthrowParameterData( float value )
	{
		BattleStatusEffect bse = new BattleStatusEffect();
		bse.Init();
		bse.phase = EPhase.main;

		// The same ratio is applied to max HP, attack, defence and magic defence; Permanence means
		// PhaseMain never erases it.
		bse.max_hp = value;
		bse.attack = value;
		bse.defence = value;
		bse.magic_defence = value;
		bse.value_kind = eValueKind.ratio;

		bse.release_method = ReleaseMeans.Permanence;

		bse.effect_kind = StatusEffectKind.overthrow_parameter;
		bse.effect_append = true;
		bse.status_icon = true;

		return(bse);
	}

//----------------------------------------------
// 融和専用
//----------------------------------------------
	public static BattleStatusEffect GetFusionData( float value, CharaParameter base_chara )
	{
		BattleStatusEffect bse = new BattleStatusEffect();
		bse.Init();
		bse.phase = EPhase.main;

		// Amounts are stored as direct values taken from the base character's parameters times
		// value, so GetValueStatus returns them unscaled.
		bse.attack = base_chara.attack * value;
		bse.defence = base_chara.attack * value;
		bse.magic_defence = base_chara.attack * value;
		bse.value_kind = eValueKind.direct;

		bse.release_method = ReleaseMeans.Permanence;

		bse.effect_kind = StatusEffectKind.fusion;
		bse.effect_append = true;
		bse.status_icon = true;

		return(bse);
	}

//----------------------------------------------
// 魔女専用
//----------------------------------------------
	public static BattleStatusEffect GetAttackSpeedSlowData( float value, float delay )
	{
		BattleStatusEffect bse = new BattleStatusEffect();
		bse.Init();
		bse.phase = EPhase.main;
		bse.attack_speed = value;
		bse.delay = delay;
		bse.value_kind = eValueKind.ratio;

		bse.release_method = ReleaseMeans.TimeElapsed;

		bse.effect_kind = StatusEffectKind.attack_speed_slow;
		// Unlike most kinds, these slows are built with appending off.
		bse.effect_append = false;		// 足りない時は全て付与しない
		bse.status_icon = true;

		return(bse);
	}

	public static BattleStatusEffect GetWitchMoveSpeedSlowData( float value, float delay )
	{
		BattleStatusEffect bse = new BattleStatusEffect();
		bse.Init();
		bse.phase = EPhase.main;
		bse.move_speed = value;
		bse.delay = delay;
		bse.value_kind = eValueKind.ratio;

		bse.release_method = ReleaseMeans.TimeElapsed;

		bse.effect_kind = StatusEffectKind.move_speed_slow;
		bse.effect_append = false;		// 足りない時は全て付与しない
		bse.status_icon = true;

		return(bse);
	}

//----------------------------------------------
// 踊子専用
//----------------------------------------------
	public static BattleStatusEffect GetDancerSupportData( float value, float delay, BaseCharaPrefab generation )
	{
		BattleStatusEffect bse = new BattleStatusEffect();
		// generation is dereferenced here, so it must not be null.
		CharaParameter cp = generation.getCharaParameter();
		bse.Init();
		bse.phase = EPhase.main;
		// Direct amounts: with the generator's attack at 80 and value 0.25, attack stores 20 and
		// GetValueStatus returns 20 whatever the receiver's own attack is.
		bse.attack = cp.attack * value;
		bse.defence = cp.defense * value;
		bse.delay = delay;
		bse.value_kind = eValueKind.direct;

		// Release is by time, not by the generator's death, even though generation is stored.
		bse.release_method = ReleaseMeans.TimeElapsed;

		bse.effect_kind = StatusEffectKind.support;
		bse.generation = generation;
		bse.effect_append = true;
		bse.status_icon = true;

		return(bse);
	}

//----------------------------------------------
// スリップダメージ
//----------------------------------------------
	public static BattleStatusEffect GetSlipDamageData( float value, float delay )
	{
		BattleStatusEffect bse = new BattleStatusEffect();
		bse.Init();
		bse.phase = EPhase.main;

		// A one-second tick; since damage is nonzero the first doUpdate moves the tick from init
		// to main. A value of 0 would send it to _none_ and it never ticks.
		bse.continuation_delay = 1.0f;
		bse.damage = value;
		bse.delay = delay;
		bse.value_kind = eValueKind.ratio;

		bse.release_method = ReleaseMeans.TimeElapsed;

		bse.effect_kind = StatusEffectKind.slip_damage;
		bse.effect_append = true;
		bse.status_icon = true;

		return(bse);
	}

//----------------------------------------------
// スキルステータス
//----------------------------------------------
	private static BattleStatusEffect baseGetSkillData( pot.MstSkillData skill_data, BattleStatusEffect.ReleaseMeans release_means, StatusEffectKind effect_kind )
	{
		BattleStatusEffect bse = new BattleStatusEffect();
		bse.Init();
		bse.phase = EPhase.main;
		
		bse.attack = skill_data.FloatAttack;
		bse.defence = skill_data.FloatDefense;
		bse.magic_defence = skill_data.FloatMagicDefense;
		bse.move_speed = skill_data.FloatMoveSpeed;
		bse.attack_speed = skill_data.FloatAttackSpeed;
		bse.firing_range = skill_data.FloatFiringRange;
		bse.value_kind = eValueKind.ratio;
		bse.delay = skill_data.FloatEffectTime;

		bse.release_method = release_means;
	
		bse.effect_kind = effect_kind;
		// Disability skills mark a stat drop, Defense and Support a rise; other skill types show
		// no active effect.
		switch( skill_data.Type ) {
		case SkillType.Disability:	bse.active_effect = eActiveEffect.status_down;	break;
		case SkillType.Defense:		bse.active_effect = eActiveEffect.status_up;	break;
		case SkillType.Support:		bse.active_effect = eActiveEffect.status_up;	break;
		
		default:					bse.active_effect = eActiveEffect.none;			break;
		}
		// Move-speed slows and items turn appending off; every other kind keeps it on.
		switch( bse.effect_kind ) {
		case StatusEffectKind.move_speed_slow:
		case StatusEffectKind.item:
			bse.effect_append = false;
			break;
		case StatusEffectKind.support:
		case StatusEffectKind.skill:
		case StatusEffectKind.auto_skill:
			bse.effect_append = true;
			break;
		default:
			bse.effect_append = true;
			break;
		}
		bse.status_icon = true;

		return(bse);
	}

	public static BattleStatusEffect GetSkillData( pot.MstSkillData skill_data )
	{
		return(baseGetSkillData( skill_data, BattleStatusEffect.ReleaseMeans.TimeElapsed, StatusEffectKind.skill ));
	}

	public static BattleStatusEffect GetAutoSkillData( pot.MstSkillData skill_data )
	{
		return(baseGetSkillData( skill_data, BattleStatusEffect.ReleaseMeans.Permanence, StatusEffectKind.skill ));
	}

	public static BattleStatusEffect GetTempSkillData( pot.MstSkillData skill_data )
	{
		return(baseGetSkillData( skill_data, BattleStatusEffect.ReleaseMeans.SkillAttackTemp, StatusEffectKind.skill_attack_temp ));
	}

	public static BattleStatusEffect GetItemData( pot.MstSkillData skill_data )
	{
		return(baseGetSkillData( skill_data, BattleStatusEffect.ReleaseMeans.TimeElapsed, StatusEffectKind.item ));
	}

//----------------------------------------------
// マップ特殊状況データ
//----------------------------------------------
	public static BattleStatusEffect GetMapSpecialEffectData( MstMapSpecialEffect mmse )
	{
		BattleStatusEffect bse = new BattleStatusEffect();
		bse.Init();
		bse.phase = EPhase.main;

		// Net amount after recovery: Damage 5 with Recovery 8 stores -3, and equal values store 0,
		// which skips the tick entirely.
		bse.damage          = mmse.Damage - mmse.Recovery;
		bse.active_effect_id= mmse.ActiveEffectId;
		bse.active_se_id    = mmse.ActiveSeId;
		// EffectTime serves both as the tick interval and as delay, though Permanence means delay
		// never ends the effect in PhaseMain.
		bse.continuation_delay = mmse.EffectTime;

		bse.attack          = mmse.Attack;
		bse.defence         = mmse.Defence;
		bse.magic_defence   = mmse.MagicDefence;
		bse.firing_range    = mmse.Range;
		bse.attack_speed    = mmse.AttackSpeed;
		
		bse.delay           = mmse.EffectTime;
		bse.value_kind      = eValueKind.ratio;

		bse.release_method  = ReleaseMeans.Permanence;

		bse.effect_kind     = StatusEffectKind.map;
		bse.effect_append   = false;
		bse.status_icon     = false;

		return(bse);
	}

//----------------------------------------------
// 初期化
//----------------------------------------------
	public void Init()
	{
		// Puts the instance back to an inert state: phase _none_, every stat and damage at 0,
		// appending and icon on, no generator.
		phase = EPhase._none_;

		damage = 0;
		active_effect_id = 0;
		active_se_id = string.Empty;

		continuation = EContinuationPhase.init;
		continuation_timer = 0.0f;
		continuation_delay = 0.0f;

		max_hp = 0f;
		attack = 0f;
		defence = 0f;
		magic_defence = 0f;
		move_speed = 0f;
		attack_speed = 0f;
		firing_range = 0f;

		release_method = ReleaseMeans._none_;
		timer = 0f;
		delay = 0f;

		effect_kind = StatusEffectKind._none_;
		effect_append = true;
		status_icon = true;

		active_effect = eActiveEffect.none;
		
		value_kind = eValueKind._none_;

		generation = null;
	}

//----------------------------------------------
// 更新
//----------------------------------------------
	public void doUpdate()
	{
		// The tick is advanced before the lifetime check, so on the frame the effect erases its
		// tick state has already moved.
		switch( continuation ) {
		case EContinuationPhase._none_:
			break;
		case EContinuationPhase.init:
			// Only a nonzero damage starts the tick cycle; otherwise it parks in _none_ for good.
			if( damage != 0 ) {
				continuation = EContinuationPhase.main;
			} else {
				continuation = EContinuationPhase._none_;
			}
			break;
		case EContinuationPhase.main:
			doUpdateContinuation();
			break;
		case EContinuationPhase.stay:
			break;
		}
	
		switch( phase ) {
		case EPhase._none_:
			break;
		case EPhase.main:	PhaseMain();	break;
		case EPhase.erase:
			break;
		}
	}
	public void PhaseMain()
	{
		switch( release_method ) {
		case ReleaseMeans._none_:
		case ReleaseMeans.Permanence:
			break;
		case ReleaseMeans.TimeElapsed:			doUpdateTimeElapsed();				break;
		case ReleaseMeans.ReleaseGeneration:
			doUpdateReleaseGeneration();
			break;
		}
	}

	public void doUpdateContinuation()
	{
		// Strict comparison: with continuation_delay 1.0 and frames of 0.25 s the timer goes 0,
		// 0.25, 0.5, 0.75, 1.0, 1.25, and stay is reached on the frame after it passes 1.0.
		if( continuation_timer > continuation_delay ) {
			continuation = EContinuationPhase.stay;
		} else {
			continuation_timer += Time.deltaTime;
		}		
	}

	public void doUpdateTimeElapsed()
	{
		// Same strict pattern as the tick: with delay 0 the first call only adds deltaTime and the
		// second call erases.
		if( timer > delay ) {
			phase = EPhase.erase;
		} else {
			timer += Time.deltaTime;
		}
	}

	public void doUpdateReleaseGeneration()
	{
		// Erases when the generator was never set or has died.
		if( generation == null ) {
			phase = EPhase.erase;
		} else if( generation.isDead == true ) {
			phase = EPhase.erase;
		}
	}

	/// <summary>
	/// Adds the other effect's seven stat amounts into this one; damage, timers and kinds are not
	/// combined, and a null argument changes nothing.
	/// </summary>
	public void StatusEffectValueCalculate( BattleStatusEffect bse )
	{
		if( bse == null ) {
			return;
		}

		max_hp += bse.max_hp;
		attack += bse.attack;
		defence += bse.defence;
		magic_defence += bse.magic_defence;
		move_speed += bse.move_speed;
		attack_speed += bse.attack_speed;
		firing_range += bse.firing_range;
	}

	/// <summary>
	/// Ratio scales the base (base attack 200 with 0.1 gives 20); direct returns the amount itself;
	/// an unset kind falls back to ratio.
	/// </summary>
	public float GetValueStatus( float baseInt, float value )
	{
		// 用途により、どちらか返す
		switch( value_kind ) {
		case eValueKind.ratio:
			return(baseInt*value);				// 割合
		case eValueKind.direct:
			return(value);						// 直値
		default:
			return(baseInt*value);				// 割合
		}
	}

	public void DollSetStatus( CharaParameter fixingCp, ref CharaParameter setCp )
	{
		// ステひとつずつ設定
		if( max_hp != 0 ) {
			// Integer stats are truncated toward zero: base attack 155 at ratio 0.1 gives 15.5,
			// added as 15, and -0.1 gives -15.
			setCp.MaxHp += (int)GetValueStatus( fixingCp.MaxHp, max_hp );
		}
		if( attack != 0 ) {
			setCp.attack += (int)GetValueStatus( fixingCp.attack, attack );
		}
		if( defence != 0 ) {
			setCp.defense += (int)GetValueStatus( fixingCp.defense, defence );
		}
		if( magic_defence != 0 ) {
			setCp.magic_defence += (int)GetValueStatus( fixingCp.magic_defence, magic_defence );
		}
		if( attack_speed != 0 ) {
			// Attack speed is subtracted rather than added, so a positive amount lowers attackSpd.
			setCp.attackSpd -= (int)GetValueStatus( fixingCp.attackSpd, attack_speed );
		}
		if( firing_range != 0 ) {
			// Range and move speed are floats and are added without truncation.
			setCp.attackRange += GetValueStatus( fixingCp.attackRange, firing_range );
		}
		if( move_speed != 0 ) {
			setCp.moveSpeed += GetValueStatus( fixingCp.moveSpeed, move_speed );
			// Move speed is floored at 0 so a strong slow cannot reverse movement.
			if( setCp.moveSpeed < 0 ) {
				setCp.moveSpeed = 0;
			}
		}
	}

	public void BaseCharaPrefabSetStatus( ref BaseCharaPrefab doll, BattleStatusEffect direct )
	{
		// キャラクタのステータスにステータスデータを設定する

		// ひとつずつステ算出
		// 既に算出済みのステ参照
		// ステ計算後始末
		CharaParameter cp = doll.FixingCharaPara;
		// The character's fixed parameters are the base for this effect's ratios.
		DollSetStatus( doll.FixingCharaPara, ref cp );
		if( direct != null ) {
			// The optional second effect scales from the already adjusted values in cp, so its
			// ratios compound on this effect's result rather than on the fixed base.
			direct.DollSetStatus( cp, ref cp );
		}
		
		// キャラパラクラス継承含め一括設定
		DollSetStatusUpdate( ref doll, cp );
	}

	private void DollSetStatusUpdate( ref BaseCharaPrefab doll, CharaParameter setCp)
	{
		// 通常は、修正していく前のステを間接的に渡してあげて利用してもらうため、
		// 完成したCpをもらう版を一つ割りあて

		int	wrk = setCp.MaxHp - doll.CharaPara.MaxHp;		//ＭＡＸＨＰ増加分
		// Only a gain in max HP touches current HP, which is raised by the gain; a drop in max HP
		// leaves Hp unchanged.
		if( wrk > 0 ) {										// 追加されたとき
			doll.CharaPara.Hp += wrk;
		}
		doll.CharaPara.MaxHp = setCp.MaxHp;
		doll.CharaPara.attack = setCp.attack;
		doll.CharaPara.defense = setCp.defense;
		doll.CharaPara.magic_defence = setCp.magic_defence;
		doll.CharaPara.moveSpeed = setCp.moveSpeed;
		doll.CharaPara.attackSpd = setCp.attackSpd;//攻撃速度
		doll.CharaPara.attackRange = setCp.attackRange;//攻撃範囲
		// The attack delay is taken straight from the updated attack speed.
		doll.AttackDelay = doll.CharaPara.attackSpd;				// 存在する攻撃速度を使わないパターンに

		// The range circle is rebuilt at the current location so a changed attack range takes
		// effect.
		doll.attackRange = new calrivio.math.Circle2D( doll.location, doll.getCharaParameter().attackRange );		//攻撃範囲
	}
}
