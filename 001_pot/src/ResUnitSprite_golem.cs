/// <summary>
/// Defines the golem's sprite animations as static data and runs no logic. The private PAT enum
/// names pattern numbers. Each keyframe array pairs times with those numbers, cast to int, and has
/// its own duration constant. The public _animSet bundles every array with its duration and a
/// boolean. _animSet is a plain array, so an animation is reached only by its position in it. The
/// pattern numbers inside each keyframe, not the PAT names, decide what is drawn, and several names
/// share a number.
/// </summary>
public class ResUnitSprite_golem 
{
	const	float	ANIM_FRAME_0 =	0.0f;
	const	float	ANIM_FRAME_1 =	0.5f;
	const	float	ANIM_FRAME_2 =	0.8f;
	const	float	ANIM_FRAME_3 =	1.0f;
 
	/// <summary>
	/// Stand times are spaced 0.5 apart. ANIM_FRAME_STAND_0 (0) is the time of the single keyframe
	/// in WIN_ANIM and SKIL_ANIM, so those two tables start their only pattern at the very
	/// beginning of their 2.0 and 0.5 durations.
	/// </summary>
	const	float	ANIM_FRAME_STAND_0 =	0.0f;
	const	float	ANIM_FRAME_STAND_1 =	0.5f;
	const	float	ANIM_FRAME_STAND_2 =	1.0f;
	const	float	ANIM_FRAME_MOV_RATE =	4.0f;
	/// <summary>
	/// Walk times step by 0.28, so MOV_5 = 5 × 0.28 = 1.4. MOV_6 = 1.6 equals every WALK_* and
	/// WALK_DMG_* duration. The walk tables write these same numbers as literals rather than
	/// through these constants, so a walk retiming has to be typed into each of those eight tables.
	/// </summary>
	const	float	ANIM_FRAME_MOV_0 =	0.0f;
	const	float	ANIM_FRAME_MOV_1 =	0.28f;
	const	float	ANIM_FRAME_MOV_2 =	0.56f;
	const	float	ANIM_FRAME_MOV_3 =	0.84f;
	const	float	ANIM_FRAME_MOV_4 =	1.12f;
	const	float	ANIM_FRAME_MOV_5 =	1.4f;
	const	float	ANIM_FRAME_MOV_6 =	1.6f;

	/// <summary>
	/// Attack times step by 0.05. ATK_0 to ATK_13 (0.0 to 0.65) give the fourteen keyframes used by
	/// every ATACK_* table. ATK_14 = 0.7 equals ATACK_*_ANIM_DURALATION, so the gap after the last
	/// keyframe (0.7 − 0.65 = 0.05) matches the spacing between the others.
	/// </summary>
	const	float	ANIM_FRAME_ATK_0 =	0.0f;
	const	float	ANIM_FRAME_ATK_1 =	0.05f;
	const	float	ANIM_FRAME_ATK_2 =	0.1f;
	const	float	ANIM_FRAME_ATK_3 =	0.15f;
	const	float	ANIM_FRAME_ATK_4 =	0.2f;
	const	float	ANIM_FRAME_ATK_5 =	0.25f;
	const	float	ANIM_FRAME_ATK_6 =	0.3f;
	const	float	ANIM_FRAME_ATK_7 =	0.35f;
	const	float	ANIM_FRAME_ATK_8 =	0.4f;
	const	float	ANIM_FRAME_ATK_9 =	0.45f;
	const	float	ANIM_FRAME_ATK_10 =	0.5f;
	const	float	ANIM_FRAME_ATK_11 =	0.55f;
	const	float	ANIM_FRAME_ATK_12 =	0.6f;
	const	float	ANIM_FRAME_ATK_13 =	0.65f;
	const	float	ANIM_FRAME_ATK_14 =	0.7f;
	/// <summary>
	/// Crystal-attack times step by 0.065 over six keyframes (0.0 to 0.325). ATTACK_CRYSTAL_6 = 0.4
	/// equals the crystal durations, so the gap after the last keyframe is 0.4 − 0.325 = 0.075,
	/// slightly longer than the 0.065 between the others.
	/// </summary>
	const	float	ANIM_FRAME_ATTACK_CRYSTAL_0 =	0.0f;
	const	float	ANIM_FRAME_ATTACK_CRYSTAL_1 =	0.065f;
	const	float	ANIM_FRAME_ATTACK_CRYSTAL_2 =	0.13f;
	const	float	ANIM_FRAME_ATTACK_CRYSTAL_3 =	0.195f;
	const	float	ANIM_FRAME_ATTACK_CRYSTAL_4 =	0.26f;
	const	float	ANIM_FRAME_ATTACK_CRYSTAL_5 =	0.325f;
	const	float	ANIM_FRAME_ATTACK_CRYSTAL_6 =	0.4f;

	/// <summary>
	/// Death times step by 0.1. The death tables use DEAD_0 to DEAD_8 (0.0 to 0.8) for nine
	/// keyframes, and DEAD_9 = 0.9 equals their durations, leaving the same 0.1 after the last
	/// keyframe.
	/// </summary>
	const	float	ANIM_FRAME_DEAD_0 =	0.0f;
	const	float	ANIM_FRAME_DEAD_1 =	0.1f;
	const	float	ANIM_FRAME_DEAD_2 =	0.2f;
	const	float	ANIM_FRAME_DEAD_3 =	0.3f;
	const	float	ANIM_FRAME_DEAD_4 =	0.4f;
	const	float	ANIM_FRAME_DEAD_5 =	0.5f;
	const	float	ANIM_FRAME_DEAD_6 =	0.6f;
	const	float	ANIM_FRAME_DEAD_7 =	0.7f;
	const	float	ANIM_FRAME_DEAD_8 =	0.8f;
	const	float	ANIM_FRAME_DEAD_9 =	0.9f;

