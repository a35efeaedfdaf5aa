/*
 * Builds, as static data, the sprite animations of one unit. Each animation is an array of
 * Anim.SPRITE_KEYFRAME entries. Each entry pairs a start time with a pattern number taken from
 * PAT. The animation also has a total duration and a boolean flag, and all three are wrapped in an
 * Anim.SPRITE_ANIMATION inside the public _animSet array. Times and durations are written as
 * fractions of shared constants, so related animations stay on one scale. Nothing runs after
 * static initialization, and entries carry no names, so each one is identified only by its
 * position in _animSet.
 */
using UnityEngine;

public class ResUnitSprite_magician
{
	/// <summary>
	/// Generic time points on a 0-to-1 scale. ANIM_FRAME_0 is the start time of the first keyframe
	/// in every animation except the walk and attack sets, which use their own zero constants.
	/// </summary>
	private const float ANIM_FRAME_0 = (0.0f / 1.0f);
	private const float ANIM_FRAME_1 = (0.5f / 1.0f);
	private const float ANIM_FRAME_2 = (0.8f / 1.0f);
	private const float ANIM_FRAME_3 = (1.0f / 1.0f);
	
	/// <summary>
	/// Time points for the two-pose held animations. ANIM_FRAME_STAND_1 (0.5) is where the second
	/// keyframe starts, and ANIM_FRAME_STAND_2 (1.0) is the full duration, so each pose shows for
	/// half the cycle. ANIM_FRAME_STAND_1 also serves as the 0.5 duration of the damage and skill
	/// animations.
	/// </summary>
	private const float ANIM_FRAME_STAND_0 = (0.0f / 1.0f);
	private const float ANIM_FRAME_STAND_1 = (0.5f / 1.0f);
	private const float ANIM_FRAME_STAND_2 = (1.0f / 1.0f);
	
	/// <summary>
	/// Divisor applied to most durations below, but never to keyframe times. At 1 it changes
	/// nothing, e.g. WALK_F is 0.4 / 1 = 0.4. Changing it alone would scale those durations while
	/// their keyframe start times stay put; at 2 the walk would last 0.2 with a keyframe still at
	/// 0.3.
	/// </summary>
	private const float ANIM_FRAME_MOV_RATE = (1f / 1f);
	/// <summary>
	/// Walk timing in tenths. Keyframes start at 0, 0.1, 0.2 and 0.3, and ANIM_FRAME_MOV_4 (0.4)
	/// closes the cycle, giving each of the four patterns an equal 0.1 slot.
	/// </summary>
	private const float ANIM_FRAME_MOV_0 = (0f / 10f);
	private const float ANIM_FRAME_MOV_1 = (1f / 10f);
	private const float ANIM_FRAME_MOV_2 = (2f / 10f);
	private const float ANIM_FRAME_MOV_3 = (3f / 10f);
	private const float ANIM_FRAME_MOV_4 = (4f / 10f);
	
	/// <summary>
	/// Attack timing in twentieths. Eight keyframes start at 0, 0.05 … 0.35, and ANIM_FRAME_ATK_8
	/// (0.4) is the end, so each attack pattern shows for 0.05.
	/// </summary>
	private const float ANIM_FRAME_ATK_0 = (0f / 20f);
	private const float ANIM_FRAME_ATK_1 = (1f / 20f);
	private const float ANIM_FRAME_ATK_2 = (2f / 20f);
	private const float ANIM_FRAME_ATK_3 = (3f / 20f);
	private const float ANIM_FRAME_ATK_4 = (4f / 20f);
	private const float ANIM_FRAME_ATK_5 = (5f / 20f);
	private const float ANIM_FRAME_ATK_6 = (6f / 20f);
	private const float ANIM_FRAME_ATK_7 = (7f / 20f);
	private const float ANIM_FRAME_ATK_8 = (8f / 20f);
	
