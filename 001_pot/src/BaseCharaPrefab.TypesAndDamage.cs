/*
 * Declares the nested enums and delegates behind a battle character's states, steps, animations
 * and skill phases, and implements how the character takes hits, heals, buffs and item effects.
 * The attack and recovery entries return early for a dead character. They then play the hit effect
 * and sound, show a number, and pass the amount to BattleHpCalculation. The support, item and
 * ability entries append a BattleStatusEffect instead. DamageCalculate applies attribute
 * multipliers and a rarity-based floor, and the remaining members handle direction-based animation
 * lookup, draw order, scale and distance to the goal.
 */
using pot;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BaseCharaPrefab : MonoBehaviour
{
	/// <summary>
	/// getAnim casts these values to int to index the per-direction animation arrays, so this order
	/// (up is 0, up_right is 7) must match those arrays.
	/// </summary>
	public enum Direction
	{
		up,
		up_left,
		left,
		down_left,
		down,
		down_right,
		right,
		up_right
	}

	private delegate void AttackDamageEvent(BaseCharaPrefab traget);

	public enum eAttackMode
	{
		_none_,
		far,
		proximity,
		blast,
		special
	}

	public enum AttackIntervalKind
	{
		none,
		time,
		square
	}

	public enum EMovePattern
	{
		_none_,
		normal,
		jump,
		free_ran
	}

	public enum eHoveringKind
	{
		none,
		fly_up,
		fly_down
	}

	public enum eHoveringCond
	{
		none,
		init,
		main,
		end_event,
		end
	}

	public enum EAnimSet
	{
		pickup,
		stand,
		astand,
		move,
		attack,
		damage,
		dead,
		win,
		skil,
		advent_gate,
		crawl_out,
		explosion,
		summon_stay,
		through,
		teleport,
		attack_2,
		boss_damage_move,
		boss_dead,
		attack_crystal,
		rise
	}

	public enum ECond
	{
		none,
		pickup,
		pos_change,
		pos_change_move,
		waiting,
		apear,
		advent,
		advent_gate,
		crawl_out,
		stand,
		falling,
		move,
		attack_motion,
		attack,
		blast,
		blast_stay,
		gate_create,
		summoner_stay,
		psychics_move,
		teleport_move,
		teleport_back,
		skil,
		auto_skil,
		attack_crystal,
		dead,
		suicide_attack,
		blow_off,
		erase,
		win_anime,
		win,
		harite,
		wait
	}

	public enum ECondMove
	{
		_none_,
		walk,
		sky,
		jump
	}

	public enum ECondStep
	{
		_none_,
		advent_,
		crawl_out_,
		blast_,
		falling_start,
		falling_down,
		falling_stand,
		falling_return,
		falling_end,
		stand_,
		move_,
		move_end,
		crystal_stand,
		crystal_attacking,
		attack_foward,
		attack_fly_up,
		attack_attacking,
		attack_breath,
		attack_wait,
		attack_return,
		attack_fly_down,
		attack_end,
		skil_intro,
		skil_cutin,
		skil_wait,
		skil_effect,
		skil_attack,
		skil_outro,
		skil_end,
		dead_intro,
		dead_erace,
		win_intro
	}

	public enum ECondStepSkil
	{
		_none_,
		skil_attack_init,
		skil_attack_wait,
		skil_attack_movechk,
		skil_attack_bigger,
		skil_attack_foward,
		skil_attack_attacking,
		skil_attack_search,
		skil_attack_return,
		skil_attack_little,
		skil_attack_end
	}

	public delegate List<BaseCharaPrefab> SkillAttackSearchEvent(BaseCharaPrefab selfData);

	private delegate void HeraldEffectFunction();

	private enum SkillHeraldPahse
	{
		init,
		main,
		end
	}

	public enum ePhaseHeraldEffect
	{
		_none_,
		init,
		main,
		end
	}

	public delegate void onBreathEnd();

	/// <summary>
	/// Returns true only when BattleHpCalculation returns true. An evaded hit sets the sprite's
	/// evasion flag and returns false before any effect, number or HP change.
	/// </summary>
	public bool inside_underAttack(int attack, CharaAttributeKind disposition, AttackType attackType, RarityKind rarity, MstAttackData attack_data, MstDollTypeData doll_type, bool skil_attack, BaseCharaPrefab lastUnit, bool evade)
	{
		if (isDead)
		{
			return false;
		}
		MstDollTypeData mstDollTypeData = MstData.LibraryDollTypeData.Get(DollType);
		if (evade)
		{
			charaSprite.evasion = true;
			return false;
		}
		NoramlAttackEffectAppend(attack_data);
		onBattleEffectCreator(base.gameObject, attack_data.HitEffectID, disposition, EffectPos);
		onUnderAttackSE(attack_data.HitEffectSE);
		charaSprite.shake = true;
		charaSprite.blink = true;
		if (!isEnemy)
		{
			charaSprite.damage = true;
		}
		BossInvisible();
		int damage = attack;
		damageNum.DamageNumberType numType = damageNum.DamageNumberType.normal;
		// The parameter shadows the field here: this.disposition is the defender's own attribute
		// and disposition is the attacker's, and their pairing decides whether the number is shown
		// as weak.
		if (CommonFunction.AttributeWeakCheck(this.disposition, disposition))
		{
			numType = damageNum.DamageNumberType.weak;
		}
		onDamageNum(this, numType, damage);
		TotalDamageSave(damage);
		LastUnderAttackUnit = lastUnit;
		// This runs after the weak check, so a skill hit can still display a weak number while
		// BattleHpCalculation receives no attribute.
		if (skil_attack)
		{
			disposition = CharaAttributeKind._none_;
		}
		// -1 is passed as the serial id when no attacking unit is given.
		long serialId = (lastUnit != null) ? lastUnit.SerialId : -1;
		if (BattleHpCalculation(damage, disposition, doll_type, serialId))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Always returns false, whatever BattleHpCalculation reports, and it does not shake or blink
	/// the sprite.
	/// </summary>
	public bool inside_underRecovery(int atk, CharaParameter cp, MstAttackData attack_data)
	{
		if (isDead)
		{
			return false;
		}
		onBattleEffectCreator(base.gameObject, attack_data.HitEffectID, cp.attribute, EffectPos);
		onUnderAttackSE(attack_data.HitEffectSE);
		int recovery = atk;
		// The number display receives the negated amount, while BattleHpCalculation receives the
		// amount as passed in.
		onRecoveryNum(this, damageNum.DamageNumberType.recovery, -recovery);
		BattleHpCalculation(recovery, CharaAttributeKind._none_);
		return false;
	}

	/// <summary>
	/// Refreshes the sprite only while standing, so getAnim can switch between the normal, tired
	/// and attack-stand variants as HP or the previous animation changes.
	/// </summary>
	private void checkCondistion()
	{
		if (currentAnimSet == EAnimSet.stand)
		{
			charaSprite.AnimId = getAnim(currentAnimSet, currentDir);
		}
	}

	/// <summary>
	/// Null attack data returns false; otherwise a support effect is built from its value and
	/// duration plus the supporting doll. There is no dead check here.
	/// </summary>
	public bool inside_underSupport(BaseCharaPrefab supportDoll, MstAttackData attack_data)
	{
		if (attack_data == null)
		{
			return false;
		}
		BattleStatusEffect battleSE = BattleStatusEffect.GetDancerSupportData(attack_data.SupportValue, attack_data.SupportTime, supportDoll);
		BattleStatusEffectAppend(battleSE);
		return true;
	}

	/// <summary>
	/// An item without skill data still reports true, but no effect is appended.
	/// </summary>
	public bool inside_underItem(InstallationItemPrefab installation_item)
	{
		MstSkillData skill_data = installation_item.SkillData;
		if (skill_data == null)
		{
			return true;
		}
		BattleStatusEffect battleSE = BattleStatusEffect.GetItemData(skill_data);
		BattleStatusEffectAppend(battleSE);
		return true;
	}

	/// <summary>
	/// Skill hits pass _none_ as the attribute to HP calculation and take the doll type from the
	/// attacker's unit data rather than from a parameter.
	/// </summary>
	public bool inside_underAttackSkill(int attack, CharaParameter cp, BaseCharaPrefab lastUnit)
	{
		if (isDead)
		{
			return false;
		}
		onBattleEffectCreator(base.gameObject, cp.mstUnit.SkillData.HitEffectID, cp.attribute, EffectPos);
		onSkillSE(this, cp);
		charaSprite.shake = true;
		charaSprite.blink = true;
		if (!isEnemy)
		{
			charaSprite.damage = true;
		}
		int damage = attack;
		damageNum.DamageNumberType numType = damageNum.DamageNumberType.normal;
		if (CommonFunction.AttributeWeakCheck(disposition, cp.attribute))
		{
			numType = damageNum.DamageNumberType.weak;
		}
		onDamageNum(this, numType, damage);
		TotalDamageSave(damage);
		LastUnderAttackUnit = lastUnit;
		long serialId = (lastUnit != null) ? lastUnit.SerialId : -1;
		if (BattleHpCalculation(damage, CharaAttributeKind._none_, MstData.LibraryDollTypeData.Get(cp.mstUnit.DollType), serialId))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Unlike inside_underRecovery, this returns BattleHpCalculation's result.
	/// </summary>
	public bool inside_underRecoverySkill(int rec, CharaParameter cp)
	{
		if (isDead)
		{
			return false;
		}
		onBattleEffectCreator(base.gameObject, cp.mstUnit.SkillData.HitEffectID, cp.attribute, EffectPos);
		onSkillSE(this, cp);
		int recovery = rec;
		onRecoveryNum(this, damageNum.DamageNumberType.recovery, -recovery);
		return BattleHpCalculation(recovery, CharaAttributeKind._none_);
	}

	public void inside_underAbilityChange(MstSkillData skill, CharaParameter cp)
	{
		if (isDead)
		{
			return;
		}
		onBattleEffectCreator(base.gameObject, skill.HitEffectID, cp.attribute, EffectPos);
		onSkillSE(this, cp);
		BattleStatusEffect battleSE = BattleStatusEffect.GetSkillData(skill);
		BattleStatusEffectAppend(battleSE);
	}

	/// <summary>
	/// Scales attack and defence by 1 plus the attribute map entries, then floors the difference at
	/// the rarity's minimum damage. Between Light and Darkness, only attack is scaled. Between
	/// equal attributes, both are scaled. In both of these cases, scaling happens only when atk
	/// exceeds the defender's own attack stat; any other pairing always scales both. Example: atk
	/// 200, def 80, attack map 0.5, defence map 0 gives 300 - 80 = 220. With def 400 the result is
	/// -100, which is raised to the minimum.
	/// </summary>
	public static int DamageCalculate(CharaParameter self, int atk, int self_def, CharaAttributeKind dis, RarityKind rarity)
	{
		int deffence = self_def;
		int mind = 10;
		// The initial 10 is always overwritten by the rarity lookup.
		mind = MstData.LibraryMinDamageData.Get(rarity).Damage;
		float attr_adder_weapon = 1f + MstData.DispositionAttackMap[dis, self.attribute];
		float attr_adder_self = 1f + MstData.DispositionDefenceMap[self.attribute, dis];
		if ((dis == CharaAttributeKind.Light || dis == CharaAttributeKind.Darkness) && (self.attribute == CharaAttributeKind.Light || self.attribute == CharaAttributeKind.Darkness))
		{
			if (atk > self.attack)
			{
				atk = (int)((float)atk * attr_adder_weapon);
			}
		}
		else if (dis == self.attribute)
		{
			if (atk > self.attack)
			{
				atk = (int)((float)atk * attr_adder_weapon);
				deffence = (int)((float)deffence * attr_adder_self);
			}
		}
		else
		{
			atk = (int)((float)atk * attr_adder_weapon);
			deffence = (int)((float)deffence * attr_adder_self);
		}
		int damage = atk - deffence;
		if (damage < mind)
		{
			damage = mind;
		}
		return damage;
	}

	/// <summary>
	/// Uses baseData.charaParameter directly, so baseData must be set before calling this.
	/// </summary>
	public int DamageCalculate(int atk, int self_def, CharaAttributeKind dis, RarityKind rarity)
	{
		return DamageCalculate(baseData.charaParameter, atk, self_def, dis, rarity);
	}

	/// <summary>
	/// Only negates the value, e.g. 50 becomes -50.
	/// </summary>
	public int RecoveryCalculate(int atk)
	{
		return -atk;
	}

	/// <summary>
	/// Waits for the death animation to finish before moving to erase.
	/// </summary>
	protected virtual void onConditionDead()
	{
		if (charaSprite.isEnd)
		{
			Cond = ECond.erase;
		}
	}

	protected virtual void onConditionSuicideAttack()
	{
		Cond = ECond.erase;
	}

	protected virtual void onConditionWin()
	{
		if (charaSprite.isEnd)
		{
			Cond = ECond.win;
		}
	}

	/// <summary>
	/// Fires the harite attack with a fixed sound once the timer passes the delay, or at once when
	/// there is no effect. Until then it only accumulates frame time.
	/// </summary>
	protected virtual void onConditionHarite()
	{
		if (harite_timer > harite_delay || harite_effect == null)
		{
			ui_root.instance.SE("61_魂獲得音");
			if (onHariteAttack != null)
			{
				onHariteAttack(this);
			}
		}
		else
		{
			harite_timer += Time.deltaTime;
		}
	}

	/// <summary>
	/// The z value comes from the position-based draw order, except that sky units get a fixed z of
	/// -100.
	/// </summary>
	private void DrawOrder()
	{
		Vector3 vector = base.gameObject.transform.localPosition;
		vector.z = GameObjectCommon.CharaDrawOrder(base.gameObject.transform.localPosition);
		if (isSky)
		{
			vector.z = -100f;
		}
		base.gameObject.transform.localPosition = vector;
	}

	private void RecuperativeMain()
	{
	}

	/// <summary>
	/// Regeneration is allowed only when dataKind is 0, the regeneration timer has elapsed and HP
	/// is below max.
	/// </summary>
	private bool RecuperativeConditionChk()
	{
		if (baseData.dataKind != 0)
		{
			return false;
		}
		if (!baseData.recuperativeMeasureTime.TimeChk())
		{
			return false;
		}
		if (baseData.charaParameter.Hp >= baseData.charaParameter.MaxHp)
		{
			return false;
		}
		return true;
	}

	private void RecuperativeFunc()
	{
		// Resetting the accumulated time first makes the next regeneration wait a full interval.
		baseData.recuperativeMeasureTime.accumulateTime = 0f;
		BattleHpCalculation(baseData.charaParameter.recuperative, CharaAttributeKind._none_);
	}

	private void TimeManagerMain()
	{
		AllForwardTime();
	}

	/// <summary>
	/// Advances the regeneration, animation-change and attack-effect timers together.
	/// </summary>
	public void AllForwardTime()
	{
		baseData.recuperativeMeasureTime.ForwardTime();
		baseData.changeAnimeMeasureTime.ForwardTime();
		baseData.attackEffectMeasureTime.ForwardTime();
	}

	public BaseCharaData getBaseData()
	{
		return baseData;
	}

	public void setBaseData(BaseCharaData data)
	{
		baseData = data;
	}

	/// <summary>
	/// Falls back to the card parameter when no battle data is attached.
	/// </summary>
	public CharaParameter getCharaParameter()
	{
		if (baseData != null)
		{
			return baseData.charaParameter;
		}
		return cardCharaPara;
	}

	public CharaParameter CharaPara
	{
		get
		{
			if (baseData != null)
			{
				return baseData.charaParameter;
			}
			return cardCharaPara;
		}
		// Assignments are ignored while baseData is null; otherwise attack_delay is refreshed from
		// the new attack speed.
		set
		{
            if (baseData != null)
            {
                baseData.charaParameter = value;
                setStatusUpdate(value);
            }
        }
    }

	/// <summary>
	/// Reads from baseData rather than from setCp; the setter has just stored the same value there.
	/// </summary>
	private void setStatusUpdate(CharaParameter setCp)
	{
		attack_delay = baseData.charaParameter.attackSpd;
	}

	/// <summary>
	/// Empty when the unit or its skill is missing; otherwise the skill name followed by "!".
	/// </summary>
	public string SkillLogName
	{
		get
		{
			MstUnitData mstUnit = getCharaParameter().mstUnit;
			if (mstUnit == null || mstUnit.SkillData == null)
			{
				return string.Empty;
			}
			return mstUnit.SkillData.SkillName + "!";
		}
	}

	public string SkillLogExplain
	{
		get
		{
			MstUnitData mstUnit = getCharaParameter().mstUnit;
			if (mstUnit == null || mstUnit.SkillData == null)
			{
				return string.Empty;
			}
			return mstUnit.SkillData.SkillLog;
		}
	}

	/// <summary>
	/// Stores a copy of cp and sets the footprint from the place pattern: Horizontal is 2x1,
	/// Virtical is 1x2, Box is 2x2 and any other pattern is 1x1.
	/// </summary>
	public void setCardCharaParameter(CharaParameter cp)
	{
		cardCharaPara = new CharaParameter(cp);
		switch (cardCharaPara.usrUnit.MstUnitData.PlacePattern)
		{
		default:
			_boundLayout.width = 1f;
			_boundLayout.height = 1f;
			break;
		case PlacePattern.Horizontal:
			_boundLayout.width = 2f;
			_boundLayout.height = 1f;
			break;
		case PlacePattern.Virtical:
			_boundLayout.width = 1f;
			_boundLayout.height = 2f;
			break;
		case PlacePattern.Box:
			_boundLayout.width = 2f;
			_boundLayout.height = 2f;
			break;
		}
	}

	/// <summary>
	/// Also records anim and dir as current, after saving the previous set so that stand can tell
	/// whether an attack just ended.
	/// </summary>
	private ResUnitSprite.EAnim getAnim(EAnimSet anim, Direction dir)
	{
		EAnimSet pastAnimSet = currentAnimSet;
		currentAnimSet = anim;
		currentDir = dir;
		switch (anim)
		{
		case EAnimSet.pickup:
			return ResUnitSprite.EAnim.PICK_ANIM;
		case EAnimSet.stand:
			if (pastAnimSet == EAnimSet.attack || pastAnimSet == EAnimSet.attack_2 || pastAnimSet == EAnimSet.attack_crystal)
			{
				return _anim_astand[(int)dir];
			}
			// Integer percentage: Hp 49 of 100 gives 49, and Hp 1 of 3 gives 33, so both pick the
			// tired stand.
			if (CharaPara.Hp * 100 / CharaPara.MaxHp < 50)
			{
				return _anim_tired[(int)dir];
			}
			return _anim_stand[(int)dir];
		case EAnimSet.astand:
			return _anim_astand[(int)dir];
		case EAnimSet.move:
			// Units with ExclusiveDamageMoveAnime switch to the damaged walk below half HP.
			if (ExclusiveDamageMoveAnime && CharaPara.Hp * 100 / CharaPara.MaxHp < 50)
			{
				return _boss_damage_move[(int)dir];
			}
			return _anim_walk[(int)dir];
		case EAnimSet.attack:
			return _anim_atack[(int)dir];
		case EAnimSet.damage:
			return _anim_damage[(int)dir];
		case EAnimSet.dead:
			return ResUnitSprite.EAnim.DEAD_ANIM;
		case EAnimSet.win:
			return ResUnitSprite.EAnim.WIN_ANIM;
		case EAnimSet.skil:
			return ResUnitSprite.EAnim.SKIL_ANIM;
		// These special animations all share UNIQUE_BASE, whatever the direction.
		case EAnimSet.advent_gate:
			return ResUnitSprite.EAnim.UNIQUE_BASE;
		case EAnimSet.crawl_out:
			return ResUnitSprite.EAnim.UNIQUE_BASE;
		case EAnimSet.explosion:
			return ResUnitSprite.EAnim.UNIQUE_BASE;
		case EAnimSet.summon_stay:
			return ResUnitSprite.EAnim.UNIQUE_BASE;
		case EAnimSet.through:
			return ResUnitSprite.EAnim.UNIQUE_BASE;
		case EAnimSet.attack_2:
			return _anim_atack_2[(int)dir];
		case EAnimSet.teleport:
			return ResUnitSprite.EAnim.UNIQUE_BASE;
		case EAnimSet.boss_damage_move:
			return _boss_damage_move[(int)dir];
		case EAnimSet.boss_dead:
			return _boss_dead[(int)dir];
		case EAnimSet.attack_crystal:
			return _anim_atack_crystal[(int)dir];
		case EAnimSet.rise:
			return _anim_rise[(int)dir];
		default:
			return _anim_stand[(int)dir];
		}
	}

	private EAnimSet getAnim()
	{
		return currentAnimSet;
	}

	/// <summary>
	/// Sets x and y scale and counter-scales the status icon by 1/value (2 gives 0.5); z is left
	/// unchanged.
	/// </summary>
	public float CharaScale
	{
		get
		{
			return chara_scale;
		}
		set
		{
			chara_scale = value;
			Vector3 localScale = base.gameObject.transform.localScale;
			localScale.x = value;
			localScale.y = value;
			base.gameObject.transform.localScale = localScale;
			Vector3 localScale2 = unitStatusIcon.transform.localScale;
			localScale2.x = 1f / value;
			localScale2.y = 1f / value;
			unitStatusIcon.transform.localScale = localScale2;
		}
	}

	/// <summary>
	/// Write-only, and a missing icon is ignored.
	/// </summary>
	public bool UnitStatusBar
	{
		set
		{
			if (!(unitStatusIcon == null))
			{
				unitStatusIcon.gameObject.SetActive(value);
			}
		}
	}

	/// <summary>
	/// Non-gate units without a fixed enemy position start at the route point count times 100 (5
	/// points give 500). Gate units and fixed units use the straight distance to the crystal.
	/// </summary>
	private void InitGoalRemnant()
	{
		DollAttackType dollType = DollType;
		if (dollType != DollAttackType.gate && !isEnemyPosFix)
		{
			goal_remnant = getCharaParameter().route.points.Length * 100f;
		}
		else
		{
			goal_remnant = Vector2.Distance(location, SoulCreystal.transform.localPosition);
		}
	}

	/// <summary>
	/// MOUKINRUI uses the live straight distance to the crystal; other units return the negated
	/// remnant, e.g. 500 gives -500.
	/// </summary>
	private float distanceGoal()
	{
		DollAttackType dollType = DollType;
		float result;
		if (dollType == DollAttackType.MOUKINRUI)
		{
			result = Vector2.Distance(location, SoulCreystal.transform.localPosition);
		}
		else
		{
			result = 0f - goal_remnant;
		}
		return result;
	}

	/// <summary>
	/// Converts the sprite height to local units and offsets the pivot y to 0.75 times (height/ppu
	/// - 1) plus 0.75. Example: with 128 pixels per unit and a local height of 2, pivot_y is 1 and
	/// y becomes 1.5.
	/// </summary>
	private void InitCharaSpritePivot()
	{
		float pixelPerOneUnit = 128f / spritePixelsPerUnit;
		float pivotX = 0.75f;
		float localScaleBias = 1f / charaSprite.transform.lossyScale.y;
		float pivot_y = charaSprite.spriteRenderer.bounds.size.y * localScaleBias / pixelPerOneUnit - 1f;
		Vector3 pivot = charaSprite.OffsetPosition;
		pivot.y = pivotX * pivot_y;
		pivot.y += pivotX;
		charaPosition.localPosition = pivot;
	}
}
