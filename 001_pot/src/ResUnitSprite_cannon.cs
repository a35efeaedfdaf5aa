/*
 * Holds the fixed sprite animation table for one unit type: the PAT enum of pattern numbers,
 * timing constants, one keyframe array and one duration per animation, and the public _animSet
 * array that gathers them. Each keyframe pairs a start time with a pattern number cast from PAT.
 * Each SPRITE_ANIMATION pairs a keyframe array with its total duration and a boolean flag. Nothing
 * here runs beyond static initialisation. The entries in _animSet carry no names, so an entry's
 * position in that array is the only thing that tells it apart from the others.
 */
using UnityEngine;

/// <summary>
/// Has no instance members. All data is static and is built by the field initialisers before
/// _animSet is first read.
/// </summary>
public class ResUnitSprite_cannon {
	/// <summary>
	/// Names the integer pattern numbers passed to each keyframe. C# lets several names share one
	/// value, and many do here: STAND_0, STAND_D_0 and every MOVE_*_0 are all 0.
	/// </summary>
	private enum PAT
	{
		/// <summary>
		/// STAND_0 is the pattern shown by the pick, win, skill and ASTAND_F animations.
		/// </summary>
		STAND_0 = 0,// stand all
		/// <summary>
		/// Each of the four MOVE groups repeats the values 0 to 3, so WALK_F, WALK_L, WALK_U and
		/// WALK_R all resolve to patterns 0, 1, 2, 3. These are the same numbers as STAND_D_0 to
		/// STAND_RU_0.
		/// </summary>
		MOVE_D_0 = 0,
		MOVE_D_1 = 1,
		MOVE_D_2 = 2,
		MOVE_D_3 = 3,
		
		MOVE_U_0 = 0,
		MOVE_U_1 = 1,
		MOVE_U_2 = 2,
		MOVE_U_3 = 3,
		
		MOVE_R_0 = 0,
		MOVE_R_1 = 1,
		MOVE_R_2 = 2,
		MOVE_R_3 = 3,
		
		MOVE_L_0 = 0,
		MOVE_L_1 = 1,
		MOVE_L_2 = 2,
		MOVE_L_3 = 3,
		
		/// <summary>
		/// The eight stand directions take values 0 to 7 in the order D, RD, R, RU, U, LU, L, LD.
		/// This differs from the F, LD, L, LU, U, RU, R, RD order of the attack and aim-stand
		/// entries in _animSet, so the two orders cannot be mapped to each other by offset.
		/// </summary>
		STAND_D_0 = 0,// stand down
		STAND_RD_0 = 1,// stand right down
		STAND_R_0 = 2,// stand right
		STAND_RU_0 = 3,// stand right up
		STAND_U_0 = 4,// stand up
		STAND_LU_0 = 5,// stand left up
		STAND_L_0 = 6,// stand left
		STAND_LD_0 = 7,// stand left down
		
		/// <summary>
		/// Each attack direction takes six consecutive numbers, so the first frame of block n is 8
		/// + 6n. For example, ATTACK_RU_0 is block 4, and 8 + 24 = 32.
		/// </summary>
		ATTACK_D_0 = 8,
		ATTACK_D_1 = 9,
		ATTACK_D_2 = 10,
		ATTACK_D_3 = 11,
		ATTACK_D_4 = 12,
		ATTACK_D_5 = 13,
		
		ATTACK_U_0 = 14,
		ATTACK_U_1 = 15,
		ATTACK_U_2 = 16,
		ATTACK_U_3 = 17,
		ATTACK_U_4 = 18,
		ATTACK_U_5 = 19,
		
		ATTACK_R_0 = 20,
		ATTACK_R_1 = 21,
		ATTACK_R_2 = 22,
		ATTACK_R_3 = 23,
		ATTACK_R_4 = 24,
		ATTACK_R_5 = 25,
		
		ATTACK_L_0 = 26,
		ATTACK_L_1 = 27,
		ATTACK_L_2 = 28,
		ATTACK_L_3 = 29,
		ATTACK_L_4 = 30,
		ATTACK_L_5 = 31,
		
		ATTACK_RU_0 = 32,
		ATTACK_RU_1 = 33,
		ATTACK_RU_2 = 34,
		ATTACK_RU_3 = 35,
		ATTACK_RU_4 = 36,
		ATTACK_RU_5 = 37,
		