	/// <summary>
	/// Pattern numbers, cast to int for each keyframe. After the two zeros, values count on
	/// implicitly: down moves 0–3, up 4–7, right 8–11, left 12–15, attacks 16–23, and DAMAGE_D,
	/// DAMAGE_U, DAMAGE_R, DAMAGE_L are 24–27. Inserting or reordering a member shifts every later
	/// number.
	/// </summary>
	enum PAT
	{
		STAND_0 = 0,
		/// <summary>
		/// The explicit 0 makes MOVE_D_0 share its value with STAND_0, so every keyframe that uses
		/// STAND_0 shows the same pattern as the first downward move frame. Counting then restarts
		/// from MOVE_D_0.
		/// </summary>
		MOVE_D_0 = 0,MOVE_D_1,MOVE_D_2,MOVE_D_3,
		MOVE_U_0,MOVE_U_1,MOVE_U_2,MOVE_U_3,
		MOVE_R_0,MOVE_R_1,MOVE_R_2,MOVE_R_3,
		MOVE_L_0,MOVE_L_1,MOVE_L_2,MOVE_L_3,
		ATTACK_0,ATTACK_1,ATTACK_2,ATTACK_3,ATTACK_4,ATTACK_5,ATTACK_6,ATTACK_7,
		DAMAGE_D,
		DAMAGE_U,
		DAMAGE_R,
		DAMAGE_L
	};
	
	/// <summary>
	/// Single-keyframe animations like this one hold one pattern from time 0 for their whole
	/// duration. PICK lasts 0.5, and unlike the stand durations it is written without
	/// ANIM_FRAME_MOV_RATE.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),};
	private static float PICK_ANIM_DURALATION =	(0.50f/1.0f);
	
