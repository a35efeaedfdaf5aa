/*
 * Holds the sprite animation tables for one unit type: each animation is a keyframe array that
 * pairs a start time with a value from the private PAT enum, plus a duration. All of them are
 * gathered into the public _animSet array, the only member visible outside the class. There are no
 * methods and no instance state. Everything is static data built once by the static field
 * initializers, in declaration order. Timing comes from the shared float constants at the top, so
 * changing the tempo of a whole group (walk, attack, attack-stand) means editing those constants
 * rather than each table.
 */
using UnityEngine;

public class ResUnitSprite_sumowrestler {

	/// <summary>
	/// ANIM_FRAME_0 is the start time of the single-keyframe damage, dead, win and skill tables.
	/// ANIM_FRAME_1 (0.5) is the duration of the damage and skill tables.
	/// </summary>
	private const float ANIM_FRAME_0 = 0.0f; //意味ねぇけど一応…
	private const float ANIM_FRAME_1 = 0.5f;
	private const float ANIM_FRAME_2 = 0.8f;
	private const float ANIM_FRAME_3 = 1.0f;

	//------------------- 共通のアニメタイプ -------------------
	//-------- Stand --------
	private const float ANIM_FRAME_STAND_0 = 0.0f;
	/// <summary>
	/// ANIM_FRAME_STAND_1 (0.5) is where the second keyframe of every attack-stand table starts,
	/// and ANIM_FRAME_STAND_2 (1.0) is their duration, so each of the two poses holds for half the
	/// cycle: 0 to 0.5, then 0.5 to 1.0.
	/// </summary>
	private const float ANIM_FRAME_STAND_1 = 0.5f;
	private const float ANIM_FRAME_STAND_2 = 1.0f;

	//-------- Move --------
	private const float ANIM_FRAME_MOV_RATE = 1.0f;
	/// <summary>
	/// Walk keyframes sit 0.1 apart and ANIM_FRAME_MOV_4 (0.4) closes the cycle as the walk
	/// duration, so each of the four walk frames lasts 0.1 of the 0.4; a fifth frame would need a
	/// keyframe at 0.4 and a duration of 0.5.
	/// </summary>
	private const float ANIM_FRAME_MOV_0 = 0.0f;
	private const float ANIM_FRAME_MOV_1 = 0.1f;
	private const float ANIM_FRAME_MOV_2 = 0.2f;
	private const float ANIM_FRAME_MOV_3 = 0.3f;
	private const float ANIM_FRAME_MOV_4 = 0.4f;

	//-------- Atack --------
	private const float ANIM_FRAME_ATK_0 = 0.0f;
	/// <summary>
	/// Attack keyframes step by 0.05 from 0 to 0.35 across eight frames, and ANIM_FRAME_ATK_8 (0.4)
	/// is the attack duration, so the last frame, ATTACK_x_7, shows from 0.35 until 0.4.
	/// </summary>
	private const float ANIM_FRAME_ATK_1 = 0.05f;
	private const float ANIM_FRAME_ATK_2 = 0.1f;
	private const float ANIM_FRAME_ATK_3 = 0.15f;
	private const float ANIM_FRAME_ATK_4 = 0.2f;
	private const float ANIM_FRAME_ATK_5 = 0.25f;
	private const float ANIM_FRAME_ATK_6 = 0.3f;
	private const float ANIM_FRAME_ATK_7 = 0.35f;
	private const float ANIM_FRAME_ATK_8 = 0.4f;