		ATTACK_RD_0 = 38,
		ATTACK_RD_1 = 39,
		ATTACK_RD_2 = 40,
		ATTACK_RD_3 = 41,
		ATTACK_RD_4 = 42,
		ATTACK_RD_5 = 43,
		
		ATTACK_LU_0 = 44,
		ATTACK_LU_1 = 45,
		ATTACK_LU_2 = 46,
		ATTACK_LU_3 = 47,
		ATTACK_LU_4 = 48,
		ATTACK_LU_5 = 49,
		
		ATTACK_LD_0 = 50,
		ATTACK_LD_1 = 51,
		ATTACK_LD_2 = 52,
		ATTACK_LD_3 = 53,
		ATTACK_LD_4 = 54,
		ATTACK_LD_5 = 55,
		
		/// <summary>
		/// Damage patterns follow the last attack block at 56 to 59. The five dead frames at 60 to
		/// 64 close the enum.
		/// </summary>
		DAMAGE_D = 56,
		DAMAGE_U = 57,
		DAMAGE_R = 58,
		DAMAGE_L = 59,
		
		DEAD_0 = 60,
		DEAD_1 = 61,
		DEAD_2 = 62,
		DEAD_3 = 63,
		DEAD_4 = 64,
		
		
		/*---------- END ----------*/
	};
	/// <summary>
	/// ANIM_FRAME_1 only ever appears multiplied by zero in the keyframes below. ANIM_FRAME_3
	/// scales the dead animation's spacing and duration.
	/// </summary>
	private const float ANIM_FRAME_0 = 0;
	private const float ANIM_FRAME_1 = 0.5f;
	private const float ANIM_FRAME_2 = 0.8f;
	private const float ANIM_FRAME_3 = 1.0f;
	
	/// <summary>
	/// Every single-keyframe animation multiplies its constant by 0, so its only keyframe starts at
	/// time 0 whatever the constant holds.
	/// </summary>
	private const float ANIM_FRAME_STAND_0 = 0;
	private const float ANIM_FRAME_STAND_1 = 0.5f;
	private const float ANIM_FRAME_STAND_2 = 1.0f;
	
	private const float ANIM_FRAME_MOV_0 = 0f;
	/// <summary>
	/// The walk step is 0.25 * 0.4 = 0.1. The walk keyframes therefore start at 0, 0.1, 0.2 and
	/// 0.3, and with ANIM_FRAME_MOV_4 = 0.4 as the duration, each of the four frames lasts an equal
	/// 0.1.
	/// </summary>
	private const float ANIM_FRAME_MOV_1 = 0.25f * 0.4f;
	private const float ANIM_FRAME_MOV_2 = 0.5f * 0.4f;	
	private const float ANIM_FRAME_MOV_3 = 0.75f * 0.4f;	
	private const float ANIM_FRAME_MOV_4 = 0.4f;
	
	private const float ANIM_FRAME_ATK_0 = 0f;
	/// <summary>
	/// The attack step is 0.065. The six attack keyframes start at 0, 0.065, 0.13, 0.195, 0.26 and
	/// 0.325. The 0.4 duration from ANIM_FRAME_ATK_6 leaves the last frame 0.075, slightly longer
	/// than the others.
	/// </summary>
	private const float ANIM_FRAME_ATK_1 = 0.065f;
	private const float ANIM_FRAME_ATK_2 = 0.13f;
	private const float ANIM_FRAME_ATK_3 = 0.195f;
	private const float ANIM_FRAME_ATK_4 = 0.26f;
	private const float ANIM_FRAME_ATK_5 = 0.325f;
	private const float ANIM_FRAME_ATK_6 = 0.4f;
	
	/// <summary>
	/// Each animation is a keyframe array followed by a float duration with the same name prefix,
	/// and _animSet pairs the two. Renaming either one means updating its _animSet entry as well.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	/// <summary>
	/// A float is passed by value to the SPRITE_ANIMATION constructor. Changing a duration field
	/// after static initialisation therefore leaves the matching _animSet entry as it was.
	/// </summary>
	private static float	PICK_ANIM_DURALATION = 0.5f;
	
