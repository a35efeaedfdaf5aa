/*
 * Builds the fixed animation tables for one unit type. The PAT enum names integer pattern numbers.
 * The float constants give keyframe times and durations. Each animation pairs an
 * Anim.SPRITE_KEYFRAME array with a duration, and the SPRITE_ANIMATION entries built from them are
 * gathered into the public _animSet array. Callers reach every animation through that array by
 * position. Nothing here runs per call: every value is set once during static initialization, in
 * declaration order, and data only flows from PAT and the time constants into keyframes, then into
 * _animSet.
 */
using UnityEngine;

/// <summary>
/// Holds only static data, so no instance of this class is ever needed to read the animations.
/// </summary>
public class ResUnitSprite_clubman {
	/// <summary>
	/// Pattern numbers handed to each keyframe through an (int) cast. Many names share a value,
	/// which C# allows. Because the code only ever casts them to int, an alias simply means two
	/// names pick the same pattern. For example, STAND_0 and MOVE_D_0 are both 0, so standing shows
	/// the first down-walk pattern.
	/// </summary>
	enum PAT {
		STAND_0 = 0,
		MOVE_D_0=0,
		MOVE_D_1=1,
		MOVE_D_2=2,
		MOVE_D_3=3,
		MOVE_D_4=4,
		MOVE_D_5=5,
		
		/// <summary>
		/// The numbering does not follow source order. The walk blocks run D 0-5, L 6-11 (declared
		/// below), U 12-17 and R 18-23, so check the values rather than the position of a block
		/// when adding patterns.
		/// </summary>
		MOVE_U_0=12,
		MOVE_U_1=13,
		MOVE_U_2=14,
		MOVE_U_3=15,
		MOVE_U_4=16,
		MOVE_U_5=17,
		
		MOVE_R_0=18,
		MOVE_R_1=19,
		MOVE_R_2=20,
		MOVE_R_3=21,
		MOVE_R_4=22,
		MOVE_R_5=23,
		
		MOVE_L_0=6,
		MOVE_L_1=7,
		MOVE_L_2=8,
		MOVE_L_3=9,
		MOVE_L_4=10,
		MOVE_L_5=11,
		
		/// <summary>
		/// All eight attack direction groups map their frames 0-14 onto the same values 24-38, so
		/// every attack animation shows the same fifteen patterns whichever direction is chosen.
		/// Giving one direction its own look means changing only that group's values; the keyframe
		/// tables need no edit.
		/// </summary>
		ATTACK_D_0 = 24,
		ATTACK_D_1 = 25,
		ATTACK_D_2 = 26,
		ATTACK_D_3 = 27,
		ATTACK_D_4 = 28,
		ATTACK_D_5 = 29,
		ATTACK_D_6 = 30,
		ATTACK_D_7 = 31,
		ATTACK_D_8 = 32,
		ATTACK_D_9 = 33,
		ATTACK_D_10 = 34,
		ATTACK_D_11 = 35,
		ATTACK_D_12 = 36,
		ATTACK_D_13 = 37,
		ATTACK_D_14 = 38,
		
		/// <summary>
		/// Same 24-38 range as the D group above; these names differ only so each directional table
		/// reads by its own direction.
		/// </summary>
		ATTACK_U_0 = 24,
		ATTACK_U_1 = 25,
		ATTACK_U_2 = 26,
		ATTACK_U_3 = 27,
		ATTACK_U_4 = 28,
		ATTACK_U_5 = 29,
		ATTACK_U_6 = 30,
		ATTACK_U_7 = 31,
		ATTACK_U_8 = 32,
		ATTACK_U_9 = 33,
		ATTACK_U_10 = 34,
		ATTACK_U_11 = 35,
		ATTACK_U_12 = 36,
		ATTACK_U_13 = 37,
		ATTACK_U_14 = 38,
		
		ATTACK_R_0 = 24,
		ATTACK_R_1 = 25,
		ATTACK_R_2 = 26,
		ATTACK_R_3 = 27,
		ATTACK_R_4 = 28,
		ATTACK_R_5 = 29,
		ATTACK_R_6 = 30,
		ATTACK_R_7 = 31,
		ATTACK_R_8 = 32,
		ATTACK_R_9 = 33,
		ATTACK_R_10 = 34,
		ATTACK_R_11 = 35,
		ATTACK_R_12 = 36,
		ATTACK_R_13 = 37,
		ATTACK_R_14 = 38,
		