	/// <summary>
	/// A single keyframe at time 0, so the picture never changes during the 0.5 duration; only the
	/// length of one pass is set here.
	/// </summary>
	private	static Anim.SPRITE_KEYFRAME[]	PICK_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.STAND_0 ),
	};
	private	static float					PICK_ANIM_DURALATION						= 0.5f;
	/// <summary>
	/// Both stand tables use STAND_0, which has the same value, 0, as MOVE_D_0, the first frame of
	/// WALK_F_ANIM, so standing right or left shows that frame.
	/// </summary>
	private	static Anim.SPRITE_KEYFRAME[]	STAND_R_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.STAND_0 ),
	};
	private	static float					STAND_R_ANIM_DURALATION						= 1.0f;
	private	static Anim.SPRITE_KEYFRAME[]	STAND_L_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.STAND_0 ),
	};
	private	static float					STAND_L_ANIM_DURALATION						= 1.0f;
	/// <summary>
	/// Damaged stand uses the same DAMAGE_R and DAMAGE_L values as the DAMAGE tables below, but
	/// with duration 1.0 and a true flag in _animSet instead of 0.5 and false.
	/// </summary>
	private	static Anim.SPRITE_KEYFRAME[]	STAND_DMG_R_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,		(int)PAT.DAMAGE_R ),
	};
	private	static float					STAND_DMG_R_ANIM_DURALATION						= 1.0f;
	private	static Anim.SPRITE_KEYFRAME[]	STAND_DMG_L_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,		(int)PAT.DAMAGE_L ),
	};
	private	static float					STAND_DMG_L_ANIM_DURALATION						= 1.0f;

	/// <summary>
	/// F is built from the MOVE_D values, so forward here means down; the four walk tables differ
	/// only in which block of four PAT values they read.
	/// </summary>
	private	static Anim.SPRITE_KEYFRAME[]	WALK_F_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0,		(int)PAT.MOVE_D_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1,		(int)PAT.MOVE_D_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2,		(int)PAT.MOVE_D_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_3,		(int)PAT.MOVE_D_3 ),
	};
	private	static float					WALK_F_ANIM_DURALATION						= ANIM_FRAME_MOV_4;
	private	static Anim.SPRITE_KEYFRAME[]	WALK_L_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0,		(int)PAT.MOVE_L_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1,		(int)PAT.MOVE_L_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2,		(int)PAT.MOVE_L_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_3,		(int)PAT.MOVE_L_3 ),
	};
	private	static float					WALK_L_ANIM_DURALATION						= ANIM_FRAME_MOV_4;
	private	static Anim.SPRITE_KEYFRAME[]	WALK_U_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0,		(int)PAT.MOVE_U_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1,		(int)PAT.MOVE_U_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2,		(int)PAT.MOVE_U_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_3,		(int)PAT.MOVE_U_3 ),
	};
	private	static float					WALK_U_ANIM_DURALATION						=  ANIM_FRAME_MOV_4;
	private	static Anim.SPRITE_KEYFRAME[]	WALK_R_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0,		(int)PAT.MOVE_R_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1,		(int)PAT.MOVE_R_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2,		(int)PAT.MOVE_R_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_3,		(int)PAT.MOVE_R_3 ),
	};
	private	static float					WALK_R_ANIM_DURALATION						= ANIM_FRAME_MOV_4;

	/// <summary>
	/// Every attack table runs ATTACK_x_0 to ATTACK_x_7 for its direction, and only its final
	/// keyframe passes the extra third argument 1; each of the eight attack tables keeps that
	/// pattern.
	/// </summary>
	private	static Anim.SPRITE_KEYFRAME[]	ATACK_F_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_D_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_D_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_D_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_D_3 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_4,		(int)PAT.ATTACK_D_4 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_5,		(int)PAT.ATTACK_D_5 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_6,		(int)PAT.ATTACK_D_6 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_7,		(int)PAT.ATTACK_D_7, 1 ),
	};
	private	static float					ATACK_F_ANIM_DURALATION						= ANIM_FRAME_ATK_8;
	/// <summary>
	/// ATACK_LD_ANIM reads the ATTACK_LD block, which the enum places last among the attack blocks
	/// at 72 to 79, so its final keyframe gives 79 at time 0.35.
	/// </summary>
	private	static Anim.SPRITE_KEYFRAME[]	ATACK_LD_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_LD_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_LD_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_LD_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_LD_3 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_4,		(int)PAT.ATTACK_LD_4 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_5,		(int)PAT.ATTACK_LD_5 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_6,		(int)PAT.ATTACK_LD_6 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_7,		(int)PAT.ATTACK_LD_7, 1 ),
	};
	private	static float					ATACK_LD_ANIM_DURALATION					= ANIM_FRAME_ATK_8;
	private	static Anim.SPRITE_KEYFRAME[]	ATACK_L_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_L_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_L_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_L_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_L_3 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_4,		(int)PAT.ATTACK_L_4 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_5,		(int)PAT.ATTACK_L_5 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_6,		(int)PAT.ATTACK_L_6 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_7,		(int)PAT.ATTACK_L_7, 1 ),
	};
	private	static float					ATACK_L_ANIM_DURALATION						= ANIM_FRAME_ATK_8;
	private	static Anim.SPRITE_KEYFRAME[]	ATACK_LU_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_LU_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_LU_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_LU_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_LU_3 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_4,		(int)PAT.ATTACK_LU_4 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_5,		(int)PAT.ATTACK_LU_5 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_6,		(int)PAT.ATTACK_LU_6 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_7,		(int)PAT.ATTACK_LU_7, 1 ),
	};
	private	static float					ATACK_LU_ANIM_DURALATION					= ANIM_FRAME_ATK_8;
	private	static Anim.SPRITE_KEYFRAME[]	ATACK_U_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_U_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_U_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_U_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_U_3 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_4,		(int)PAT.ATTACK_U_4 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_5,		(int)PAT.ATTACK_U_5 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_6,		(int)PAT.ATTACK_U_6 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_7,		(int)PAT.ATTACK_U_7, 1 ),
	};
	private	static float					ATACK_U_ANIM_DURALATION						= ANIM_FRAME_ATK_8;
	private	static Anim.SPRITE_KEYFRAME[]	ATACK_RU_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_RU_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_RU_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_RU_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_RU_3 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_4,		(int)PAT.ATTACK_RU_4 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_5,		(int)PAT.ATTACK_RU_5 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_6,		(int)PAT.ATTACK_RU_6 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_7,		(int)PAT.ATTACK_RU_7, 1 ),
	};
	private	static float					ATACK_RU_ANIM_DURALATION					= ANIM_FRAME_ATK_8;
	/// <summary>
	/// ATTACK_R occupies 32 to 39 in PAT, so this table steps through 32 to 39 at 0.05 intervals.
	/// </summary>
	private	static Anim.SPRITE_KEYFRAME[]	ATACK_R_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_R_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_R_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_R_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_R_3 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_4,		(int)PAT.ATTACK_R_4 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_5,		(int)PAT.ATTACK_R_5 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_6,		(int)PAT.ATTACK_R_6 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_7,		(int)PAT.ATTACK_R_7, 1 ),
	};
	private	static float					ATACK_R_ANIM_DURALATION						= ANIM_FRAME_ATK_8;
	private	static Anim.SPRITE_KEYFRAME[]	ATACK_RD_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_RD_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_RD_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_RD_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_RD_3 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_4,		(int)PAT.ATTACK_RD_4 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_5,		(int)PAT.ATTACK_RD_5 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_6,		(int)PAT.ATTACK_RD_6 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_7,		(int)PAT.ATTACK_RD_7, 1 ),
	};
	private	static float					ATACK_RD_ANIM_DURALATION					= ANIM_FRAME_ATK_8;

	/// <summary>
	/// Attack-stand tables alternate between the first and last frame of the matching attack,
	/// ATTACK_x_0 at 0 and ATTACK_x_7 at 0.5, over a 1.0 duration; for the forward table that is
	/// 16, then 23.
	/// </summary>
	private	static Anim.SPRITE_KEYFRAME[]	ASTAND_F_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.ATTACK_D_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_D_7 ),
	};
	private	static float					ASTAND_F_ANIM_DURALATION					= ANIM_FRAME_STAND_2;
	private	static Anim.SPRITE_KEYFRAME[]	ASTAND_LD_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.ATTACK_LD_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_LD_7 ),
	};
	private	static float					ASTAND_LD_ANIM_DURALATION					= ANIM_FRAME_STAND_2;
	private	static Anim.SPRITE_KEYFRAME[]	ASTAND_L_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.ATTACK_L_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_L_7 ),
	};
	private	static float					ASTAND_L_ANIM_DURALATION					= ANIM_FRAME_STAND_2;
	private	static Anim.SPRITE_KEYFRAME[]	ASTAND_LU_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.ATTACK_LU_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_LU_7 ),
	};
	private	static float					ASTAND_LU_ANIM_DURALATION					= ANIM_FRAME_STAND_2;
	private	static Anim.SPRITE_KEYFRAME[]	ASTAND_U_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.ATTACK_U_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_U_7 ),
	};
	private	static float					ASTAND_U_ANIM_DURALATION					= ANIM_FRAME_STAND_2;
	private	static Anim.SPRITE_KEYFRAME[]	ASTAND_RU_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.ATTACK_RU_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_RU_7 ),
	};
	private	static float					ASTAND_RU_ANIM_DURALATION					= ANIM_FRAME_STAND_2;
	private	static Anim.SPRITE_KEYFRAME[]	ASTAND_R_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.ATTACK_R_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_R_7 ),
	};
	private	static float					ASTAND_R_ANIM_DURALATION					= ANIM_FRAME_STAND_2;
	private	static Anim.SPRITE_KEYFRAME[]	ASTAND_RD_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0,		(int)PAT.ATTACK_RD_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_RD_7 ),
	};
	private	static float					ASTAND_RD_ANIM_DURALATION					= ANIM_FRAME_STAND_2;

	/// <summary>
	/// A one-frame hit pose held for ANIM_FRAME_1 (0.5); DAMAGE_R is 82 and DAMAGE_L is 83 in PAT.
	/// </summary>
	private	static Anim.SPRITE_KEYFRAME[]	DAMAGE_R_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,		(int)PAT.DAMAGE_R ),
	};
	private	static float					DAMAGE_R_ANIM_DURALATION					= ANIM_FRAME_1;
	private	static Anim.SPRITE_KEYFRAME[]	DAMAGE_L_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,		(int)PAT.DAMAGE_L ),
	};
	private	static float					DAMAGE_L_ANIM_DURALATION					= ANIM_FRAME_1;

	/// <summary>
	/// Dead, win and skill tables all show STAND_0 alone and differ only in duration: 1.2, 2.0 and
	/// 0.5.
	/// </summary>
	private	static Anim.SPRITE_KEYFRAME[]	DEAD_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,		(int)PAT.STAND_0 ),
	};
	private	static float					DEAD_ANIM_DURALATION						= 1.2f;

	private	static Anim.SPRITE_KEYFRAME[]	WIN_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,		(int)PAT.STAND_0 ),
	};
	private	static float					WIN_ANIM_DURALATION						= 2.0f;

	private	static Anim.SPRITE_KEYFRAME[]	SKIL_ANIM		= new Anim.SPRITE_KEYFRAME[] {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,		(int)PAT.STAND_0 ),
	};
	private	static float					SKIL_ANIM_DURALATION						= ANIM_FRAME_1;


	/// <summary>
	/// Thirty entries: 0 PICK, 1-2 STAND R/L, 3-4 damaged stand R/L, 5-8 WALK F/L/U/R, 9-16 ATACK
	/// F/LD/L/LU/U/RU/R/RD, 17-18 DAMAGE R/L, 19 DEAD, 20 WIN, 21 SKIL, 22-29 ASTAND in the ATACK
	/// direction order. Position alone tells entries apart, so inserting or moving one shifts every
	/// later index. The flag is true for pick, stand, walk and attack-stand entries and false
	/// otherwise. Static initializers run in textual order, so every table and duration above must
	/// stay declared before this field, or it would still be null or 0 here.
	/// </summary>
	public static 	Anim.SPRITE_ANIMATION[]			_animSet =	new Anim.SPRITE_ANIMATION[] {
		new Anim.SPRITE_ANIMATION(	PICK_ANIM,		PICK_ANIM_DURALATION,	true	),
		new Anim.SPRITE_ANIMATION(	STAND_R_ANIM,	STAND_R_ANIM_DURALATION,	true	),		//	STAND
		new Anim.SPRITE_ANIMATION(	STAND_L_ANIM,	STAND_L_ANIM_DURALATION,	true	),		//	STAND
		new Anim.SPRITE_ANIMATION(	STAND_DMG_R_ANIM,	STAND_DMG_R_ANIM_DURALATION,	true	),		//	STAND
		new Anim.SPRITE_ANIMATION(	STAND_DMG_L_ANIM,	STAND_DMG_L_ANIM_DURALATION,	true	),		//	STAND
		
		new Anim.SPRITE_ANIMATION(	WALK_F_ANIM,	WALK_F_ANIM_DURALATION,	true	),		//	WALK
		new Anim.SPRITE_ANIMATION(	WALK_L_ANIM,	WALK_L_ANIM_DURALATION,	true	),		//	WALK
		new Anim.SPRITE_ANIMATION(	WALK_U_ANIM,	WALK_U_ANIM_DURALATION,	true	),		//	WALK
		new Anim.SPRITE_ANIMATION(	WALK_R_ANIM,	WALK_R_ANIM_DURALATION,	true	),		//	WALK
		
		new Anim.SPRITE_ANIMATION(	ATACK_F_ANIM,	ATACK_F_ANIM_DURALATION,	false	),		//	ATACK
		new Anim.SPRITE_ANIMATION(	ATACK_LD_ANIM,	ATACK_LD_ANIM_DURALATION,	false	),		//	ATACK
		new Anim.SPRITE_ANIMATION(	ATACK_L_ANIM,	ATACK_L_ANIM_DURALATION,	false	),		//	ATACK
		new Anim.SPRITE_ANIMATION(	ATACK_LU_ANIM,	ATACK_LU_ANIM_DURALATION,	false	),		//	ATACK
		new Anim.SPRITE_ANIMATION(	ATACK_U_ANIM,	ATACK_U_ANIM_DURALATION,	false	),		//	ATACK
		new Anim.SPRITE_ANIMATION(	ATACK_RU_ANIM,	ATACK_RU_ANIM_DURALATION,	false	),		//	ATACK
		new Anim.SPRITE_ANIMATION(	ATACK_R_ANIM,	ATACK_R_ANIM_DURALATION,	false	),		//	ATACK
		new Anim.SPRITE_ANIMATION(	ATACK_RD_ANIM,	ATACK_RD_ANIM_DURALATION,	false	),		//	ATACK

		new Anim.SPRITE_ANIMATION(	DAMAGE_R_ANIM,	DAMAGE_R_ANIM_DURALATION,	false	),		//	DAMAGE
		new Anim.SPRITE_ANIMATION(	DAMAGE_L_ANIM,	DAMAGE_L_ANIM_DURALATION,	false	),		//	DAMAGE
		
		new Anim.SPRITE_ANIMATION(	DEAD_ANIM,		DEAD_ANIM_DURALATION,	false	),		//	DEAD
		new Anim.SPRITE_ANIMATION(	WIN_ANIM,		WIN_ANIM_DURALATION,	false	),		//	WIN
		new Anim.SPRITE_ANIMATION(	SKIL_ANIM,		SKIL_ANIM_DURALATION,	false	),		//	SKIL
		
		new Anim.SPRITE_ANIMATION(	ASTAND_F_ANIM,		ASTAND_F_ANIM_DURALATION,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_LD_ANIM,		ASTAND_LD_ANIM_DURALATION,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_L_ANIM,		ASTAND_L_ANIM_DURALATION,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_LU_ANIM,		ASTAND_LU_ANIM_DURALATION,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_U_ANIM,		ASTAND_U_ANIM_DURALATION,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_RU_ANIM,		ASTAND_RU_ANIM_DURALATION,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_R_ANIM,		ASTAND_R_ANIM_DURALATION,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_RD_ANIM,		ASTAND_RD_ANIM_DURALATION,	true	),
	};

	/// <summary>
	/// These values are cast to int in every keyframe, and each member after MOVE_D_0 counts up
	/// from it, so inserting or removing a member shifts the value of every member after it.
	/// </summary>
	private enum PAT {
		STAND_0			= 0,
		/// <summary>
		/// MOVE_D_0 restarts at 0 instead of following STAND_0, so the two names are equal and the
		/// walk blocks run D 0-3, U 4-7, R 8-11, L 12-15.
		/// </summary>
		MOVE_D_0		= 0,
		MOVE_D_1		,
		MOVE_D_2		,
		MOVE_D_3		,
		MOVE_U_0		,
		MOVE_U_1		,
		MOVE_U_2		,
		MOVE_U_3		,
		MOVE_R_0		,
		MOVE_R_1		,
		MOVE_R_2		,
		MOVE_R_3		,
		MOVE_L_0		,
		MOVE_L_1		,
		MOVE_L_2		,
		MOVE_L_3		,
		/// <summary>
		/// Attack blocks take eight values each in the order D, U, R, L, RU, RD, LU, LD (16-23,
		/// 24-31, 32-39, 40-47, 48-55, 56-63, 64-71, 72-79), which differs from the order the
		/// attack animations take in _animSet.
		/// </summary>
		ATTACK_D_0	,
		ATTACK_D_1	,
		ATTACK_D_2	,
		ATTACK_D_3	,
		ATTACK_D_4	,
		ATTACK_D_5	,
		ATTACK_D_6	,
		ATTACK_D_7	,
		ATTACK_U_0	,
		ATTACK_U_1	,
		ATTACK_U_2	,
		ATTACK_U_3	,
		ATTACK_U_4	,
		ATTACK_U_5	,
		ATTACK_U_6	,
		ATTACK_U_7	,
		ATTACK_R_0	,
		ATTACK_R_1	,
		ATTACK_R_2	,
		ATTACK_R_3	,
		ATTACK_R_4	,
		ATTACK_R_5	,
		ATTACK_R_6	,
		ATTACK_R_7	,
		ATTACK_L_0	,
		ATTACK_L_1	,
		ATTACK_L_2	,
		ATTACK_L_3	,
		ATTACK_L_4	,
		ATTACK_L_5	,
		ATTACK_L_6	,
		ATTACK_L_7	,
		ATTACK_RU_0,
		ATTACK_RU_1,
		ATTACK_RU_2,
		ATTACK_RU_3,
		ATTACK_RU_4,
		ATTACK_RU_5,
		ATTACK_RU_6,
		ATTACK_RU_7,
		ATTACK_RD_0,
		ATTACK_RD_1,
		ATTACK_RD_2,
		ATTACK_RD_3,
		ATTACK_RD_4,
		ATTACK_RD_5,
		ATTACK_RD_6,
		ATTACK_RD_7,
		ATTACK_LU_0,
		ATTACK_LU_1,
		ATTACK_LU_2,
		ATTACK_LU_3,
		ATTACK_LU_4,
		ATTACK_LU_5,
		ATTACK_LU_6,
		ATTACK_LU_7,
		ATTACK_LD_0,
		ATTACK_LD_1,
		ATTACK_LD_2,
		ATTACK_LD_3,
		ATTACK_LD_4,
		ATTACK_LD_5,
		ATTACK_LD_6,
		ATTACK_LD_7,
		/// <summary>
		/// The damage values follow the attack blocks: DAMAGE_D 80, DAMAGE_U 81, DAMAGE_R 82,
		/// DAMAGE_L 83; the tables above refer only to R and L.
		/// </summary>
		DAMAGE_D		,
		DAMAGE_U		,
		DAMAGE_R		,
		DAMAGE_L		,
	}
}