	private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.STAND_R_0),
	};
	private static float	STAND_R_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.STAND_L_0),
	};
	private static float	STAND_L_ANIM_DURALATION = 1f;
	
	/// <summary>
	/// The damaged stand poses use the same DAMAGE_R and DAMAGE_L patterns as DAMAGE_R_ANIM and
	/// DAMAGE_L_ANIM below. Here they last 1 and get a true flag in _animSet, rather than 0.5 and
	/// false.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_R),
	};
	private static float	STAND_DMG_R_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_L),
	};
	private static float	STAND_DMG_L_ANIM_DURALATION = 1f;
	
	/// <summary>
	/// WALK_F draws on the MOVE_D patterns, and ATACK_F on ATTACK_D, so the F entries correspond to
	/// the D pattern names.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_3),
	};
	private static float	WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_4;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_3),
	};
	private static float	WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_4;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_3),
	};
	private static float	WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_4;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_3),
	};
	private static float	WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_4;
	
	/// <summary>
	/// The final attack keyframe passes a third argument of 1. Only the last frame of each of the
	/// eight attack arrays does this.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_3),
		new Anim.SPRITE_KEYFRAME( 4 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_4),
		new Anim.SPRITE_KEYFRAME( 5 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_5, 1),
	};
	/// <summary>
	/// All eight attack durations equal ANIM_FRAME_ATK_6, so changing that constant retimes every
	/// direction at once.
	/// </summary>
	private static float	ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_6;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_3),
		new Anim.SPRITE_KEYFRAME( 4 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_4),
		new Anim.SPRITE_KEYFRAME( 5 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_5, 1),
	};
	private static float	ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_6;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_3),
		new Anim.SPRITE_KEYFRAME( 4 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_4),
		new Anim.SPRITE_KEYFRAME( 5 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_5, 1),
	};
	private static float	ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_6;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_3),
		new Anim.SPRITE_KEYFRAME( 4 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_4),
		new Anim.SPRITE_KEYFRAME( 5 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_5, 1),
	};
	private static float	ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_6;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_3),
		new Anim.SPRITE_KEYFRAME( 4 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_4),
		new Anim.SPRITE_KEYFRAME( 5 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_5, 1),
	};
	private static float	ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_6;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_3),
		new Anim.SPRITE_KEYFRAME( 4 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_4),
		new Anim.SPRITE_KEYFRAME( 5 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_5, 1),
	};
	private static float	ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_6;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_3),
		new Anim.SPRITE_KEYFRAME( 4 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_4),
		new Anim.SPRITE_KEYFRAME( 5 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_5, 1),
	};
	private static float	ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_6;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_3),
		new Anim.SPRITE_KEYFRAME( 4 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_4),
		new Anim.SPRITE_KEYFRAME( 5 * ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_5, 1),
	};
	private static float	ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_6;
	
	/// <summary>
	/// The aim-stand set holds one still pattern per direction, in the same eight-direction order
	/// as the attack arrays above. ASTAND_F uses STAND_0, which has the same value as STAND_D_0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.STAND_0),
	};
	private static float	ASTAND_F_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.STAND_LD_0),
	};
	private static float	ASTAND_LD_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.STAND_L_0),
	};
	private static float	ASTAND_L_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.STAND_LU_0),
	};
	private static float	ASTAND_LU_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.STAND_U_0),
	};
	private static float	ASTAND_U_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.STAND_RU_0),
	};
	private static float	ASTAND_RU_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.STAND_R_0),
	};
	private static float	ASTAND_R_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_STAND_0, (int)PAT.STAND_RD_0),
	};
	private static float	ASTAND_RD_ANIM_DURALATION = 1f;
	
												// DAMAGE_R
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_1, (int)PAT.DAMAGE_R),
	};
	/// <summary>
	/// DAMAGE_R_ANIM and DAMAGE_L_ANIM each show one pattern for 0.5 and get a false flag in
	/// _animSet.
	/// </summary>
	private static float	DAMAGE_R_ANIM_DURALATION = 0.5f;
	
												// DAMAGE_L
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_1, (int)PAT.DAMAGE_L),
	};
	private static float	DAMAGE_L_ANIM_DURALATION = 0.5f;
	
												// DEAD
	#region DEAD

	private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_3 / 15f, (int)PAT.DEAD_0),
		new Anim.SPRITE_KEYFRAME( 1 * ANIM_FRAME_3 / 15f, (int)PAT.DEAD_1),
		new Anim.SPRITE_KEYFRAME( 2 * ANIM_FRAME_3 / 15f, (int)PAT.DEAD_2),
		new Anim.SPRITE_KEYFRAME( 3 * ANIM_FRAME_3 / 15f, (int)PAT.DEAD_3),
		new Anim.SPRITE_KEYFRAME( 4 * ANIM_FRAME_3 / 15f, (int)PAT.DEAD_4),
		};
	/// <summary>
	/// Dead frames are spaced 1/15 apart (about 0.067), starting at 0. A duration of 1/3 = 5/15
	/// gives all five frames, DEAD_0 to DEAD_4, the same length.
	/// </summary>
	private static float	DEAD_ANIM_DURALATION = ANIM_FRAME_3 / 3f;
	#endregion

												// WIN
	#region WIN

	private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	/// <summary>
	/// Win shows only STAND_0 for 2.0. It differs from the pick animation only in duration and in
	/// its false flag.
	/// </summary>
	private static float	WIN_ANIM_DURALATION = 2.0f;
	#endregion
	
	//Skill imminent||危急时刻..
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0 * ANIM_FRAME_1, (int)PAT.STAND_0),
		};
	/// <summary>
	/// Skill shows STAND_0 for 0.5 like the pick animation, but gets a false flag in _animSet
	/// instead of true.
	/// </summary>
	private static float	SKIL_ANIM_DURALATION = 0.5f;
	
	/// <summary>
	/// Holds 30 animations, indexed from 0: pick 0, stand R/L 1–2, damaged stand R/L 3–4, walk
	/// F/L/U/R 5–8, attack F, LD, L, LU, U, RU, R, RD 9–16, damage R/L 17–18, dead 19, win 20,
	/// skill 21, and aim-stand in the attack order 22–29. The flag is true for the pick, stand,
	/// damaged stand, walk and aim-stand entries, and false for the rest. Inserting or reordering
	/// an entry shifts every later index. This array must stay declared after the arrays it uses,
	/// because static initialisers run in textual order, and an earlier position would capture null
	/// arrays.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = {
		new Anim.SPRITE_ANIMATION(PICK_ANIM,	PICK_ANIM_DURALATION,	true),
		new Anim.SPRITE_ANIMATION(STAND_R_ANIM,	STAND_R_ANIM_DURALATION,	true),
		new Anim.SPRITE_ANIMATION(STAND_L_ANIM,	STAND_L_ANIM_DURALATION,	true),
		new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM,	STAND_DMG_R_ANIM_DURALATION,	true),
		new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM,	STAND_DMG_L_ANIM_DURALATION,	true),

		new Anim.SPRITE_ANIMATION(WALK_F_ANIM,	WALK_F_ANIM_DURALATION,	true),
		new Anim.SPRITE_ANIMATION(WALK_L_ANIM,	WALK_L_ANIM_DURALATION,	true),
		new Anim.SPRITE_ANIMATION(WALK_U_ANIM,	WALK_U_ANIM_DURALATION,	true),
		new Anim.SPRITE_ANIMATION(WALK_R_ANIM,	WALK_R_ANIM_DURALATION,	true),

		new Anim.SPRITE_ANIMATION(ATACK_F_ANIM,	ATACK_F_ANIM_DURALATION,	false),
		new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM,	ATACK_LD_ANIM_DURALATION,	false),
		new Anim.SPRITE_ANIMATION(ATACK_L_ANIM,	ATACK_L_ANIM_DURALATION,	false),
		new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM,	ATACK_LU_ANIM_DURALATION,	false),
		new Anim.SPRITE_ANIMATION(ATACK_U_ANIM,	ATACK_U_ANIM_DURALATION,	false),
		new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM,	ATACK_RU_ANIM_DURALATION,	false),
		new Anim.SPRITE_ANIMATION(ATACK_R_ANIM,	ATACK_R_ANIM_DURALATION,	false),
		new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM,	ATACK_RD_ANIM_DURALATION,	false),

		new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM,		DAMAGE_R_ANIM_DURALATION,		false),
		new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM,		DAMAGE_L_ANIM_DURALATION,		false),

		new Anim.SPRITE_ANIMATION(DEAD_ANIM,		DEAD_ANIM_DURALATION,		false),
		
		new Anim.SPRITE_ANIMATION(WIN_ANIM,		WIN_ANIM_DURALATION,		false),	// WIN
		new Anim.SPRITE_ANIMATION(SKIL_ANIM,		SKIL_ANIM_DURALATION,		false),
		
		new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),

																				
	};
}
