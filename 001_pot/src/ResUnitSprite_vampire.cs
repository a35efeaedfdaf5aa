/*
 * Holds the static sprite animation data for one unit: keyframe tables that pair a time value with
 * a sprite frame index, a clip length for each table, and the public _animSet array that bundles
 * them in a fixed order. Nothing is computed at run time, and _animSet entries carry no names, so
 * an entry is identified only by its position in the array. The tables are built by static field
 * initializers, which C# runs in textual order, so every table and duration must stay declared
 * above _animSet or it would capture null arrays and zero lengths. The private PAT enumeration
 * names the same frame indices that the tables write as plain numbers.
 */
using UnityEngine;
using Lang = LangProvider;

/// <summary>
/// Has no instance state; every member is static, so the keyframe and animation objects built here
/// are created once and shared by everything that reads _animSet.
/// </summary>
public class ResUnitSprite_vampire
{
	//=========================================================================
	/* ANIM   */
	private const float ANIM_FRAME_0 = 0f;
	private const float ANIM_FRAME_1 = 0.5f;
	private const float ANIM_FRAME_2 = 0.8f;
	private const float ANIM_FRAME_3 = 1f;

	/// <summary>
	/// Frame 0 is also the first walk-down frame, since PAT.STAND_0 and PAT.MOVE_D_0 both equal 0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
	};
	private static float PICK_ANIM_DURALATION = 0.5f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
	};
	private static float STAND_R_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
	};
	/// <summary>
	/// Standing left shows frame 0 just as standing right does, so the two tables differ only in
	/// their position in _animSet.
	/// </summary>
	private static float STAND_L_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 74),
	};
	/// <summary>
	/// Uses the same frame as DAMAGE_R_ANIM (74) but with a 1.0 clip instead of 0.5, and _animSet
	/// passes true for it where it passes false for the damage table.
	/// </summary>
	private static float STAND_DMG_R_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 75),
	};
	/// <summary>
	/// Pairs with DAMAGE_L_ANIM the same way, both using frame 75.
	/// </summary>
	private static float STAND_DMG_L_ANIM_DURALATION = 1.0f;

	//=====
	private const float ANIM_FRAME_STAND_0 = 0f;
	/// <summary>
	/// Second key time of the attack-stand tables; with their 1.0 clip length it sits halfway
	/// through, so each of the two frames gets an equal share.
	/// </summary>
	private const float ANIM_FRAME_STAND_1 = 0.5f;
	private const float ANIM_FRAME_STAND_2 = 1f;

	//=====
	private const float ANIM_FRAME_MOV_RATE = 1f;
	private const float ANIM_FRAME_MOV_0 = 0f;
	/// <summary>
	/// Walk keys are spaced 0.065 apart, so six keys at 0, 0.065, 0.13, 0.195, 0.26 and 0.325 fit
	/// inside the 0.4 walk clips, the last one 0.075 before the clip length.
	/// </summary>
	private const float ANIM_FRAME_MOV_1 = 0.065f;
	private const float ANIM_FRAME_MOV_2 = 0.13f;
	private const float ANIM_FRAME_MOV_3 = 0.195f;
	private const float ANIM_FRAME_MOV_4 = 0.26f;
	private const float ANIM_FRAME_MOV_5 = 0.325f;
	private const float ANIM_FRAME_MOV_6 = 0.4f;

	/// <summary>
	/// Frames 0 to 5 match PAT.MOVE_D_0 to MOVE_D_5.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,   0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,   1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2,   2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3,   3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4,   4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5,   5),
	};
	private static float WALK_F_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,   18),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,   19),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2,   20),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3,   21),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4,   22),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5,   23),
	};
	/// <summary>
	/// Frames 18 to 23 match PAT.MOVE_L_0 to MOVE_L_5.
	/// </summary>
	private static float WALK_L_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,   6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,   7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2,   8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3,   9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4,   10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5,   11),
	};
	/// <summary>
	/// Frames 6 to 11 match PAT.MOVE_U_0 to MOVE_U_5.
	/// </summary>
	private static float WALK_U_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,   12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,   13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2,   14),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3,   15),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4,   16),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5,   17),
	};
	/// <summary>
	/// Frames 12 to 17 match PAT.MOVE_R_0 to MOVE_R_5.
	/// </summary>
	private static float WALK_R_ANIM_DURALATION = 0.4f;

	//=====
	private const float ANIM_FRAME_ATK_0 = 0f;
	/// <summary>
	/// Attack keys use the same 0.065 spacing as walk keys, so both kinds of table run six frames
	/// inside a 0.4 clip.
	/// </summary>
	private const float ANIM_FRAME_ATK_1 = 0.065f;
	private const float ANIM_FRAME_ATK_2 = 0.13f;
	private const float ANIM_FRAME_ATK_3 = 0.195f;
	private const float ANIM_FRAME_ATK_4 = 0.26f;
	private const float ANIM_FRAME_ATK_5 = 0.325f;
	private const float ANIM_FRAME_ATK_6 = 0.4f;

	/// <summary>
	/// Each attack table's last key, at 0.325, passes a third argument of 1 to SPRITE_KEYFRAME; no
	/// other key in this class passes one, so a new attack table should end the same way to match
	/// the others.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   48),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   49),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   50),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,   51),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4,   52),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5,   53, 1),
	};
	/// <summary>
	/// Each of the eight attack tables has a 0.4 clip, and _animSet passes false for all of them.
	/// </summary>
	private static float ATACK_F_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   68),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   69),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   70),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,   71),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4,   72),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5,   73, 1),
	};
	/// <summary>
	/// Frames 68 to 73 match PAT.ATTACK_LD_0 to ATTACK_LD_5.
	/// </summary>
	private static float ATACK_LD_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   42),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   43),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   44),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,   45),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4,   46),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5,   47, 1),
	};
	/// <summary>
	/// Frames 42 to 47 match PAT.ATTACK_L_0 to ATTACK_L_5.
	/// </summary>
	private static float ATACK_L_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   60),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   61),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   62),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,   63),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4,   64),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5,   65, 1),
	};
	/// <summary>
	/// Frames 60 to 65 match PAT.ATTACK_LU_0 to ATTACK_LU_5.
	/// </summary>
	private static float ATACK_LU_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   30),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   31),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   32),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,   33),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4,   34),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5,   35, 1),
	};
	/// <summary>
	/// Frames 30 to 35 match PAT.ATTACK_U_0 to ATTACK_U_5.
	/// </summary>
	private static float ATACK_U_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   48),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   49),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   50),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,   51),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4,   52),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5,   53, 1),
	};
	/// <summary>
	/// Frames 48 to 53 match PAT.ATTACK_RU_0 to ATTACK_RU_5.
	/// </summary>
	private static float ATACK_RU_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   36),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   37),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   38),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,   39),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4,   40),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5,   41, 1),
	};
	/// <summary>
	/// Frames 36 to 41 match PAT.ATTACK_R_0 to ATTACK_R_5.
	/// </summary>
	private static float ATACK_R_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   54),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   55),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   56),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3,   57),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4,   58),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5,   59, 1),
	};
	/// <summary>
	/// Frames 54 to 59 match PAT.ATTACK_RD_0 to ATTACK_RD_5.
	/// </summary>
	private static float ATACK_RD_ANIM_DURALATION = 0.4f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,   48),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,   53),
	};
	/// <summary>
	/// Each attack-stand table holds two frames taken from the attack table for the same direction:
	/// its first and its last, here 48 and 53 from ATACK_F_ANIM. Changing an attack table's frames
	/// therefore means changing its attack-stand table as well.
	/// </summary>
	private static float ASTAND_F_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,   68),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,   73),
	};
	private static float ASTAND_LD_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,   42),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,   47),
	};
	/// <summary>
	/// For example, ATACK_L_ANIM runs 42 to 47, so this table keys 42 at 0 and 47 at 0.5.
	/// </summary>
	private static float ASTAND_L_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,   60),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,   65),
	};
	/// <summary>
	/// Takes 60 and 65, the ends of ATACK_LU_ANIM.
	/// </summary>
	private static float ASTAND_LU_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,   30),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,   35),
	};
	/// <summary>
	/// Takes 30 and 35, the ends of ATACK_U_ANIM.
	/// </summary>
	private static float ASTAND_U_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,   48),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,   53),
	};
	private static float ASTAND_RU_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,   36),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,   41),
	};
	/// <summary>
	/// Takes 36 and 41, the ends of ATACK_R_ANIM.
	/// </summary>
	private static float ASTAND_R_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,   54),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,   59),
	};
	/// <summary>
	/// Takes 54 and 59, the ends of ATACK_RD_ANIM.
	/// </summary>
	private static float ASTAND_RD_ANIM_DURALATION = 1.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM =
	{
 		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,    74),
	};
	/// <summary>
	/// Frame 74 is PAT.DAMAGE_R; this clip is 0.5, half the 1.0 of STAND_DMG_R_ANIM, which uses the
	/// same frame.
	/// </summary>
	private static float DAMAGE_R_ANIM_DURALATION = 0.5f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,    75),
	};
	/// <summary>
	/// Frame 75 is PAT.DAMAGE_L, also used by STAND_DMG_L_ANIM.
	/// </summary>
	private static float DAMAGE_L_ANIM_DURALATION = 0.5f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
	};
	/// <summary>
	/// The dead, win and skill tables all show frame 0 and differ only in clip length: 1.2, 2.0 and
	/// 0.5.
	/// </summary>
	private static float DEAD_ANIM_DURALATION = 1.2f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] WIN_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
	};
	private static float WIN_ANIM_DURALATION = 2.0f;

	//=====
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
	};
	/// <summary>
	/// _animSet below holds 30 entries: index 0 pick, 1 to 4 stand and standing damage, 5 to 8
	/// walk, 9 to 16 attack, 17 to 21 damage, dead, win and skill, and 22 to 29 attack-stand. The
	/// third argument is true for 0 to 8 and 22 to 29 and false for 9 to 21. Inserting or
	/// reordering an entry shifts the index of every entry after it.
	/// </summary>
	private static float SKIL_ANIM_DURALATION = 0.5f;

	//=========================================================================
	/* _animSet   */
	public static Anim.SPRITE_ANIMATION[] _animSet =
	{	
		new Anim.SPRITE_ANIMATION(PICK_ANIM,  PICK_ANIM_DURALATION,  true),

		new Anim.SPRITE_ANIMATION(STAND_R_ANIM,  STAND_R_ANIM_DURALATION,  true),
		new Anim.SPRITE_ANIMATION(STAND_L_ANIM,  STAND_L_ANIM_DURALATION,  true),
		new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM,  STAND_DMG_R_ANIM_DURALATION,  true),
		new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM,  STAND_DMG_L_ANIM_DURALATION,  true),

		new Anim.SPRITE_ANIMATION(WALK_F_ANIM,   WALK_F_ANIM_DURALATION,   true),
		new Anim.SPRITE_ANIMATION(WALK_L_ANIM,   WALK_L_ANIM_DURALATION,   true),
		new Anim.SPRITE_ANIMATION(WALK_U_ANIM,   WALK_U_ANIM_DURALATION,   true),
		new Anim.SPRITE_ANIMATION(WALK_R_ANIM,   WALK_R_ANIM_DURALATION,   true),

		new Anim.SPRITE_ANIMATION(ATACK_F_ANIM,    ATACK_F_ANIM_DURALATION,   false),
		new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM,   ATACK_LD_ANIM_DURALATION,  false),
		new Anim.SPRITE_ANIMATION(ATACK_L_ANIM,    ATACK_L_ANIM_DURALATION,   false),
		new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM,   ATACK_LU_ANIM_DURALATION,  false),
		new Anim.SPRITE_ANIMATION(ATACK_U_ANIM,    ATACK_U_ANIM_DURALATION,   false),
		new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM,   ATACK_RU_ANIM_DURALATION,  false),
		new Anim.SPRITE_ANIMATION(ATACK_R_ANIM,    ATACK_R_ANIM_DURALATION,   false),
		new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM,   ATACK_RD_ANIM_DURALATION,  false),

		new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM,  DAMAGE_R_ANIM_DURALATION,  false),
		new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM,  DAMAGE_L_ANIM_DURALATION,  false),
		new Anim.SPRITE_ANIMATION(DEAD_ANIM,   DEAD_ANIM_DURALATION,  false),
		new Anim.SPRITE_ANIMATION(WIN_ANIM,    WIN_ANIM_DURALATION,   false),
		new Anim.SPRITE_ANIMATION(SKIL_ANIM,  SKIL_ANIM_DURALATION,  false),

		new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM,    ASTAND_F_ANIM_DURALATION,   true),
		new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM,   ASTAND_LD_ANIM_DURALATION,  true),
		new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM,    ASTAND_L_ANIM_DURALATION,   true),
		new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM,   ASTAND_LU_ANIM_DURALATION,  true),
		new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM,    ASTAND_U_ANIM_DURALATION,   true),
		new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM,   ASTAND_RU_ANIM_DURALATION,  true),
		new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM,    ASTAND_R_ANIM_DURALATION,   true),
		new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM,   ASTAND_RD_ANIM_DURALATION,  true),
	};

	//=========================================================================
	/* PAT */
	private enum PAT : int
	{
		/// <summary>
		/// C# allows repeated enum values, so STAND_0 and MOVE_D_0 are both 0. The tables above
		/// write literal numbers rather than these names, so the two must be kept in step by hand.
		/// </summary>
		STAND_0 = 0,
		MOVE_D_0 = 0,
		MOVE_D_1 = 1,
		MOVE_D_2 = 2,
		MOVE_D_3 = 3,
		MOVE_D_4 = 4,
		MOVE_D_5 = 5,

		MOVE_U_0 = 6,
		MOVE_U_1 = 7,
		MOVE_U_2 = 8,
		MOVE_U_3 = 9,
		MOVE_U_4 = 10,
		MOVE_U_5 = 11,

		MOVE_R_0 =  12,
		MOVE_R_1 =  13,
		MOVE_R_2 =  14,
		MOVE_R_3 =  15,
		MOVE_R_4 =  16,
		MOVE_R_5 =  17,

		MOVE_L_0 =  18,
		MOVE_L_1 =  19,
		MOVE_L_2 =  20,
		MOVE_L_3 =  21,
		MOVE_L_4 =  22,
		MOVE_L_5 =  23,

		ATTACK_D_0 = 24,
		ATTACK_D_1 = 25,
		ATTACK_D_2 = 26,
		ATTACK_D_3 = 27,
		ATTACK_D_4 = 28,
		ATTACK_D_5 = 29,

		ATTACK_U_0 = 30,
		ATTACK_U_1 = 31,
		ATTACK_U_2 = 32,
		ATTACK_U_3 = 33,
		ATTACK_U_4 = 34,
		ATTACK_U_5 = 35,
	
		ATTACK_R_0 = 36,
		ATTACK_R_1 = 37,
		ATTACK_R_2 = 38,
		ATTACK_R_3 = 39,
		ATTACK_R_4 = 40,
		ATTACK_R_5 = 41,

		ATTACK_L_0 = 42,
		ATTACK_L_1 = 43,
		ATTACK_L_2 = 44,
		ATTACK_L_3 = 45,
		ATTACK_L_4 = 46,
		ATTACK_L_5 = 47,

		ATTACK_RU_0 = 48,
		ATTACK_RU_1 = 49,
		ATTACK_RU_2 = 50,
		ATTACK_RU_3 = 51,
		ATTACK_RU_4 = 52,
		ATTACK_RU_5 = 53,

		ATTACK_RD_0 = 54,
		ATTACK_RD_1 = 55,
		ATTACK_RD_2 = 56,
		ATTACK_RD_3 = 57,
		ATTACK_RD_4 = 58,
		ATTACK_RD_5 = 59,

		ATTACK_LU_0 = 60,
		ATTACK_LU_1 = 61,
		ATTACK_LU_2 = 62,
		ATTACK_LU_3 = 63,
		ATTACK_LU_4 = 64,
		ATTACK_LU_5 = 65,

		/// <summary>
		/// Numbering jumps from 65 to 68 here, so 66 and 67 have no name.
		/// </summary>
		ATTACK_LD_0 = 68,
		ATTACK_LD_1 = 69,
		ATTACK_LD_2 = 70,
		ATTACK_LD_3 = 71,
		ATTACK_LD_4 = 72,
		ATTACK_LD_5 = 73,

		DAMAGE_D = 72,
		DAMAGE_U = 73,
		/// <summary>
		/// DAMAGE_R and DAMAGE_L are the frames shown by the standing-damage and damage tables.
		/// </summary>
		DAMAGE_R = 74,
		DAMAGE_L = 75,
    }
}