		ATTACK_L_0 = 24,
		ATTACK_L_1 = 25,
		ATTACK_L_2 = 26,
		ATTACK_L_3 = 27,
		ATTACK_L_4 = 28,
		ATTACK_L_5 = 29,
		ATTACK_L_6 = 30,
		ATTACK_L_7 = 31,
		ATTACK_L_8 = 32,
		ATTACK_L_9 = 33,
		ATTACK_L_10 = 34,
		ATTACK_L_11 = 35,
		ATTACK_L_12 = 36,
		ATTACK_L_13 = 37,
		ATTACK_L_14 = 38,
		
		ATTACK_RU_0 = 24,
		ATTACK_RU_1 = 25,
		ATTACK_RU_2 = 26,
		ATTACK_RU_3 = 27,
		ATTACK_RU_4 = 28,
		ATTACK_RU_5 = 29,
		ATTACK_RU_6 = 30,
		ATTACK_RU_7 = 31,
		ATTACK_RU_8 = 32,
		ATTACK_RU_9 = 33,
		ATTACK_RU_10 = 34,
		ATTACK_RU_11 = 35,
		ATTACK_RU_12 = 36,
		ATTACK_RU_13 = 37,
		ATTACK_RU_14 = 38,
		
		ATTACK_RD_0 = 24,
		ATTACK_RD_1 = 25,
		ATTACK_RD_2 = 26,
		ATTACK_RD_3 = 27,
		ATTACK_RD_4 = 28,
		ATTACK_RD_5 = 29,
		ATTACK_RD_6 = 30,
		ATTACK_RD_7 = 31,
		ATTACK_RD_8 = 32,
		ATTACK_RD_9 = 33,
		ATTACK_RD_10 = 34,
		ATTACK_RD_11 = 35,
		ATTACK_RD_12 = 36,
		ATTACK_RD_13 = 37,
		ATTACK_RD_14 = 38,
		
		ATTACK_LU_0 = 24,
		ATTACK_LU_1 = 25,
		ATTACK_LU_2 = 26,
		ATTACK_LU_3 = 27,
		ATTACK_LU_4 = 28,
		ATTACK_LU_5 = 29,
		ATTACK_LU_6 = 30,
		ATTACK_LU_7 = 31,
		ATTACK_LU_8 = 32,
		ATTACK_LU_9 = 33,
		ATTACK_LU_10 = 34,
		ATTACK_LU_11 = 35,
		ATTACK_LU_12 = 36,
		ATTACK_LU_13 = 37,
		ATTACK_LU_14 = 38,
		
		ATTACK_LD_0 = 24,
		ATTACK_LD_1 = 25,
		ATTACK_LD_2 = 26,
		ATTACK_LD_3 = 27,
		ATTACK_LD_4 = 28,
		ATTACK_LD_5 = 29,
		ATTACK_LD_6 = 30,
		ATTACK_LD_7 = 31,
		ATTACK_LD_8 = 32,
		ATTACK_LD_9 = 33,
		ATTACK_LD_10 = 34,
		ATTACK_LD_11 = 35,
		ATTACK_LD_12 = 36,
		ATTACK_LD_13 = 37,
		ATTACK_LD_14 = 38,

		/// <summary>
		/// The damaged-walk groups are uneven: D and U have six patterns each (39-44, 49-54), while
		/// L and R have four (45-48, 55-58). This matches the keyframe counts in the WALK_DMG
		/// tables further down.
		/// </summary>
		MOVE_DMG_D_0 = 39,
		MOVE_DMG_D_1 = 40,
		MOVE_DMG_D_2 = 41,
		MOVE_DMG_D_3 = 42,
		MOVE_DMG_D_4 = 43,
		MOVE_DMG_D_5 = 44,
		
		/// <summary>
		/// Four patterns only, so WALK_DMG_L_ANIM spreads them over wider time gaps than the
		/// six-pattern walks.
		/// </summary>
		MOVE_DMG_L_0 = 45,
		MOVE_DMG_L_1 = 46,
		MOVE_DMG_L_2 = 47,
		MOVE_DMG_L_3 = 48,
		
		MOVE_DMG_U_0 = 49,
		MOVE_DMG_U_1 = 50,
		MOVE_DMG_U_2 = 51,
		MOVE_DMG_U_3 = 52,
		MOVE_DMG_U_4 = 53,
		MOVE_DMG_U_5 = 54,
		
		MOVE_DMG_R_0 = 55,
		MOVE_DMG_R_1 = 56,
		MOVE_DMG_R_2 = 57,
		MOVE_DMG_R_3 = 58,
		