	/// <summary>
	/// Pattern numbers, stored in keyframes as int, so only the number matters once cast. C# lets
	/// members share a value, and this enum does so on purpose. STAND_0 equals MOVE_D_0, all eight
	/// ATTACK_* directions reuse 48 to 61, and DAMAGE_R and DAMAGE_L equal two MOVE_DMG members.
	/// The numbers cover 0 to 121 with no gaps, so the next free number is 122.
	/// </summary>
	enum	PAT
	{
		/// <summary>
		/// Because STAND_0 is 0, the same as MOVE_D_0, every table that shows STAND_0 draws the
		/// first down-walk pattern.
		/// </summary>
		STAND_0				= 0 ,
		/// <summary>
		/// The move blocks are numbered by direction D 0–5, L 6–11, U 12–17, R 18–23. That differs
		/// from the order they are listed here, so take a block's range from its values, not from
		/// its position in the listing.
		/// </summary>
		MOVE_D_0			= 0 ,
		MOVE_D_1			= 1 ,
		MOVE_D_2			= 2 ,
		MOVE_D_3			= 3 ,
		MOVE_D_4			= 4 ,
		MOVE_D_5			= 5 ,
		MOVE_U_0			= 12 ,
		MOVE_U_1			= 13 ,
		MOVE_U_2			= 14 ,
		MOVE_U_3			= 15 ,
		MOVE_U_4			= 16 ,
		MOVE_U_5			= 17 ,
		MOVE_R_0			= 18 ,
		MOVE_R_1			= 19 ,
		MOVE_R_2			= 20 ,
		MOVE_R_3			= 21 ,
		MOVE_R_4			= 22 ,
		MOVE_R_5			= 23 ,
		/// <summary>
		/// The L block is listed last among the moves but is numbered 6–11, straight after the D
		/// block.
		/// </summary>
		MOVE_L_0			= 6 ,
		MOVE_L_1			= 7 ,
		MOVE_L_2			= 8 ,
		MOVE_L_3			= 9 ,
		MOVE_L_4			= 10 ,
		MOVE_L_5			= 11 ,
		/// <summary>
		/// Crystal-attack blocks hold six patterns per direction in the order D, L, U, R, covering
		/// 24 to 47. Each ATTACK_CRYSTAL_*_ANIM table steps through one block from _0 to _5.
		/// </summary>
		ATTACK_CRYSTAL_D_0 	=	24,
		ATTACK_CRYSTAL_D_1 	=	25,
		ATTACK_CRYSTAL_D_2 	=	26,
		ATTACK_CRYSTAL_D_3 	=	27,
		ATTACK_CRYSTAL_D_4 	=	28,
		ATTACK_CRYSTAL_D_5 	=	29,
		ATTACK_CRYSTAL_L_0 	=	30,
		ATTACK_CRYSTAL_L_1 	=	31,
		ATTACK_CRYSTAL_L_2 	=	32,
		ATTACK_CRYSTAL_L_3 	=	33,
		ATTACK_CRYSTAL_L_4 	=	34,
		ATTACK_CRYSTAL_L_5 	=	35,
		ATTACK_CRYSTAL_U_0 	=	36,
		ATTACK_CRYSTAL_U_1 	=	37,
		ATTACK_CRYSTAL_U_2 	=	38,
		ATTACK_CRYSTAL_U_3 	=	39,
		ATTACK_CRYSTAL_U_4 	=	40,
		ATTACK_CRYSTAL_U_5 	=	41,
		ATTACK_CRYSTAL_R_0 	=	42,
		ATTACK_CRYSTAL_R_1 	=	43,
		ATTACK_CRYSTAL_R_2 	=	44,
		ATTACK_CRYSTAL_R_3 	=	45,
		ATTACK_CRYSTAL_R_4 	=	46,
		ATTACK_CRYSTAL_R_5 	=	47,
		/// <summary>
		/// The attack uses fourteen patterns, 48 to 61, matching the fourteen ATK time constants
		/// one for one.
		/// </summary>
		ATTACK_D_0	=	48,
		ATTACK_D_1	=	49,
		ATTACK_D_2	=	50,
		ATTACK_D_3	=	51,
		ATTACK_D_4	=	52,
		ATTACK_D_5	=	53,
		ATTACK_D_6	=	54,
		ATTACK_D_7	=	55,
		ATTACK_D_8	=	56,
		ATTACK_D_9	=	57,
		ATTACK_D_10	=	58,
		ATTACK_D_11	=	59,
		ATTACK_D_12	=	60,
		ATTACK_D_13	=	61,
		/// <summary>
		/// ATTACK_LD through ATTACK_RD repeat the ATTACK_D numbers exactly, so all eight ATACK_*
		/// tables draw the same fourteen patterns. To give one direction its own patterns, its
		/// block must be renumbered to free values here; the tables need no change.
		/// </summary>
		ATTACK_LD_0	=	48,
		ATTACK_LD_1	=	49,
		ATTACK_LD_2	=	50,
		ATTACK_LD_3	=	51,
		ATTACK_LD_4	=	52,
		ATTACK_LD_5	=	53,
		ATTACK_LD_6	=	54,
		ATTACK_LD_7	=	55,
		ATTACK_LD_8	=	56,
		ATTACK_LD_9	=	57,
		ATTACK_LD_10	=	58,
		ATTACK_LD_11	=	59,
		ATTACK_LD_12	=	60,
		ATTACK_LD_13	=	61,
		ATTACK_L_0	=	48,
		ATTACK_L_1	=	49,
		ATTACK_L_2	=	50,
		ATTACK_L_3	=	51,
		ATTACK_L_4	=	52,
		ATTACK_L_5	=	53,
		ATTACK_L_6	=	54,
		ATTACK_L_7	=	55,
		ATTACK_L_8	=	56,
		ATTACK_L_9	=	57,
		ATTACK_L_10	=	58,
		ATTACK_L_11	=	59,
		ATTACK_L_12	=	60,
		ATTACK_L_13	=	61,
		ATTACK_LU_0	=	48,
		ATTACK_LU_1	=	49,
		ATTACK_LU_2	=	50,
		ATTACK_LU_3	=	51,
		ATTACK_LU_4	=	52,
		ATTACK_LU_5	=	53,
		ATTACK_LU_6	=	54,
		ATTACK_LU_7	=	55,
		ATTACK_LU_8	=	56,
		ATTACK_LU_9	=	57,
		ATTACK_LU_10	=	58,
		ATTACK_LU_11	=	59,
		ATTACK_LU_12	=	60,
		ATTACK_LU_13	=	61,
		ATTACK_U_0	=	48,
		ATTACK_U_1	=	49,
		ATTACK_U_2	=	50,
		ATTACK_U_3	=	51,
		ATTACK_U_4	=	52,
		ATTACK_U_5	=	53,
		ATTACK_U_6	=	54,
		ATTACK_U_7	=	55,
		ATTACK_U_8	=	56,
		ATTACK_U_9	=	57,
		ATTACK_U_10	=	58,
		ATTACK_U_11	=	59,
		ATTACK_U_12	=	60,
		ATTACK_U_13	=	61,
		ATTACK_RU_0	=	48,
		ATTACK_RU_1	=	49,
		ATTACK_RU_2	=	50,
		ATTACK_RU_3	=	51,
		ATTACK_RU_4	=	52,
		ATTACK_RU_5	=	53,
		ATTACK_RU_6	=	54,
		ATTACK_RU_7	=	55,
		ATTACK_RU_8	=	56,
		ATTACK_RU_9	=	57,
		ATTACK_RU_10	=	58,
		ATTACK_RU_11	=	59,
		ATTACK_RU_12	=	60,
		ATTACK_RU_13	=	61,
		ATTACK_R_0	=	48,
		ATTACK_R_1	=	49,
		ATTACK_R_2	=	50,
		ATTACK_R_3	=	51,
		ATTACK_R_4	=	52,
		ATTACK_R_5	=	53,
		ATTACK_R_6	=	54,
		ATTACK_R_7	=	55,
		ATTACK_R_8	=	56,
		ATTACK_R_9	=	57,
		ATTACK_R_10	=	58,
		ATTACK_R_11	=	59,
		ATTACK_R_12	=	60,
		ATTACK_R_13	=	61,
		ATTACK_RD_0	=	48,
		ATTACK_RD_1	=	49,
		ATTACK_RD_2	=	50,
		ATTACK_RD_3	=	51,
		ATTACK_RD_4	=	52,
		ATTACK_RD_5	=	53,
		ATTACK_RD_6	=	54,
		ATTACK_RD_7	=	55,
		ATTACK_RD_8	=	56,
		ATTACK_RD_9	=	57,
		ATTACK_RD_10	=	58,
		ATTACK_RD_11	=	59,
		ATTACK_RD_12	=	60,
		ATTACK_RD_13	=	61,
		/// <summary>
		/// Damaged-walk blocks follow the attack block: D 62–67, L 68–73, U 74–79, R 80–85. Each
		/// has six patterns, like the plain walk blocks.
		/// </summary>
		MOVE_DMG_D_0 =	62,
		MOVE_DMG_D_1 =	63,
		MOVE_DMG_D_2 =	64,
		MOVE_DMG_D_3 =	65,
		MOVE_DMG_D_4 =	66,
		MOVE_DMG_D_5 =	67,
		MOVE_DMG_L_0 =	68,
		MOVE_DMG_L_1 =	69,
		MOVE_DMG_L_2 =	70,
		MOVE_DMG_L_3 =	71,
		MOVE_DMG_L_4 =	72,
		MOVE_DMG_L_5 =	73,
		MOVE_DMG_U_0 =	74,
		MOVE_DMG_U_1 =	75,
		MOVE_DMG_U_2 =	76,
		MOVE_DMG_U_3 =	77,
		MOVE_DMG_U_4 =	78,
		MOVE_DMG_U_5 =	79,
		MOVE_DMG_R_0 =	80,
		MOVE_DMG_R_1 =	81,
		MOVE_DMG_R_2 =	82,
		MOVE_DMG_R_3 =	83,
		MOVE_DMG_R_4 =	84,
		MOVE_DMG_R_5 =	85,
		/// <summary>
		/// DAMAGE_R is MOVE_DMG_R_0 (80) and DAMAGE_L is MOVE_DMG_L_0 (68), so the standing damage
		/// pose is the first damaged-walk frame. If either MOVE_DMG block is renumbered, these two
		/// no longer follow it.
		/// </summary>
		DAMAGE_R	=	80,
		DAMAGE_L	=	68,
		/// <summary>
		/// Death blocks hold nine patterns per direction: D 86–94, L 95–103, U 104–112, R 113–121.
		/// The nine matches the nine DEAD time constants used per death table.
		/// </summary>
		DEAD_D_0	=	86,
		DEAD_D_1	=	87,
		DEAD_D_2	=	88,
		DEAD_D_3	=	89,
		DEAD_D_4	=	90,
		DEAD_D_5	=	91,
		DEAD_D_6	=	92,
		DEAD_D_7	=	93,
		DEAD_D_8	=	94,
		DEAD_L_0	=	95,
		DEAD_L_1	=	96,
		DEAD_L_2	=	97,
		DEAD_L_3	=	98,
		DEAD_L_4	=	99,
		DEAD_L_5	=	100,
		DEAD_L_6	=	101,
		DEAD_L_7	=	102,
		DEAD_L_8	=	103,
		DEAD_U_0	=	104,
		DEAD_U_1	=	105,
		DEAD_U_2	=	106,
		DEAD_U_3	=	107,
		DEAD_U_4	=	108,
		DEAD_U_5	=	109,
		DEAD_U_6	=	110,
		DEAD_U_7	=	111,
		DEAD_U_8	=	112,
		DEAD_R_0	=	113,
		DEAD_R_1	=	114,
		DEAD_R_2	=	115,
		DEAD_R_3	=	116,
		DEAD_R_4	=	117,
		DEAD_R_5	=	118,
		DEAD_R_6	=	119,
		DEAD_R_7	=	120,
		DEAD_R_8	=	121
	}
	/// <summary>
	/// A table with a single keyframe at time 0 supplies one pattern for the whole entry. Here it
	/// is pattern 0, shared with MOVE_D_0.
	/// </summary>
	const	float	PICK_ANIM_DURALATION	=	0.5f;
	/// <summary>
	/// The keyframe arrays are static field initializers, which C# runs in textual order. They sit
	/// above _animSet so they are already built when its initializer reads them. If one were
	/// declared below _animSet, that entry would receive null.
	/// </summary>
	static	Anim.SPRITE_KEYFRAME[]	PICK_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.STAND_0	)
	};

	/// <summary>
	/// STAND_R_ANIM shows pattern 0, the first down-walk frame, not a right-facing pattern; its
	/// duration is 1.0.
	/// </summary>
	const	float	STAND_R_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	STAND_R_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.STAND_0	)
	};

	/// <summary>
	/// STAND_L_ANIM holds the same single pattern 0 and the same 1.0 duration as STAND_R_ANIM, so
	/// the two produce the same output.
	/// </summary>
	const	float	STAND_L_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	STAND_L_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.STAND_0	)
	};


	/// <summary>
	/// This table holds pattern 80 for 1.0 and is entered in _animSet with true. DAMAGE_R_ANIM
	/// further down holds the same pattern 80 for 0.5 and is entered with false, so the two differ
	/// only in duration and that flag.
	/// </summary>
	const	float	STAND_DMG_R_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	STAND_DMG_R_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.DAMAGE_R	)
	};

	/// <summary>
	/// Left counterpart of STAND_DMG_R_ANIM: pattern 68, the first left damaged-walk frame, held
	/// for 1.0.
	/// </summary>
	const	float	STAND_DMG_L_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	STAND_DMG_L_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.DAMAGE_L	)
	};

	/// <summary>
	/// Six keyframes 0.28 apart step through the down block 0–5. The last keyframe is at 1.4, which
	/// leaves 1.6 − 1.4 = 0.2 before the duration ends, shorter than the 0.28 between the earlier
	/// keyframes.
	/// </summary>
	const	float	WALK_F_ANIM_DURALATION	=	1.6f;
	static	Anim.SPRITE_KEYFRAME[]	WALK_F_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_D_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.28f ,	(int)PAT.MOVE_D_1	 ),
		new	Anim.SPRITE_KEYFRAME(    0.56f ,	(int)PAT.MOVE_D_2	 ),
		new	Anim.SPRITE_KEYFRAME(    0.84f ,	(int)PAT.MOVE_D_3	 ),
		new	Anim.SPRITE_KEYFRAME(    1.12f ,	(int)PAT.MOVE_D_4	 ),
		new	Anim.SPRITE_KEYFRAME(    1.4f ,	(int)PAT.MOVE_D_5	 )
	};

	/// <summary>
	/// Uses the same times as WALK_F_ANIM over the L block 6–11. The four walk tables share their
	/// times and their 1.6 duration, so retiming only one of them would give that direction
	/// different timing from the rest.
	/// </summary>
	const	float	WALK_L_ANIM_DURALATION	=	1.6f;
	static	Anim.SPRITE_KEYFRAME[]	WALK_L_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_L_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.28f ,	(int)PAT.MOVE_L_1	 ),
		new	Anim.SPRITE_KEYFRAME(    0.56f ,	(int)PAT.MOVE_L_2	 ),
		new	Anim.SPRITE_KEYFRAME(    0.84f ,	(int)PAT.MOVE_L_3	 ),
		new	Anim.SPRITE_KEYFRAME(    1.12f ,	(int)PAT.MOVE_L_4	 ),
		new	Anim.SPRITE_KEYFRAME(    1.4f ,	(int)PAT.MOVE_L_5	 )
	};

	/// <summary>
	/// Up block 12–17, with the same walk times and 1.6 duration.
	/// </summary>
	const	float	WALK_U_ANIM_DURALATION	=	1.6f;
	static	Anim.SPRITE_KEYFRAME[]	WALK_U_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_U_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.28f ,	(int)PAT.MOVE_U_1	 ),
		new	Anim.SPRITE_KEYFRAME(    0.56f ,	(int)PAT.MOVE_U_2	 ),
		new	Anim.SPRITE_KEYFRAME(    0.84f ,	(int)PAT.MOVE_U_3	 ),
		new	Anim.SPRITE_KEYFRAME(    1.12f ,	(int)PAT.MOVE_U_4	 ),
		new	Anim.SPRITE_KEYFRAME(    1.4f ,	(int)PAT.MOVE_U_5	 )
	};

	/// <summary>
	/// Right block 18–23, with the same walk times and 1.6 duration.
	/// </summary>
	const	float	WALK_R_ANIM_DURALATION	=	1.6f;
	static	Anim.SPRITE_KEYFRAME[]	WALK_R_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_R_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.28f ,	(int)PAT.MOVE_R_1	 ),
		new	Anim.SPRITE_KEYFRAME(    0.56f ,	(int)PAT.MOVE_R_2	 ),
		new	Anim.SPRITE_KEYFRAME(    0.84f ,	(int)PAT.MOVE_R_3	 ),
		new	Anim.SPRITE_KEYFRAME(    1.12f ,	(int)PAT.MOVE_R_4	 ),
		new	Anim.SPRITE_KEYFRAME(    1.4f ,	(int)PAT.MOVE_R_5	 )
	};

	/// <summary>
	/// Fourteen keyframes 0.05 apart cover patterns 48–61 within the 0.7 duration. Keyframe 11, at
	/// time 0.55 with pattern 59, is the only one passing the extra argument 1. Every ATACK_* table
	/// marks that same keyframe, so moving the mark means editing all eight tables.
	/// </summary>
	const	float	ATACK_F_ANIM_DURALATION	=	0.7f;
	static	Anim.SPRITE_KEYFRAME[]	ATACK_F_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_0 ,	(int)PAT.ATTACK_D_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_1 ,	(int)PAT.ATTACK_D_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_2 ,	(int)PAT.ATTACK_D_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_3 ,	(int)PAT.ATTACK_D_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_4 ,	(int)PAT.ATTACK_D_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_5 ,	(int)PAT.ATTACK_D_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_6 ,	(int)PAT.ATTACK_D_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_7 ,	(int)PAT.ATTACK_D_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_8 ,	(int)PAT.ATTACK_D_8	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_9 ,	(int)PAT.ATTACK_D_9	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_10 ,	(int)PAT.ATTACK_D_10	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_11 ,	(int)PAT.ATTACK_D_11,1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_12 ,	(int)PAT.ATTACK_D_12	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_13 ,	(int)PAT.ATTACK_D_13	 )
	};

	/// <summary>
	/// Matches ATACK_F_ANIM in times, patterns and the marked keyframe 11. This follows because
	/// each ATTACK_LD_* member has the same number as its ATTACK_D_* twin.
	/// </summary>
	const	float	ATACK_LD_ANIM_DURALATION	=	0.7f;
	static	Anim.SPRITE_KEYFRAME[]	ATACK_LD_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_0 ,	(int)PAT.ATTACK_LD_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_1 ,	(int)PAT.ATTACK_LD_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_2 ,	(int)PAT.ATTACK_LD_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_3 ,	(int)PAT.ATTACK_LD_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_4 ,	(int)PAT.ATTACK_LD_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_5 ,	(int)PAT.ATTACK_LD_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_6 ,	(int)PAT.ATTACK_LD_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_7 ,	(int)PAT.ATTACK_LD_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_8 ,	(int)PAT.ATTACK_LD_8	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_9 ,	(int)PAT.ATTACK_LD_9	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_10 ,	(int)PAT.ATTACK_LD_10	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_11 ,	(int)PAT.ATTACK_LD_11,1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_12 ,	(int)PAT.ATTACK_LD_12	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_13 ,	(int)PAT.ATTACK_LD_13	 )
	};

	/// <summary>
	/// Same data as ATACK_F_ANIM, reached through the ATTACK_L_* names, which resolve to 48–61.
	/// </summary>
	const	float	ATACK_L_ANIM_DURALATION	=	0.7f;
	static	Anim.SPRITE_KEYFRAME[]	ATACK_L_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_0 ,	(int)PAT.ATTACK_L_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_1 ,	(int)PAT.ATTACK_L_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_2 ,	(int)PAT.ATTACK_L_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_3 ,	(int)PAT.ATTACK_L_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_4 ,	(int)PAT.ATTACK_L_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_5 ,	(int)PAT.ATTACK_L_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_6 ,	(int)PAT.ATTACK_L_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_7 ,	(int)PAT.ATTACK_L_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_8 ,	(int)PAT.ATTACK_L_8	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_9 ,	(int)PAT.ATTACK_L_9	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_10 ,	(int)PAT.ATTACK_L_10	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_11 ,	(int)PAT.ATTACK_L_11	,1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_12 ,	(int)PAT.ATTACK_L_12	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_13 ,	(int)PAT.ATTACK_L_13	 )
	};

	/// <summary>
	/// Same data again through ATTACK_LU_*. Its time constants and keyframe 11 mark must stay in
	/// step with the other attack tables, or this direction alone times differently.
	/// </summary>
	const	float	ATACK_LU_ANIM_DURALATION	=	0.7f;
	static	Anim.SPRITE_KEYFRAME[]	ATACK_LU_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_0 ,	(int)PAT.ATTACK_LU_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_1 ,	(int)PAT.ATTACK_LU_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_2 ,	(int)PAT.ATTACK_LU_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_3 ,	(int)PAT.ATTACK_LU_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_4 ,	(int)PAT.ATTACK_LU_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_5 ,	(int)PAT.ATTACK_LU_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_6 ,	(int)PAT.ATTACK_LU_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_7 ,	(int)PAT.ATTACK_LU_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_8 ,	(int)PAT.ATTACK_LU_8	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_9 ,	(int)PAT.ATTACK_LU_9	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_10 ,	(int)PAT.ATTACK_LU_10	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_11 ,	(int)PAT.ATTACK_LU_11	,1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_12 ,	(int)PAT.ATTACK_LU_12	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_13 ,	(int)PAT.ATTACK_LU_13	 )
	};

	/// <summary>
	/// Same data through ATTACK_U_*, with patterns 48–61 and keyframe 11 marked at 0.55.
	/// </summary>
	const	float	ATACK_U_ANIM_DURALATION	=	0.7f;
	static	Anim.SPRITE_KEYFRAME[]	ATACK_U_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_0 ,	(int)PAT.ATTACK_U_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_1 ,	(int)PAT.ATTACK_U_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_2 ,	(int)PAT.ATTACK_U_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_3 ,	(int)PAT.ATTACK_U_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_4 ,	(int)PAT.ATTACK_U_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_5 ,	(int)PAT.ATTACK_U_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_6 ,	(int)PAT.ATTACK_U_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_7 ,	(int)PAT.ATTACK_U_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_8 ,	(int)PAT.ATTACK_U_8	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_9 ,	(int)PAT.ATTACK_U_9	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_10 ,	(int)PAT.ATTACK_U_10	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_11 ,	(int)PAT.ATTACK_U_11	,1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_12 ,	(int)PAT.ATTACK_U_12	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_13 ,	(int)PAT.ATTACK_U_13	 )
	};

	/// <summary>
	/// Same data through ATTACK_RU_*. Its marked keyframe is the same index 11 as in the other
	/// directions.
	/// </summary>
	const	float	ATACK_RU_ANIM_DURALATION	=	0.7f;
	static	Anim.SPRITE_KEYFRAME[]	ATACK_RU_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_0 ,	(int)PAT.ATTACK_RU_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_1 ,	(int)PAT.ATTACK_RU_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_2 ,	(int)PAT.ATTACK_RU_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_3 ,	(int)PAT.ATTACK_RU_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_4 ,	(int)PAT.ATTACK_RU_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_5 ,	(int)PAT.ATTACK_RU_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_6 ,	(int)PAT.ATTACK_RU_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_7 ,	(int)PAT.ATTACK_RU_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_8 ,	(int)PAT.ATTACK_RU_8	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_9 ,	(int)PAT.ATTACK_RU_9	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_10 ,	(int)PAT.ATTACK_RU_10	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_11 ,	(int)PAT.ATTACK_RU_11,1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_12 ,	(int)PAT.ATTACK_RU_12	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_13 ,	(int)PAT.ATTACK_RU_13	 )
	};

	/// <summary>
	/// Same data through ATTACK_R_*, with 0.7 duration and fourteen keyframes.
	/// </summary>
	const	float	ATACK_R_ANIM_DURALATION	=	0.7f;
	static	Anim.SPRITE_KEYFRAME[]	ATACK_R_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_0 ,	(int)PAT.ATTACK_R_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_1 ,	(int)PAT.ATTACK_R_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_2 ,	(int)PAT.ATTACK_R_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_3 ,	(int)PAT.ATTACK_R_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_4 ,	(int)PAT.ATTACK_R_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_5 ,	(int)PAT.ATTACK_R_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_6 ,	(int)PAT.ATTACK_R_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_7 ,	(int)PAT.ATTACK_R_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_8 ,	(int)PAT.ATTACK_R_8	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_9 ,	(int)PAT.ATTACK_R_9	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_10 ,	(int)PAT.ATTACK_R_10	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_11 ,	(int)PAT.ATTACK_R_11	,1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_12 ,	(int)PAT.ATTACK_R_12	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_13 ,	(int)PAT.ATTACK_R_13	 )
	};
	
	/// <summary>
	/// Same data through ATTACK_RD_*, the last of the eight attack directions in _animSet.
	/// </summary>
	const	float	ATACK_RD_ANIM_DURALATION	=	0.7f;
	static	Anim.SPRITE_KEYFRAME[]	ATACK_RD_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_0 ,	(int)PAT.ATTACK_RD_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_1 ,	(int)PAT.ATTACK_RD_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_2 ,	(int)PAT.ATTACK_RD_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_3 ,	(int)PAT.ATTACK_RD_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_4 ,	(int)PAT.ATTACK_RD_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_5 ,	(int)PAT.ATTACK_RD_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_6 ,	(int)PAT.ATTACK_RD_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_7 ,	(int)PAT.ATTACK_RD_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_8 ,	(int)PAT.ATTACK_RD_8	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_9 ,	(int)PAT.ATTACK_RD_9	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_10 ,	(int)PAT.ATTACK_RD_10	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_11 ,	(int)PAT.ATTACK_RD_11	,1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_12 ,	(int)PAT.ATTACK_RD_12	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATK_13 ,	(int)PAT.ATTACK_RD_13	 )
	};

	/// <summary>
	/// Two keyframes, at 0.0 and 0.5 in a 1.0 duration, alternate between the first and last
	/// down-walk patterns (0 and 5).
	/// </summary>
	const	float	ASTAND_F_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	ASTAND_F_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_D_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.5f ,	(int)PAT.MOVE_D_5	 )
	};

	/// <summary>
	/// The LD table reuses the left walk patterns 6 and 11. PAT has no diagonal walk patterns, so
	/// the LD, L and LU tables hold identical data.
	/// </summary>
	const	float	ASTAND_LD_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	ASTAND_LD_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_L_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.5f ,	(int)PAT.MOVE_L_5	 )
	};

	/// <summary>
	/// Left walk patterns 6 and 11 on the 0.0 and 0.5 keyframes, the same as ASTAND_LD_ANIM.
	/// </summary>
	const	float	ASTAND_L_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	ASTAND_L_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_L_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.5f ,	(int)PAT.MOVE_L_5	 )
	};

	/// <summary>
	/// The LU table also uses patterns 6 and 11, so it draws exactly what the L and LD tables draw.
	/// </summary>
	const	float	ASTAND_LU_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	ASTAND_LU_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_L_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.5f ,	(int)PAT.MOVE_L_5	 )
	};

	/// <summary>
	/// Up walk patterns 12 and 17 on the 0.0 and 0.5 keyframes.
	/// </summary>
	const	float	ASTAND_U_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	ASTAND_U_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_U_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.5f ,	(int)PAT.MOVE_U_5	 )
	};

	/// <summary>
	/// The RU, R and RD tables all use the right walk patterns 18 and 23, so these three hold
	/// identical data.
	/// </summary>
	const	float	ASTAND_RU_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	ASTAND_RU_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_R_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.5f ,	(int)PAT.MOVE_R_5	 )
	};

	/// <summary>
	/// Right walk patterns 18 and 23, the same as ASTAND_RU_ANIM and ASTAND_RD_ANIM.
	/// </summary>
	const	float	ASTAND_R_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	ASTAND_R_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_R_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.5f ,	(int)PAT.MOVE_R_5	 )
	};

	/// <summary>
	/// RD reuses the right walk patterns 18 and 23; it is the last ASTAND entry, at _animSet
	/// position 29.
	/// </summary>
	const	float	ASTAND_RD_ANIM_DURALATION	=	1.0f;
	static	Anim.SPRITE_KEYFRAME[]	ASTAND_RD_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_R_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.5f ,	(int)PAT.MOVE_R_5	 )
	};

	/// <summary>
	/// Pattern 80 held for 0.5 and entered in _animSet with false. Its 1.0-long, true-flagged twin
	/// is STAND_DMG_R_ANIM.
	/// </summary>
	const	float	DAMAGE_R_ANIM_DURALATION	=	0.5f;
	static	Anim.SPRITE_KEYFRAME[]	DAMAGE_R_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.DAMAGE_R	)
	};

	/// <summary>
	/// Left counterpart: pattern 68 for 0.5, entered with false.
	/// </summary>
	const	float	DAMAGE_L_ANIM_DURALATION	=	0.5f;
	static	Anim.SPRITE_KEYFRAME[]	DAMAGE_L_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.DAMAGE_L	)
	};

	/// <summary>
	/// Same nine down-death keyframes and 0.9 duration as DEAD_F_ANIM. Its last keyframe omits the
	/// extra argument 1 that DEAD_F_ANIM passes. The two tables sit at _animSet positions 19 and
	/// 34.
	/// </summary>
	const	float	DEAD_ANIM_DURALATION	=	0.9f;
	static	Anim.SPRITE_KEYFRAME[]	DEAD_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_0 ,	(int)PAT.DEAD_D_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_1 ,	(int)PAT.DEAD_D_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_2 ,	(int)PAT.DEAD_D_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_3 ,	(int)PAT.DEAD_D_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_4 ,	(int)PAT.DEAD_D_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_5 ,	(int)PAT.DEAD_D_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_6 ,	(int)PAT.DEAD_D_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_7 ,	(int)PAT.DEAD_D_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_8 ,	(int)PAT.DEAD_D_8	 )
	};

	/// <summary>
	/// A single STAND_0 keyframe at time 0, so pattern 0 is the only pattern across this entry's
	/// 2.0 duration.
	/// </summary>
	const	float	WIN_ANIM_DURALATION	=	2.0f;
	static	Anim.SPRITE_KEYFRAME[]	WIN_ANIM	=
	{
            new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_STAND_0 ,	(int)PAT.STAND_0	 ),
	};

	/// <summary>
	/// SKIL_ANIM also supplies only pattern 0, here for 0.5.
	/// </summary>
	const	float	SKIL_ANIM_DURALATION	= 0.5f;
	static	Anim.SPRITE_KEYFRAME[]	SKIL_ANIM	=
	{
		new Anim.SPRITE_KEYFRAME(    ANIM_FRAME_STAND_0 , (int)PAT.STAND_0)
	};

	/// <summary>
	/// The damaged down-walk block 62–67 uses the plain walk timing (0.28 steps, 1.6 duration).
	/// Swapping between WALK_F_ANIM and this table therefore changes only the patterns, never the
	/// timing.
	/// </summary>
	const	float	WALK_DMG_F_ANIM_DURALATION	=	1.6f;
	static	Anim.SPRITE_KEYFRAME[]	WALK_DMG_F_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_DMG_D_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.28f ,	(int)PAT.MOVE_DMG_D_1	 ),
		new	Anim.SPRITE_KEYFRAME(    0.56f ,	(int)PAT.MOVE_DMG_D_2	 ),
		new	Anim.SPRITE_KEYFRAME(    0.84f ,	(int)PAT.MOVE_DMG_D_3	 ),
		new	Anim.SPRITE_KEYFRAME(    1.12f ,	(int)PAT.MOVE_DMG_D_4	 ),
		new	Anim.SPRITE_KEYFRAME(    1.4f ,	(int)PAT.MOVE_DMG_D_5	 )
	};

	/// <summary>
	/// Damaged left block 68–73. Its first pattern is also DAMAGE_L.
	/// </summary>
	const	float	WALK_DMG_L_ANIM_DURALATION	=	1.6f;
	static	Anim.SPRITE_KEYFRAME[]	WALK_DMG_L_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_DMG_L_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.28f ,	(int)PAT.MOVE_DMG_L_1	 ),
		new	Anim.SPRITE_KEYFRAME(    0.56f ,	(int)PAT.MOVE_DMG_L_2	 ),
		new	Anim.SPRITE_KEYFRAME(    0.84f ,	(int)PAT.MOVE_DMG_L_3	 ),
		new	Anim.SPRITE_KEYFRAME(    1.12f ,	(int)PAT.MOVE_DMG_L_4	 ),
		new	Anim.SPRITE_KEYFRAME(    1.4f ,	(int)PAT.MOVE_DMG_L_5	 )
	};

	/// <summary>
	/// Damaged up block 74–79, on the same walk timing.
	/// </summary>
	const	float	WALK_DMG_U_ANIM_DURALATION	=	1.6f;
	static	Anim.SPRITE_KEYFRAME[]	WALK_DMG_U_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_DMG_U_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.28f ,	(int)PAT.MOVE_DMG_U_1	 ),
		new	Anim.SPRITE_KEYFRAME(    0.56f ,	(int)PAT.MOVE_DMG_U_2	 ),
		new	Anim.SPRITE_KEYFRAME(    0.84f ,	(int)PAT.MOVE_DMG_U_3	 ),
		new	Anim.SPRITE_KEYFRAME(    1.12f ,	(int)PAT.MOVE_DMG_U_4	 ),
		new	Anim.SPRITE_KEYFRAME(    1.4f ,	(int)PAT.MOVE_DMG_U_5	 )
	};

	/// <summary>
	/// Damaged right block 80–85. Its first pattern is also DAMAGE_R.
	/// </summary>
	const	float	WALK_DMG_R_ANIM_DURALATION	=	1.6f;
	static	Anim.SPRITE_KEYFRAME[]	WALK_DMG_R_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    0.0f ,	(int)PAT.MOVE_DMG_R_0	 ),
		new	Anim.SPRITE_KEYFRAME(    0.28f ,	(int)PAT.MOVE_DMG_R_1	 ),
		new	Anim.SPRITE_KEYFRAME(    0.56f ,	(int)PAT.MOVE_DMG_R_2	 ),
		new	Anim.SPRITE_KEYFRAME(    0.84f ,	(int)PAT.MOVE_DMG_R_3	 ),
		new	Anim.SPRITE_KEYFRAME(    1.12f ,	(int)PAT.MOVE_DMG_R_4	 ),
		new	Anim.SPRITE_KEYFRAME(    1.4f ,	(int)PAT.MOVE_DMG_R_5	 )
	};

	/// <summary>
	/// Nine keyframes 0.1 apart step through the down death block 86–94. The last keyframe, at 0.8,
	/// carries the extra argument 1, with 0.1 left before the 0.9 duration ends.
	/// </summary>
	const	float	DEAD_F_ANIM_DURALATION	=	0.9f;
	static	Anim.SPRITE_KEYFRAME[]	DEAD_F_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_0 ,	(int)PAT.DEAD_D_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_1 ,	(int)PAT.DEAD_D_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_2 ,	(int)PAT.DEAD_D_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_3 ,	(int)PAT.DEAD_D_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_4 ,	(int)PAT.DEAD_D_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_5 ,	(int)PAT.DEAD_D_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_6 ,	(int)PAT.DEAD_D_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_7 ,	(int)PAT.DEAD_D_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_8 ,	(int)PAT.DEAD_D_8,1 )
	};

	/// <summary>
	/// Left death block 95–103 on the same times, with the last keyframe marked the same way.
	/// </summary>
	const	float	DEAD_L_ANIM_DURALATION	=	0.9f;
	static	Anim.SPRITE_KEYFRAME[]	DEAD_L_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_0 ,	(int)PAT.DEAD_L_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_1 ,	(int)PAT.DEAD_L_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_2 ,	(int)PAT.DEAD_L_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_3 ,	(int)PAT.DEAD_L_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_4 ,	(int)PAT.DEAD_L_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_5 ,	(int)PAT.DEAD_L_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_6 ,	(int)PAT.DEAD_L_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_7 ,	(int)PAT.DEAD_L_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_8 ,	(int)PAT.DEAD_L_8,1	 )
	};

	/// <summary>
	/// Up death block 104–112, with the last keyframe marked by the extra argument 1.
	/// </summary>
	const	float	DEAD_U_ANIM_DURALATION	=	0.9f;
	static	Anim.SPRITE_KEYFRAME[]	DEAD_U_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_0 ,	(int)PAT.DEAD_U_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_1 ,	(int)PAT.DEAD_U_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_2 ,	(int)PAT.DEAD_U_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_3 ,	(int)PAT.DEAD_U_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_4 ,	(int)PAT.DEAD_U_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_5 ,	(int)PAT.DEAD_U_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_6 ,	(int)PAT.DEAD_U_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_7 ,	(int)PAT.DEAD_U_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_8 ,	(int)PAT.DEAD_U_8,1	 )
	};

	/// <summary>
	/// Right death block 113–121. Pattern 121 is the highest number in PAT.
	/// </summary>
	const	float	DEAD_R_ANIM_DURALATION	=	0.9f;
	static	Anim.SPRITE_KEYFRAME[]	DEAD_R_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_0 ,	(int)PAT.DEAD_R_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_1 ,	(int)PAT.DEAD_R_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_2 ,	(int)PAT.DEAD_R_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_3 ,	(int)PAT.DEAD_R_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_4 ,	(int)PAT.DEAD_R_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_5 ,	(int)PAT.DEAD_R_5	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_6 ,	(int)PAT.DEAD_R_6	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_7 ,	(int)PAT.DEAD_R_7	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_DEAD_8 ,	(int)PAT.DEAD_R_8,1	 )
	};
	/// <summary>
	/// Six keyframes 0.065 apart step through the down crystal block 24–29 within 0.4. The extra
	/// argument 1 sits on the last keyframe, at 0.325, as in the other three crystal tables.
	/// </summary>
	const	float	ATTACK_CRYSTAL_F_ANIM_DURALATION	=	0.4f;
	static	Anim.SPRITE_KEYFRAME[]	ATTACK_CRYSTAL_F_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_0 ,	(int)PAT.ATTACK_CRYSTAL_D_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_1 ,	(int)PAT.ATTACK_CRYSTAL_D_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_2 ,	(int)PAT.ATTACK_CRYSTAL_D_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_3 ,	(int)PAT.ATTACK_CRYSTAL_D_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_4 ,	(int)PAT.ATTACK_CRYSTAL_D_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_5 ,	(int)PAT.ATTACK_CRYSTAL_D_5,1)
		
	};
	/// <summary>
	/// Left crystal block 30–35, with the last keyframe marked.
	/// </summary>
	const	float	ATTACK_CRYSTAL_L_ANIM_DURALATION	=	0.4f;
	static	Anim.SPRITE_KEYFRAME[]	ATTACK_CRYSTAL_L_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_0 ,	(int)PAT.ATTACK_CRYSTAL_L_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_1 ,	(int)PAT.ATTACK_CRYSTAL_L_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_2 ,	(int)PAT.ATTACK_CRYSTAL_L_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_3 ,	(int)PAT.ATTACK_CRYSTAL_L_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_4 ,	(int)PAT.ATTACK_CRYSTAL_L_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_5 ,	(int)PAT.ATTACK_CRYSTAL_L_5,1)
	};
	/// <summary>
	/// Up crystal block 36–41, with the last keyframe marked.
	/// </summary>
	const	float	ATTACK_CRYSTAL_U_ANIM_DURALATION	=	0.4f;
	static	Anim.SPRITE_KEYFRAME[]	ATTACK_CRYSTAL_U_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_0 ,	(int)PAT.ATTACK_CRYSTAL_U_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_1 ,	(int)PAT.ATTACK_CRYSTAL_U_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_2 ,	(int)PAT.ATTACK_CRYSTAL_U_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_3 ,	(int)PAT.ATTACK_CRYSTAL_U_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_4 ,	(int)PAT.ATTACK_CRYSTAL_U_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_5 ,	(int)PAT.ATTACK_CRYSTAL_U_5,1)
	};
	/// <summary>
	/// Right crystal block 42–47, with the last keyframe marked.
	/// </summary>
	const	float	ATTACK_CRYSTAL_R_ANIM_DURALATION	=	0.4f;
	static	Anim.SPRITE_KEYFRAME[]	ATTACK_CRYSTAL_R_ANIM	=
	{
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_0 ,	(int)PAT.ATTACK_CRYSTAL_R_0	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_1 ,	(int)PAT.ATTACK_CRYSTAL_R_1	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_2 ,	(int)PAT.ATTACK_CRYSTAL_R_2	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_3 ,	(int)PAT.ATTACK_CRYSTAL_R_3	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_4 ,	(int)PAT.ATTACK_CRYSTAL_R_4	 ),
		new	Anim.SPRITE_KEYFRAME(    ANIM_FRAME_ATTACK_CRYSTAL_5 ,	(int)PAT.ATTACK_CRYSTAL_R_5,1	 )
	};

	/// <summary>
	/// Forty-two entries, reached by position only. The layout is 0 PICK, 1–2 stand, 3–4 stand
	/// damage, 5–8 walk F/L/U/R, 9–16 attack F/LD/L/LU/U/RU/R/RD, 17–18 damage, 19 DEAD, 20 WIN, 21
	/// SKIL, 22–29 ASTAND, 30–33 damaged walk, 34–37 death F/L/U/R and 38–41 crystal F/L/U/R.
	/// Inserting or removing an entry shifts every later position. The flag is true for the stand,
	/// walk, ASTAND and damaged-walk entries, and false for all the others.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[]	_animSet	= 
	{	
		new	Anim.SPRITE_ANIMATION(	PICK_ANIM ,	PICK_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	STAND_R_ANIM ,	STAND_R_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	STAND_L_ANIM ,	STAND_L_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	STAND_DMG_R_ANIM ,	STAND_DMG_R_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	STAND_DMG_L_ANIM ,	STAND_DMG_L_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	WALK_F_ANIM ,	WALK_F_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	WALK_L_ANIM ,	WALK_L_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	WALK_U_ANIM ,	WALK_U_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	WALK_R_ANIM ,	WALK_R_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	ATACK_F_ANIM ,	ATACK_F_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATACK_LD_ANIM ,	ATACK_LD_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATACK_L_ANIM ,	ATACK_L_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATACK_LU_ANIM ,	ATACK_LU_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATACK_U_ANIM ,	ATACK_U_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATACK_RU_ANIM ,	ATACK_RU_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATACK_R_ANIM ,	ATACK_R_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATACK_RD_ANIM ,	ATACK_RD_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	DAMAGE_R_ANIM ,	DAMAGE_R_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	DAMAGE_L_ANIM ,	DAMAGE_L_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	DEAD_ANIM ,	DEAD_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	WIN_ANIM ,	WIN_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	SKIL_ANIM ,	SKIL_ANIM_DURALATION	,	false),

		new	Anim.SPRITE_ANIMATION(	ASTAND_F_ANIM ,	ASTAND_F_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	ASTAND_LD_ANIM ,	ASTAND_LD_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	ASTAND_L_ANIM ,	ASTAND_L_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	ASTAND_LU_ANIM ,	ASTAND_LU_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	ASTAND_U_ANIM ,	ASTAND_U_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	ASTAND_RU_ANIM ,	ASTAND_RU_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	ASTAND_R_ANIM ,	ASTAND_R_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	ASTAND_RD_ANIM ,	ASTAND_RD_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	WALK_DMG_F_ANIM ,	WALK_DMG_F_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	WALK_DMG_L_ANIM ,	WALK_DMG_L_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	WALK_DMG_U_ANIM ,	WALK_DMG_U_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	WALK_DMG_R_ANIM ,	WALK_DMG_R_ANIM_DURALATION	,	true),
		new	Anim.SPRITE_ANIMATION(	DEAD_F_ANIM ,	DEAD_F_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	DEAD_L_ANIM ,	DEAD_L_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	DEAD_U_ANIM ,	DEAD_U_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	DEAD_R_ANIM ,	DEAD_R_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATTACK_CRYSTAL_F_ANIM ,	ATTACK_CRYSTAL_F_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATTACK_CRYSTAL_L_ANIM ,	ATTACK_CRYSTAL_L_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATTACK_CRYSTAL_U_ANIM ,	ATTACK_CRYSTAL_U_ANIM_DURALATION	,	false),
		new	Anim.SPRITE_ANIMATION(	ATTACK_CRYSTAL_R_ANIM ,	ATTACK_CRYSTAL_R_ANIM_DURALATION	,	false)
	};

}
