/*
 * Wraps one unit's sprite sheet loaded from an asset bundle: the bundle's main asset becomes the
 * texture, the bundle's Sprite objects fill sprites, and an animation table is chosen from the
 * unit master data. ESprite values index into sprites, while EAnim values index animation tables
 * whose entries from UNIQUE_BASE on mean different things per unit type. The constructor picks a
 * table by DollType and, for types without a dedicated table, by ResName, otherwise keeping the
 * normal table set in the field initializer.
 */
using System;
using System.Collections.Generic;
using Calrivio;
using static Anim;
using UnityEngine;

/// <summary>
/// ユニットスプライトリソース
/// </summary>
public class ResUnitSprite
{
	/// <summary>
	/// ESprite values are used directly as indexes into sprites, which holds the bundle's sprites
	/// in the order LoadAll returned them.
	/// </summary>
	public enum ESprite
	{
		pickup = 0, stand_r, stand_r_1, stand_l, stand_l_1,
		move_d, move_d_1, move_l, move_l_1,
		move_u, move_u_1, move_r, move_r_1,
		atack_d, atack_d_1, atack_d_2,  
		atack_ld, atack_ld_1, atack_ld_2,
		atack_l, atack_l_1, atack_l_2,
		atack_lu, atack_lu_1, atack_lu_2, 
		atack_u, atack_u_1, atack_u_2, 
		atack_ru, atack_ru_1, atack_ru_2,
		atack_r, atack_r_1, atack_r_2, 
		atack_rd, atack_rd_1, atack_rd_2, 
		/// <summary>
		/// weapon is value 39, which SpriteWeapon reads directly from sprites[39].
		/// </summary>
		damage_r, damage_l, weapon,
		weapon_1, weapon_2, weapon_3, weapon_4,
		weapon_5, weapon_6, weapon_7,
		tired_r, tired_r_1, tired_l, tired_l_1,
		move_d_2, move_l_2, move_u_2, move_r_2,
	};

	private string				name;

	private Sprite[]			sprites;
	private Texture2D			texture;

	public enum EAnim
	{
		PICK_ANIM,
		STAND_R_ANIM,
		STAND_L_ANIM,
		STAND_DMG_R_ANIM,
		STAND_DMG_L_ANIM,
		WALK_F_ANIM,
		WALK_L_ANIM,
		WALK_U_ANIM,
		WALK_R_ANIM,
		ATACK_F_ANIM,
		ATACK_LD_ANIM,
		ATACK_L_ANIM,
		ATACK_LU_ANIM,
		ATACK_U_ANIM,
		ATACK_RU_ANIM,
		ATACK_R_ANIM,
		ATACK_RD_ANIM,
		DAMAGE_R_ANIM,
		DAMAGE_L_ANIM,
		DEAD_ANIM,
		WIN_ANIM,
		SKIL_ANIM,
		ASTAND_F_ANIM,
		ASTAND_LD_ANIM,
		ASTAND_L_ANIM,
		ASTAND_LU_ANIM,
		ASTAND_U_ANIM,
		ASTAND_RU_ANIM,
		ASTAND_R_ANIM,
		ASTAND_RD_ANIM,

		/// <summary>
		/// Shared animations take 0–29, so per-unit animations start at 30; several names below
		/// reuse the same numbers, and which meaning applies depends on the animSet chosen for the
		/// unit.
		/// </summary>
		UNIQUE_BASE = 30,

		//-- ゲート
		GATE_APEAR			= UNIQUE_BASE,
		GATE_OPEN,
		GATE_OPEN_STAND,
		//-- モグラ
		UNDERGROUND_APEAR	= UNIQUE_BASE,
		//-- 時限爆弾
		TIMEBOM_EXPLOSION	= UNIQUE_BASE,
		//-- フロッグ
		FROG_ATACK2_F_ANIM = UNIQUE_BASE,
		FROG_ATACK2_LD_ANIM,
		FROG_ATACK2_L_ANIM,
		FROG_ATACK2_LU_ANIM,
		FROG_ATACK2_U_ANIM,
		FROG_ATACK2_RU_ANIM,
		FROG_ATACK2_R_ANIM,
		FROG_ATACK2_RD_ANIM,
		//-- サモナー	特殊スプライト追加
		SUMMONER_ATTACK_STAY = UNIQUE_BASE,

		//-- 忍者 特殊スプライト追加
		NINJA_TELEPORT = UNIQUE_BASE,

		//-- ゴースト 特殊スプライト追加
		GHOST_THROUGH = UNIQUE_BASE,

		//-- ボス
		BOSS_DMG_MOVE_D = UNIQUE_BASE,
		BOSS_DMG_MOVE_L,
		BOSS_DMG_MOVE_U,
		BOSS_DMG_MOVE_R,
		BOSS_DEAD_F,
		BOSS_DEAD_L,
		BOSS_DEAD_U,
		BOSS_DEAD_R,
	
		/// <summary>
		/// BOSS_DMG_MOVE_D through BOSS_DEAD_R take 30–37, so boss-specific entries start at 38,
		/// and the GOLEM_ and WYBURN_ names share those numbers with each other.
		/// </summary>
		BOSS_UNIQUE_BASE = 38,
		//-- ゴーレム
		GOLEM_ATACK_CRYSTAL_D = BOSS_UNIQUE_BASE,
		GOLEM_ATACK_CRYSTAL_L,
		GOLEM_ATACK_CRYSTAL_U,
		GOLEM_ATACK_CRYSTAL_R,