		/// <summary>
		/// Aliases of the first damaged-walk pattern on each side, R = MOVE_DMG_R_0 (55) and L =
		/// MOVE_DMG_L_0 (45). The still damage poses reuse those frames instead of having patterns
		/// of their own.
		/// </summary>
		DAMAGE_R = 55,
		DAMAGE_L = 45,
		
		/// <summary>
		/// Each dead group holds eleven contiguous patterns: D 59-69, L 70-80, U 81-91, R 92-102.
		/// The value 102 is the highest pattern number anywhere in the enum.
		/// </summary>
		DEAD_D_0 = 59,
		DEAD_D_1 = 60,
		DEAD_D_2 = 61,
		DEAD_D_3 = 62,
		DEAD_D_4 = 63,
		DEAD_D_5 = 64,
		DEAD_D_6 = 65,
		DEAD_D_7 = 66,
		DEAD_D_8 = 67,
		DEAD_D_9 = 68,
		DEAD_D_10 = 69,

		DEAD_L_0 = 70,
		DEAD_L_1 = 71,
		DEAD_L_2 = 72,
		DEAD_L_3 = 73,
		DEAD_L_4 = 74,
		DEAD_L_5 = 75,
		DEAD_L_6 = 76,
		DEAD_L_7 = 77,
		DEAD_L_8 = 78,
		DEAD_L_9 = 79,
		DEAD_L_10 = 80,
		
		DEAD_U_0 = 81,
		DEAD_U_1 = 82,
		DEAD_U_2 = 83,
		DEAD_U_3 = 84,
		DEAD_U_4 = 85,
		DEAD_U_5 = 86,
		DEAD_U_6 = 87,
		DEAD_U_7 = 88,
		DEAD_U_8 = 89,
		DEAD_U_9 = 90,
		DEAD_U_10 = 91,
		
		DEAD_R_0 = 92,
		DEAD_R_1 = 93,
		DEAD_R_2 = 94,
		DEAD_R_3 = 95,
		DEAD_R_4 = 96,
		DEAD_R_5 = 97,
		DEAD_R_6 = 98,
		DEAD_R_7 = 99,
		DEAD_R_8 = 100,
		DEAD_R_9 = 101,
		DEAD_R_10 = 102
	};
	
	/// <summary>
	/// General time points. ANIM_FRAME_0 and ANIM_FRAME_1 serve as keyframe times in the ASTAND
	/// tables. ANIM_FRAME_1 (0.5), ANIM_FRAME_2 (0.8) and ANIM_FRAME_3 (1.0) also serve directly as
	/// durations for several animations.
	/// </summary>
	const float ANIM_FRAME_0					= 0.0f;
	const float ANIM_FRAME_1					= 0.5f;
	const float ANIM_FRAME_2					= 0.8f;
	const float ANIM_FRAME_3					= 1.0f;

	/// <summary>
	/// STAND_0 is the start time of every one-frame stand keyframe, and STAND_2 (1.0) is the
	/// duration of the stand and stand-damage animations.
	/// </summary>
	const float ANIM_FRAME_STAND_0				= 0.0f;
	const float ANIM_FRAME_STAND_1				= 0.5f;
	const float ANIM_FRAME_STAND_2				= 1.0f;


	const float ANIM_FRAME_MOV_RATE				= 2.5f;
	/// <summary>
	/// Walk keyframe times step by 0.175, so MOV_0 to MOV_5 cover 0 to 0.875 and MOV_6 (1.0) ends
	/// every walk. Worked: 0.875 + 0.175 = 1.05 would pass the duration, so the gap after the last
	/// keyframe is 0.125, shorter than the 0.175 between the others.
	/// </summary>
	const float ANIM_FRAME_MOV_0				= 0.0000f;
	const float ANIM_FRAME_MOV_1				= 0.1750f;
	const float ANIM_FRAME_MOV_2				= 0.3500f;
	const float ANIM_FRAME_MOV_3				= 0.5250f;
	const float ANIM_FRAME_MOV_4				= 0.7000f;
	const float ANIM_FRAME_MOV_5				= 0.8750f;
	const float ANIM_FRAME_MOV_6				= 1.0f;


	const float ANIM_FRAME_ATK_RATE				= 1.0f;
	/// <summary>
	/// Attack keyframe times step by 0.03. ATK_0 to ATK_14 give fifteen times from 0 to 0.42, and
	/// ATK_15 (0.45) is the duration. Since 15 × 0.03 = 0.45, the gap after the last keyframe
	/// equals every other gap; keep that product in step if the count or spacing changes.
	/// </summary>
	const float ANIM_FRAME_ATK_0				= 0.0f;
	const float ANIM_FRAME_ATK_1				= 0.03f;
	const float ANIM_FRAME_ATK_2				= 0.06f;
	const float ANIM_FRAME_ATK_3				= 0.09f;
	const float ANIM_FRAME_ATK_4				= 0.12f;
	