	/// <summary>
	/// STAND_R and STAND_L both hold STAND_0 (value 0) for 1.0, so the two facings show the same
	/// pattern.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),};
	private static float STAND_R_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);
	
	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),};
	private static float STAND_L_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);
	
	/// <summary>
	/// The damaged-stand pair holds DAMAGE_R or DAMAGE_L for 1.0. It differs from DAMAGE_R_ANIM and
	/// DAMAGE_L_ANIM further down only in duration (1.0 versus 0.5) and in the flag each gets in
	/// _animSet (true versus false).
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R),};
	private static float STAND_DMG_R_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);
	
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L),};
	private static float STAND_DMG_L_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);

	/// <summary>
	/// Walk cycles step through one movement row in order. WALK_F uses the MOVE_D row, and WALK_L,
	/// WALK_U and WALK_R use the rows their names match.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_D_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_D_3),
		};
	/// <summary>
	/// 0.4 / 1 = 0.4, so the last keyframe at 0.3 gets the final 0.1 before the cycle ends.
	/// </summary>
	private static float WALK_F_ANIM_DURALATION =	(ANIM_FRAME_MOV_4/ANIM_FRAME_MOV_RATE);
	
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_L_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_L_3),
		};
	private static float WALK_L_ANIM_DURALATION =	(ANIM_FRAME_MOV_4/ANIM_FRAME_MOV_RATE);
	
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_U_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_U_3),
		};
	private static float WALK_U_ANIM_DURALATION =	(ANIM_FRAME_MOV_4/ANIM_FRAME_MOV_RATE);
	
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_R_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_R_3),
		};
	private static float WALK_R_ANIM_DURALATION =	(ANIM_FRAME_MOV_4/ANIM_FRAME_MOV_RATE);

	/// <summary>
	/// Eight attack arrays follow, one per direction name, and each lists the same
	/// ATTACK_0–ATTACK_7 patterns at the same times. Only their last keyframe passes a third
	/// argument, 1, which no other keyframe in this class supplies. Each direction is its own
	/// array, so editing one leaves the others unchanged.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 , (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7, 1),
		};
	/// <summary>
	/// 0.4 / 1 = 0.4. The last keyframe starts at 0.35 and so shows for 0.05, like the others.
	/// </summary>
	private static float ATACK_F_ANIM_DURALATION =	(ANIM_FRAME_ATK_8/ANIM_FRAME_MOV_RATE);
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 , (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7, 1),
		};
	private static float ATACK_LD_ANIM_DURALATION =	(ANIM_FRAME_ATK_8/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 , (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7, 1),
		};
	private static float ATACK_L_ANIM_DURALATION =	(ANIM_FRAME_ATK_8/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 , (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7, 1),
		};
	private static float ATACK_LU_ANIM_DURALATION =	(ANIM_FRAME_ATK_8/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 , (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7, 1),
		};
	private static float ATACK_U_ANIM_DURALATION =	(ANIM_FRAME_ATK_8/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 , (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7, 1),
		};
	private static float ATACK_RU_ANIM_DURALATION =	(ANIM_FRAME_ATK_8/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 , (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7, 1),
		};
	private static float ATACK_R_ANIM_DURALATION =	(ANIM_FRAME_ATK_8/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 , (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 , (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7, 1),
		};
	private static float ATACK_RD_ANIM_DURALATION =	(ANIM_FRAME_ATK_8/ANIM_FRAME_MOV_RATE);
		
	/// <summary>
	/// Two-pose held animations show a movement row's first pattern at time 0 and switch to that
	/// row's fourth pattern at 0.5, within a 1.0 duration. ASTAND_F starts with STAND_0, which
	/// equals MOVE_D_0, so it pairs two frames from the down row.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.MOVE_D_3),
		};
	private static float ASTAND_F_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);
	
	/// <summary>
	/// The left-side variants (LD, L, LU) all use MOVE_L_0 and MOVE_L_3 and are identical in
	/// content.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.MOVE_L_3),
		};
	private static float ASTAND_LD_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.MOVE_L_3),
		};
	private static float ASTAND_L_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.MOVE_L_3),
		};
	private static float ASTAND_LU_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);

	/// <summary>
	/// ASTAND_U is the only held animation built from the MOVE_U row.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.MOVE_U_3),
		};
	private static float ASTAND_U_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);
	
	/// <summary>
	/// The right-side variants (RU, R, RD) all use MOVE_R_0 and MOVE_R_3 and are identical in
	/// content.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.MOVE_R_3),
		};
	private static float ASTAND_RU_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.MOVE_R_3),
		};
	private static float ASTAND_R_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.MOVE_R_3),
		};
	private static float ASTAND_RD_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_MOV_RATE);
	
	
	/// <summary>
	/// Damage animations hold DAMAGE_R or DAMAGE_L for ANIM_FRAME_STAND_1 / 1 = 0.5.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R),};
	private static float DAMAGE_R_ANIM_DURALATION =	(ANIM_FRAME_STAND_1/ANIM_FRAME_MOV_RATE);

	private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L),};
	private static float DAMAGE_L_ANIM_DURALATION =	(ANIM_FRAME_STAND_1/ANIM_FRAME_MOV_RATE);

	/// <summary>
	/// DEAD_ANIM holds STAND_0, the same pattern as the stand, win and skill animations.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),};
	/// <summary>
	/// 1.0 / 3 ≈ 0.333, the shortest duration in the table, below even the 0.4 walk and attack
	/// cycles.
	/// </summary>
	private static float DEAD_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ 3f);

	private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),};
	/// <summary>
	/// 1.0 / 0.5 = 2.0, the longest duration in the table. It divides by ANIM_FRAME_STAND_1 rather
	/// than ANIM_FRAME_MOV_RATE, so moving the held-pose midpoint also changes this length.
	/// </summary>
	private static float WIN_ANIM_DURALATION =	(ANIM_FRAME_STAND_2/ANIM_FRAME_STAND_1);
	
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),};
	/// <summary>
	/// Skill holds STAND_0 for 0.5 / 1 = 0.5.
	/// </summary>
	private static float SKIL_ANIM_DURALATION =	(ANIM_FRAME_STAND_1/ANIM_FRAME_MOV_RATE);
	
	/// <summary>
	/// Thirty entries by position: PICK 0, STAND_R 1, STAND_L 2, STAND_DMG_R 3, STAND_DMG_L 4, WALK
	/// F/L/U/R 5–8, ATACK F through RD 9–16, DAMAGE_R 17, DAMAGE_L 18, DEAD 19, WIN 20, SKIL 21,
	/// ASTAND F through RD 22–29. The flag is true for indices 0–8 and 22–29 and false for 9–21.
	/// This field must stay below the arrays and durations. Static fields initialize in text order,
	/// so declared earlier it would capture null arrays and zero durations.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
	{
		new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false),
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