		//-- ヴァイバーン ボススプライト専用アニメ追加
		WYBURN_RISE_D = BOSS_UNIQUE_BASE,
		WYBURN_RISE_L,
		WYBURN_RISE_U,
		WYBURN_RISE_R
	};

	/// <summary>
	/// Default table, kept when neither DollType nor ResName selects another one.
	/// </summary>
	private Anim.SPRITE_ANIMATION[]	animSet =  ResUnitSprite_normal._animSet;

	private	const float ANIM_FRAME_0 = 0.0f;
	private	const float ANIM_FRAME_1 = 0.5f;
	private	const float ANIM_FRAME_2 = 0.8f;
	private	const float ANIM_FRAME_3 = 1.0f;

	protected ResUnitSprite() {}
	public ResUnitSprite(pot.MstUnitData mst_unit, AssetBundle bundle) {

		this.name = mst_unit.ResName;

		texture = bundle.mainAsset as Texture2D;

		// Only Sprite objects are requested; an entry that does not cast to Sprite would be stored
		// as null.
		UnityEngine.Object[] objs = bundle.LoadAll( typeof(Sprite) );

		sprites = new Sprite[objs.Length];

		for ( int i = 0; i < objs.Length; ++i ) {
			sprites[i] = objs[i] as Sprite;
		}


		// Each listed DollType replaces the default with that type's static table; the field holds
		// a reference to the shared array, not a copy.
		switch(mst_unit.DollType){
			case pot.DollAttackType.gate:
				this.animSet = ResUnitSprite_gate._animSet;
				break;
			
			case pot.DollAttackType.underground:
				this.animSet = ResUnitSprite_underground._animSet;
				break;
			
			case pot.DollAttackType.itme_bomb:
				this.animSet = ResUnitSprite_timebom._animSet;
				break;
			
			case pot.DollAttackType.frog:
				this.animSet = ResUnitSprite_frog._animSet;
				break;
			
			case pot.DollAttackType.cannon:
				this.animSet = ResUnitSprite_cannon._animSet;
				break;
		
			case pot.DollAttackType.summoner:
				this.animSet = ResUnitSprite_summoner._animSet;
				break;

			case pot.DollAttackType.psychics:
				this.animSet = ResUnitSprite_psychics._animSet;
				break;

			case pot.DollAttackType.metal_slime:
				this.animSet = ResUnitSprite_metalslime._animSet;
				break;

			case pot.DollAttackType.ninja:
				this.animSet = ResUnitSprite_ninja._animSet;
				break;

			case pot.DollAttackType.ghost:
				this.animSet = ResUnitSprite_ghost._animSet;
				break;

			case pot.DollAttackType.sperm:
				this.animSet = ResUnitSprite_sperm._animSet;
				break;

			case pot.DollAttackType.magician:
				this.animSet = ResUnitSprite_magician._animSet;
				break;

			case pot.DollAttackType.sumo_wrestler:
				this.animSet = ResUnitSprite_sumowrestler._animSet;
				break;

			case pot.DollAttackType.MOUKINRUI:
				this.animSet = ResUnitSprite_raptores._animSet;
				break;

			case pot.DollAttackType.vampire:
				this.animSet = ResUnitSprite_vampire._animSet;
				break;

			case pot.DollAttackType.golem:
				this.animSet = ResUnitSprite_golem._animSet;
				break;

			case pot.DollAttackType.dark_clouds_drifting:
				this.animSet = ResUnitSprite_darkcloudsdrifting._animSet;
				break;	

			case pot.DollAttackType.devil:
				this.animSet = ResUnitSprite_devil._animSet;
				break;

			case pot.DollAttackType.club_man:
				this.animSet = ResUnitSprite_clubman._animSet;
				break;

			case pot.DollAttackType.wyburn:
				this.animSet = ResUnitSprite_wyburn._animSet;
				break;

			case pot.DollAttackType.fighter:
				this.animSet = ResUnitSprite_fighter._animSet;
				break;

			case pot.DollAttackType.rider:
				this.animSet = ResUnitSprite_rider._animSet;
				break;

			case pot.DollAttackType.wizard:
				this.animSet = ResUnitSprite_wizard._animSet;
				break;

			case pot.DollAttackType.magic_knight:
				this.animSet = ResUnitSprite_m_knight._animSet;
				break;

			case pot.DollAttackType.hunter:
				this.animSet = ResUnitSprite_hunter._animSet;
				break;

			case pot.DollAttackType.healer:
				this.animSet = ResUnitSprite_healer._animSet;
				break;
				
			default:
				//ユニークなスプライトを設定する
				switch( mst_unit.ResName ) {
					case "e_n_0001":
						this.animSet = ResUnitSprite_e_n_0001.animSet;
						break;
				}
				break;
		}
	}

	public Sprite[] Sprites {
		get { return this.sprites; }
	}

	public Sprite SpriteWeapon {
		// A sheet with 39 or fewer sprites has no weapon frame, so null is returned instead of
		// reading past the array.
		get { if ( sprites.Length <= (int)ESprite.weapon ) {
				return null; }
			return sprites[(int)ESprite.weapon]; }
	}

	public Texture2D Texture {
		get { return this.texture; }
	}

	/// <summary>
	/// Virtual so a subclass built through the protected constructor can supply its own table.
	/// </summary>
	public virtual Anim.SPRITE_ANIMATION[] AnimSet {
		get { return animSet; }
	}

	private static Dictionary<string, int> adf;	//ユニークスプライト使用先指定用
	
}