	const float ANIM_FRAME_ATK_5				= 0.15f;
	const float ANIM_FRAME_ATK_6				= 0.18f;
	const float ANIM_FRAME_ATK_7				= 0.21f;
	const float ANIM_FRAME_ATK_8				= 0.24f;
	const float ANIM_FRAME_ATK_9				= 0.27f;
	
	const float ANIM_FRAME_ATK_10				= 0.3f;
	const float ANIM_FRAME_ATK_11				= 0.33f;
	const float ANIM_FRAME_ATK_12				= 0.36f;
	const float ANIM_FRAME_ATK_13				= 0.39f;
	const float ANIM_FRAME_ATK_14				= 0.42f;
	
	const float ANIM_FRAME_ATK_15				= 0.45f ;
	
	const float ANIM_FRAME_ATK2_0				= 0.0f;
	const float ANIM_FRAME_ATK2_1				= 0.08f;
	const float ANIM_FRAME_ATK2_2				= 0.16f;
	const float ANIM_FRAME_ATK2_3				= 0.24f;
	const float ANIM_FRAME_ATK2_4				= 0.32f;
	
	const float ANIM_FRAME_ATK2_5				= 0.4f;
	
	/// <summary>
	/// Dead keyframe times step by 0.1 from DEAD_0 up to DEAD_9 (0.9), and DEAD_11 (1.0) is the
	/// duration shared by the four directional dead animations.
	/// </summary>
	const float ANIM_FRAME_DEAD_0				= 0.0f;
	const float ANIM_FRAME_DEAD_1				= 0.1f;
	const float ANIM_FRAME_DEAD_2				= 0.2f;
	const float ANIM_FRAME_DEAD_3				= 0.3f;
	const float ANIM_FRAME_DEAD_4				= 0.4f;
	
	const float ANIM_FRAME_DEAD_5				= 0.5f;
	const float ANIM_FRAME_DEAD_6				= 0.6f;
	const float ANIM_FRAME_DEAD_7				= 0.7f;
	const float ANIM_FRAME_DEAD_8				= 0.8f;
	const float ANIM_FRAME_DEAD_9				= 0.9f;
	const float ANIM_FRAME_DEAD_10				= 0.9f;
	
	const float ANIM_FRAME_DEAD_11				= 1.0f;

	
	/// <summary>
	/// One keyframe at time 0 showing STAND_0, so the whole animation is a single still pattern.
	/// Entry 0 of _animSet wraps it.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] PICK_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	
	/// <summary>
	/// 0.5, borrowed from the general time points rather than from the stand constants.
	/// </summary>
	static float PICK_ANIM_DURALATION = ANIM_FRAME_1;
	
	//-------------------------------------------------------------------------------------
	static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0),
	};
	
	/// <summary>
	/// STAND_R and STAND_L both show STAND_0, so the two directions look the same; both last 1.0.
	/// </summary>
	static float STAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0),
	};
	
	static float STAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	/// <summary>
	/// Shows DAMAGE_R (55), the same pattern as DAMAGE_R_ANIM further down. This table differs from
	/// that one only in its 1.0 duration and the true flag it gets in _animSet, against 0.5 and
	/// false there.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_R),
	};
	
	static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	/// <summary>
	/// Left-side twin of the table above, built on DAMAGE_L (45).
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_L),
	};
	
	static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// The F tables, here and in ATACK_F, ASTAND_F, WALK_DMG_F and DEAD_F, are all built from the
	/// D-named patterns. This walk steps through MOVE_D_0 to MOVE_D_5 (0-5) on the six MOV times.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_D_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_D_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_D_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_D_5),
	};
	
	/// <summary>
	/// Each of the four plain walks ends at MOV_6 (1.0). Changing one does not change the others.
	/// </summary>
	static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_6;
	

	/// <summary>
	/// Uses patterns 6-11, which lie between the D and U blocks in value.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_L_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_L_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_L_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_L_5),
	};
	
	static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_6;
	
	/// <summary>
	/// Uses patterns 12-17 on the same six MOV times as the other walks.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_U_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_U_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_U_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_U_5),
	};
	
	static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_6;
	
	/// <summary>
	/// Uses patterns 18-23, the last walk block before the attack range.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_R_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_R_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_R_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_R_5),
	};
	
	static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_6;

	/// <summary>
	/// Fifteen keyframes on the ATK times. Only the second keyframe (time 0.03) passes an extra
	/// argument of 1, and it sits at that same position in all eight attack tables. Elsewhere only
	/// the last keyframe of each directional dead table carries it. Its effect lives in
	/// Anim.SPRITE_KEYFRAME, so move it only together with its time.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_1,1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_D_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_D_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_D_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_D_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_D_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_D_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_D_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_D_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_D_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_D_11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_12, (int)PAT.ATTACK_D_12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_13, (int)PAT.ATTACK_D_13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_14, (int)PAT.ATTACK_D_14),
	};
	
	/// <summary>
	/// 0.45, which leaves the last pattern on screen for one 0.03 step like the rest.
	/// </summary>
	static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_15;
	
	/// <summary>
	/// Attacks come in eight directions, while walks and stands come in four or fewer. The diagonal
	/// tables still end up on patterns 24-38 through the PAT aliases.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_LD_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_1,1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LD_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LD_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_LD_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_LD_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_LD_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_LD_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_LD_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_LD_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_LD_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_LD_11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_12, (int)PAT.ATTACK_LD_12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_13, (int)PAT.ATTACK_LD_13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_14, (int)PAT.ATTACK_LD_14),
	};
	
	static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_15;
	
	/// <summary>
	/// Same layout as the other attack tables; only the PAT group named differs, and its values
	/// match.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_1,1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_L_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_L_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_L_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_L_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_L_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_L_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_L_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_L_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_L_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_L_11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_12, (int)PAT.ATTACK_L_12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_13, (int)PAT.ATTACK_L_13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_14, (int)PAT.ATTACK_L_14),
	};
	
	static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_15;
	
	/// <summary>
	/// Same timing and the same extra argument on the second keyframe as every attack table.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_LU_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_1,1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LU_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LU_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_LU_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_LU_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_LU_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_LU_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_LU_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_LU_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_LU_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_LU_11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_12, (int)PAT.ATTACK_LU_12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_13, (int)PAT.ATTACK_LU_13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_14, (int)PAT.ATTACK_LU_14),
	};
	
	static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_15;
	
	/// <summary>
	/// Up-facing attack, again resolving to patterns 24-38.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_1,1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_U_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_U_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_U_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_U_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_U_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_U_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_U_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_U_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_U_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_U_11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_12, (int)PAT.ATTACK_U_12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_13, (int)PAT.ATTACK_U_13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_14, (int)PAT.ATTACK_U_14),
	};
	
	static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_15;
	
	/// <summary>
	/// Built from the ATTACK_RU group, whose values equal every other attack group.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RU_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_1,1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RU_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RU_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_RU_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_RU_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_RU_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_RU_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_RU_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_RU_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_RU_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_RU_11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_12, (int)PAT.ATTACK_RU_12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_13, (int)PAT.ATTACK_RU_13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_14, (int)PAT.ATTACK_RU_14),
	};
	
	static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_15;
	
	/// <summary>
	/// Right-facing attack on the shared attack timing.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_1,1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_R_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_R_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_R_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_R_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_R_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_R_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_R_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_R_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_R_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_R_11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_12, (int)PAT.ATTACK_R_12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_13, (int)PAT.ATTACK_R_13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_14, (int)PAT.ATTACK_R_14),
	};
	
	static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_15;
	
	/// <summary>
	/// Last of the eight attack tables; it ends at ATK_15 like the rest.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RD_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_1,1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RD_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RD_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_RD_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_RD_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_RD_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_RD_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_RD_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_RD_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_RD_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_RD_11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_12, (int)PAT.ATTACK_RD_12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_13, (int)PAT.ATTACK_RD_13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_14, (int)PAT.ATTACK_RD_14),
	};
	
	static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_15;

	/// <summary>
	/// Two keyframes, at 0 and 0.5, with a duration of 1.0. The animation shows MOVE_D_0 (0) for
	/// the first half and MOVE_D_2 (2) for the second, so each pattern holds for 0.5.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.MOVE_D_2),
	};
	
	static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_3;
	
	/// <summary>
	/// The LD, L and LU variants all use MOVE_L_0 and MOVE_L_2 (6 and 8), so the three left-side
	/// directions look identical.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.MOVE_L_2),
	};
	
	static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_3;
	
	/// <summary>
	/// Same two patterns and timing as ASTAND_LD_ANIM above.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.MOVE_L_2),
	};
	
	static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_3;
	
	/// <summary>
	/// Again MOVE_L_0 and MOVE_L_2; only its slot in _animSet tells it apart.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.MOVE_L_2),
	};
	
	static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_3;
	
	/// <summary>
	/// Up-facing variant, built from MOVE_U_0 and MOVE_U_2 (12 and 14).
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.MOVE_U_2),
	};
	
	static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_3;

	/// <summary>
	/// The RU, R and RD variants all use MOVE_R_0 and MOVE_R_2 (18 and 20), mirroring the left
	/// side.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.MOVE_R_2),
	};
	
	static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_3;

	/// <summary>
	/// Same patterns and timing as ASTAND_RU_ANIM above.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.MOVE_R_2),
	};
	
	static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_3;

	/// <summary>
	/// Third right-side copy; its timing comes from the same ANIM_FRAME constants.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.MOVE_R_2),
	};
	
	static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_3;
	
	//----------------------------------------------------------------
	static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R),
	};
	
	/// <summary>
	/// 0.5, half of the 1.0 used by the stand-damage table that shows the same pattern.
	/// </summary>
	static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;
	
	static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L),
	};
	
	/// <summary>
	/// Matches the right-side damage duration.
	/// </summary>
	static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_1;
	
	/// <summary>
	/// Twelve keyframes spaced 1/15 apart, from 0 up to 0.7333 (11/15). The first shows DEAD_R_0
	/// (92), and the next eleven step through DEAD_D_0 to DEAD_D_10 (59-69). The times are written
	/// as literals rather than named constants, so keep them multiples of 1/15 when editing.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_R_0),
		new Anim.SPRITE_KEYFRAME(0.06666667f, (int)PAT.DEAD_D_0),
		new Anim.SPRITE_KEYFRAME(0.13333334f, (int)PAT.DEAD_D_1),
		new Anim.SPRITE_KEYFRAME(0.2f, (int)PAT.DEAD_D_2),
		new Anim.SPRITE_KEYFRAME(0.26666668f, (int)PAT.DEAD_D_3),
		new Anim.SPRITE_KEYFRAME(0.33333334f, (int)PAT.DEAD_D_4),
		new Anim.SPRITE_KEYFRAME(0.4f, (int)PAT.DEAD_D_5),
		new Anim.SPRITE_KEYFRAME(0.46666667f, (int)PAT.DEAD_D_6),
		new Anim.SPRITE_KEYFRAME(0.53333336f, (int)PAT.DEAD_D_7),
		new Anim.SPRITE_KEYFRAME(0.6f, (int)PAT.DEAD_D_8),
		new Anim.SPRITE_KEYFRAME(0.6666667f, (int)PAT.DEAD_D_9),
		new Anim.SPRITE_KEYFRAME(0.73333335f, (int)PAT.DEAD_D_10),
	};
	
	/// <summary>
	/// ANIM_FRAME_2 (0.8) equals 12/15, so the gap after the final keyframe at 11/15 is also 1/15,
	/// matching the spacing of the others.
	/// </summary>
	static float DEAD_ANIM_DURALATION = ANIM_FRAME_2;

	/// <summary>
	/// A single STAND_0 keyframe; only its duration differs from the pick and skill tables.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WIN_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	
	/// <summary>
	/// Written as a literal 2.0 rather than a named constant, and it is the longest duration in
	/// this file.
	/// </summary>
	static float WIN_ANIM_DURALATION = 2.0f;


	/// <summary>
	/// A single STAND_0 keyframe lasting 0.5, the same content and length as PICK_ANIM.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	
	static float SKIL_ANIM_DURALATION = ANIM_FRAME_1;
	
	/// <summary>
	/// Six damaged patterns, 39-44, on the same six MOV times as the plain forward walk.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_DMG_F_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_DMG_D_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_D_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_DMG_D_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_D_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_D_5),
		
	};
	
	static float WALK_DMG_F_ANIM_DURALATION = ANIM_FRAME_MOV_6;
	
	/// <summary>
	/// Four keyframes at MOV_0, MOV_2, MOV_4 and MOV_5, that is 0, 0.35, 0.7 and 0.875. The gaps
	/// are 0.35, 0.35, 0.175, then 0.125 up to the 1.0 duration, so the last two patterns get less
	/// time than the first two.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_DMG_L_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_L_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_L_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_L_3),
	};
	
	static float WALK_DMG_L_ANIM_DURALATION = ANIM_FRAME_MOV_6;
	
	/// <summary>
	/// Six patterns, 49-54, on the full six-step walk timing.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_DMG_U_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_DMG_U_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_U_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_DMG_U_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_U_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_U_5),
	};
	
	static float WALK_DMG_U_ANIM_DURALATION = ANIM_FRAME_MOV_6;
	
	/// <summary>
	/// Same uneven four-keyframe timing as WALK_DMG_L_ANIM, applied to patterns 55-58.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_DMG_R_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_R_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_R_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_R_3),
	};
	
	static float WALK_DMG_R_ANIM_DURALATION = ANIM_FRAME_MOV_6;
	
	
	/// <summary>
	/// Eleven keyframes stepping through DEAD_D_0 to DEAD_D_10 (59-69) on the DEAD times. Only the
	/// final keyframe carries the extra argument of 1.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DEAD_F_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_D_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_D_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_D_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_D_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_D_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_D_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_7, (int)PAT.DEAD_D_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_8, (int)PAT.DEAD_D_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_9, (int)PAT.DEAD_D_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_10, (int)PAT.DEAD_D_10,1),
	};
	
	static float DEAD_F_ANIM_DURALATION = ANIM_FRAME_DEAD_11;
	
	/// <summary>
	/// Left-facing twin of DEAD_F_ANIM, using patterns 70-80.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DEAD_L_ANIM = 
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_L_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_L_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_L_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_L_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_L_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_L_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_7, (int)PAT.DEAD_L_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_8, (int)PAT.DEAD_L_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_9, (int)PAT.DEAD_L_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_10, (int)PAT.DEAD_L_10,1),
	};
	
	static float DEAD_L_ANIM_DURALATION = ANIM_FRAME_DEAD_11;
	
	/// <summary>
	/// Up-facing, using patterns 81-91, with the same extra argument on its last keyframe.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DEAD_U_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_U_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_U_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_U_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_U_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_U_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_U_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_7, (int)PAT.DEAD_U_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_8, (int)PAT.DEAD_U_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_9, (int)PAT.DEAD_U_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_10, (int)PAT.DEAD_U_10,1),
	};
	
	static float DEAD_U_ANIM_DURALATION = ANIM_FRAME_DEAD_11;
	
	/// <summary>
	/// Right-facing, using patterns 92-102.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DEAD_R_ANIM =  
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_R_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_R_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_R_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_R_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_R_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_R_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_7, (int)PAT.DEAD_R_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_8, (int)PAT.DEAD_R_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_9, (int)PAT.DEAD_R_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_10, (int)PAT.DEAD_R_10,1),
	};
	
	static float DEAD_R_ANIM_DURALATION = ANIM_FRAME_DEAD_11;
	
	/// <summary>
	/// Callers pick an animation by its position in this array, marked by the //n comments from 0
	/// to 37, so inserting or reordering entries shifts every later index. It is declared after all
	/// keyframe arrays and durations because C# runs static field initializers in textual order;
	/// placed earlier, it would capture null arrays and 0 durations. The last argument is true for
	/// pick, stand, stand-damage, walk, ASTAND and walk-damage entries, and false for attack,
	/// damage, DEAD_ANIM, win, skill and the four directional dead entries.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet =
		{ 
		//0
		new Anim.SPRITE_ANIMATION(
			PICK_ANIM, 
			PICK_ANIM_DURALATION,
			true ),
    	//1
		new Anim.SPRITE_ANIMATION(
			STAND_R_ANIM, 
			STAND_R_ANIM_DURALATION,
			true ),
		//2
		new Anim.SPRITE_ANIMATION(
			STAND_L_ANIM, 
			STAND_L_ANIM_DURALATION,
			true ),
		//3
		new Anim.SPRITE_ANIMATION(
			STAND_DMG_R_ANIM, 
			STAND_DMG_R_ANIM_DURALATION,
			true ),
		//4
		new Anim.SPRITE_ANIMATION(
			STAND_DMG_L_ANIM, 
			STAND_DMG_L_ANIM_DURALATION,
			true ),
		//5
		new Anim.SPRITE_ANIMATION(
			WALK_F_ANIM, 
			WALK_F_ANIM_DURALATION,
			true ),
		//6
		new Anim.SPRITE_ANIMATION(
			WALK_L_ANIM, 
			WALK_L_ANIM_DURALATION,
			true ),
		//7
		new Anim.SPRITE_ANIMATION(
			WALK_U_ANIM, 
			WALK_U_ANIM_DURALATION,
			true ),
		//8
		new Anim.SPRITE_ANIMATION(
			WALK_R_ANIM, 
			WALK_R_ANIM_DURALATION,
			true ),
		//9
		new Anim.SPRITE_ANIMATION(
			ATACK_F_ANIM, 
			ATACK_F_ANIM_DURALATION,
			false ),
		//10
		new Anim.SPRITE_ANIMATION(
			ATACK_LD_ANIM, 
			ATACK_LD_ANIM_DURALATION,
			false ),
		//11
		new Anim.SPRITE_ANIMATION(
			ATACK_L_ANIM, 
			ATACK_L_ANIM_DURALATION,
			false ),
		//12
		new Anim.SPRITE_ANIMATION(
			ATACK_LU_ANIM, 
			ATACK_LU_ANIM_DURALATION,
			false ),
		//13
		new Anim.SPRITE_ANIMATION(
			ATACK_U_ANIM, 
			ATACK_U_ANIM_DURALATION,
			false ),
		//14
		new Anim.SPRITE_ANIMATION(
			ATACK_RU_ANIM, 
			ATACK_RU_ANIM_DURALATION,
			false ),
		//15
		new Anim.SPRITE_ANIMATION(
			ATACK_R_ANIM, 
			ATACK_R_ANIM_DURALATION,
			false ),
		//16
		new Anim.SPRITE_ANIMATION(
			ATACK_RD_ANIM, 
			ATACK_RD_ANIM_DURALATION,
			false ),
		//17
		new Anim.SPRITE_ANIMATION(
			DAMAGE_R_ANIM, 
			DAMAGE_R_ANIM_DURALATION,
			false ),
		//18
		new Anim.SPRITE_ANIMATION(
			DAMAGE_L_ANIM, 
			DAMAGE_L_ANIM_DURALATION,
			false ),
		//19
		new Anim.SPRITE_ANIMATION(
			DEAD_ANIM, 
			DEAD_ANIM_DURALATION,
			false ),
		//20
		new Anim.SPRITE_ANIMATION(
			WIN_ANIM, 
			WIN_ANIM_DURALATION,
			false ),
		//21
		new Anim.SPRITE_ANIMATION(
			SKIL_ANIM, 
			SKIL_ANIM_DURALATION,
			false ),
		//22
		new Anim.SPRITE_ANIMATION(
			ASTAND_F_ANIM, 
			ASTAND_F_ANIM_DURALATION,
			true ),
		//23
		new Anim.SPRITE_ANIMATION(
			ASTAND_LD_ANIM, 
			ASTAND_LD_ANIM_DURALATION,
			true ),
		//24
		new Anim.SPRITE_ANIMATION(
			ASTAND_L_ANIM, 
			ASTAND_L_ANIM_DURALATION,
			true ),
		//25
		new Anim.SPRITE_ANIMATION(
			ASTAND_LU_ANIM, 
			ASTAND_LU_ANIM_DURALATION,
			true ),
		//26
		new Anim.SPRITE_ANIMATION(
			ASTAND_U_ANIM, 
			ASTAND_U_ANIM_DURALATION,
			true ),
		//27
		new Anim.SPRITE_ANIMATION(
			ASTAND_RU_ANIM, 
			ASTAND_RU_ANIM_DURALATION,
			true ),
		//28
		new Anim.SPRITE_ANIMATION(
			ASTAND_R_ANIM, 
			ASTAND_R_ANIM_DURALATION,
			true ),
		//29
		new Anim.SPRITE_ANIMATION(
			ASTAND_RD_ANIM, 
			ASTAND_RD_ANIM_DURALATION,
			true ),
		//30
		new Anim.SPRITE_ANIMATION(
			WALK_DMG_F_ANIM, 
			WALK_DMG_F_ANIM_DURALATION,
			true ),
		//31
		new Anim.SPRITE_ANIMATION(
			WALK_DMG_L_ANIM, 
			WALK_DMG_L_ANIM_DURALATION,
			true ),
		//32
		new Anim.SPRITE_ANIMATION(
			WALK_DMG_U_ANIM, 
			WALK_DMG_U_ANIM_DURALATION,
			true ),
		//33
		new Anim.SPRITE_ANIMATION(
			WALK_DMG_R_ANIM, 
			WALK_DMG_R_ANIM_DURALATION,
			true ),
		//34
		new Anim.SPRITE_ANIMATION(
			DEAD_F_ANIM, 
			DEAD_F_ANIM_DURALATION,
			false ),
		//35
		new Anim.SPRITE_ANIMATION(
			DEAD_L_ANIM, 
			DEAD_L_ANIM_DURALATION,
			false ),
		//36
		new Anim.SPRITE_ANIMATION(
			DEAD_U_ANIM, 
			DEAD_U_ANIM_DURALATION,
			false ),
		//37
		new Anim.SPRITE_ANIMATION(
			DEAD_R_ANIM, 
			DEAD_R_ANIM_DURALATION,
			false ),
	};
}
