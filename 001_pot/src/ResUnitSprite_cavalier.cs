/// <summary>
/// Defines one unit's sprite animations as static data. Each set is an array of
/// Anim.SPRITE_KEYFRAME entries, each pairing a time with an integer, and each set has its own
/// duration value. Callers reach the sets only through the public _animSet array, which wraps each
/// one in Anim.SPRITE_ANIMATION together with a boolean flag. There are no methods or instance
/// state: static initialization sets everything once, in declaration order. Shared timing constants
/// keep sets of the same kind on the same timing.
/// </summary>
public class ResUnitSprite_cavalier
{
	/// <summary>
	/// General timing values. 0.0 is the first keyframe time of the pick and stand sets. 0.5 is
	/// their second keyframe time and also the duration of the pick and damage sets.
	/// </summary>
	private const float ANIM_FRAME_0	= 0.0f;
	private const float ANIM_FRAME_1	= 0.5f;
	private const float ANIM_FRAME_2	= 0.8f;
	private const float ANIM_FRAME_3	= 1.0f;
	
	// animation STAND define
	private const float ANIM_FRAME_STAND_0	= 0.0f;
	/// <summary>
	/// Stand timing puts keyframes at 0.0 and 0.5 within a 1.0 duration, so the second keyframe
	/// sits at the midpoint. The attack-stand sets below reuse these values.
	/// </summary>
	private const float ANIM_FRAME_STAND_1	= 0.5f;
	private const float ANIM_FRAME_STAND_2	= 1.0f;
	
	// animation MOV define
	private const float ANIM_FRAME_MOV_RATE	= 1.0f;
	/// <summary>
	/// Walk timing halves the stand numbers: keyframes at 0.0 and 0.2 within a 0.4 duration, again
	/// splitting it in half.
	/// </summary>
	private const float ANIM_FRAME_MOV_0	= 0.0f ;
	private const float ANIM_FRAME_MOV_1	= 0.2f ;
	private const float ANIM_FRAME_MOV_2	= 0.4f ;

	// animation ATK define
	private const float ANIM_FRAME_ATK_0	= 0.06f;
	private const float ANIM_FRAME_ATK_1	= 0.08f;
	private const float ANIM_FRAME_ATK_2	= 0.16f;
	private const float ANIM_FRAME_ATK_3	= 0.3f;
	
	
	/// <summary>
	/// A single keyframe at time 0 with integer 0. Its 0.5 duration comes from ANIM_FRAME_1, shared
	/// with the damage sets.
	/// </summary>
	private	static	Anim.SPRITE_KEYFRAME[]	PICK_ANIM		=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,	0),		
	};
	private	static	float PICK_ANIM_DURALATION		=	ANIM_FRAME_1;	
	/// <summary>
	/// Stand sets come only in right and left pairs, each using two consecutive integers (1 and 2,
	/// 3 and 4). The damaged variants follow the same pattern with 47 to 50.
	/// </summary>
	private	static	Anim.SPRITE_KEYFRAME[]	STAND_R_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,	1),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1,	2),		
	};
	private	static	float STAND_R_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	STAND_L_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,	3),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1,	4),		
	};
	private	static	float STAND_L_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	STAND_DMG_R_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,	47),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1,	48),		
	};
	private	static	float STAND_DMG_R_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	STAND_DMG_L_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,	49),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1,	50),		
	};
	private	static	float STAND_DMG_L_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	/// <summary>
	/// Walk sets cover four directions in the order F, L, U, R, using consecutive integers 5
	/// through 12, two per direction.
	/// </summary>
	private	static	Anim.SPRITE_KEYFRAME[]	WALK_F_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,	5),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,	6),		
	};
	private	static	float WALK_F_ANIM_DURALATION	=	ANIM_FRAME_MOV_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	WALK_L_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,	7),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,	8),		
	};
	private	static	float WALK_L_ANIM_DURALATION	=	ANIM_FRAME_MOV_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	WALK_U_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,	9),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,	10),		
	};
	private	static	float WALK_U_ANIM_DURALATION	=	ANIM_FRAME_MOV_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	WALK_R_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,	11),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,	12),		
	};
	private	static	float WALK_R_ANIM_DURALATION	=	ANIM_FRAME_MOV_2;	
	/// <summary>
	/// Attack sets cover eight directions in the order F, LD, L, LU, U, RU, R, RD, each with three
	/// consecutive integers from 13 up to 36. Only each set's last keyframe passes a third
	/// argument, 1f.
	/// </summary>
	private	static	Anim.SPRITE_KEYFRAME[]	ATACK_F_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0	,	13),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1	,	14),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2	,	15,	1f	),		
	};
	private	static	float ATACK_F_ANIM_DURALATION	=	ANIM_FRAME_ATK_3;	
	private	static	Anim.SPRITE_KEYFRAME[]	ATACK_LD_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0	,	16),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1	,	17),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2	,	18,	1f	),		
	};
	private	static	float ATACK_LD_ANIM_DURALATION	=	ANIM_FRAME_ATK_3;	
	private	static	Anim.SPRITE_KEYFRAME[]	ATACK_L_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0	,	19),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1	,	20),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2	,	21,	1f	),		
	};
	private	static	float ATACK_L_ANIM_DURALATION	=	ANIM_FRAME_ATK_3;	
	private	static	Anim.SPRITE_KEYFRAME[]	ATACK_LU_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0	,	22),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1	,	23),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2	,	24,	1f	),		
	};
	private	static	float ATACK_LU_ANIM_DURALATION	=	ANIM_FRAME_ATK_3;	
	private	static	Anim.SPRITE_KEYFRAME[]	ATACK_U_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0	,	25),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1	,	26),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2	,	27,	1f	),		
	};
	private	static	float ATACK_U_ANIM_DURALATION	=	ANIM_FRAME_ATK_3;	
	private	static	Anim.SPRITE_KEYFRAME[]	ATACK_RU_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0	,	28),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1	,	29),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2	,	30,	1f	),		
	};
	private	static	float ATACK_RU_ANIM_DURALATION	=	ANIM_FRAME_ATK_3;	
	private	static	Anim.SPRITE_KEYFRAME[]	ATACK_R_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0	,	31),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1	,	32),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2	,	33,	1f	),		
	};
	private	static	float ATACK_R_ANIM_DURALATION	=	ANIM_FRAME_ATK_3;	
	private	static	Anim.SPRITE_KEYFRAME[]	ATACK_RD_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0	,	34),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1	,	35),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2	,	36,	1f	),		
	};
	private	static	float ATACK_RD_ANIM_DURALATION	=	ANIM_FRAME_ATK_3;	
	/// <summary>
	/// Attack-stand sets reuse the first and third integers of the matching attack set; F, for
	/// example, takes 13 and 15 from ATACK_F_ANIM's 13, 14, 15. They use stand timing, not attack
	/// timing.
	/// </summary>
	private	static	Anim.SPRITE_KEYFRAME[]	ASTAND_F_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0	,	13),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1	,	15),		
	};
	private	static	float ASTAND_F_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	ASTAND_LD_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0	,	16),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1	,	18),		
	};
	private	static	float ASTAND_LD_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	ASTAND_L_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0	,	19),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1	,	21),		
	};
	private	static	float ASTAND_L_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	ASTAND_LU_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0	,	22),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1	,	24),		
	};
	private	static	float ASTAND_LU_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	ASTAND_U_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0	,	25),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1	,	27),		
	};
	private	static	float ASTAND_U_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	ASTAND_RU_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0	,	28),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1	,	30),		
	};
	private	static	float ASTAND_RU_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	ASTAND_R_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0	,	31),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1	,	33),		
	};
	private	static	float ASTAND_R_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	private	static	Anim.SPRITE_KEYFRAME[]	ASTAND_RD_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0	,	34),		
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1	,	36),		
	};
	private	static	float ASTAND_RD_ANIM_DURALATION	=	ANIM_FRAME_STAND_2;	
	/// <summary>
	/// Damage sets hold one keyframe each: integer 37 for right and 38 for left.
	/// </summary>
	private	static	Anim.SPRITE_KEYFRAME[]	DAMAGE_R_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0	,	37),		
	};
	private	static	float DAMAGE_R_ANIM_DURALATION	=	ANIM_FRAME_1;	
	private	static	Anim.SPRITE_KEYFRAME[]	DAMAGE_L_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0	,	38),		
	};
	private	static	float DAMAGE_L_ANIM_DURALATION	=	ANIM_FRAME_1;	
	/// <summary>
	/// Eighteen keyframes spaced 0.1 apart carry integers 0 through 17 in order. The numbering
	/// restarts at 0 instead of continuing from the other sets.
	/// </summary>
	private	static	Anim.SPRITE_KEYFRAME[]	DEAD_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(0f	,	0),		
		new Anim.SPRITE_KEYFRAME(0.1f	,	1),		
		new Anim.SPRITE_KEYFRAME(0.2f	,	2),		
		new Anim.SPRITE_KEYFRAME(0.3f	,	3),		
		new Anim.SPRITE_KEYFRAME(0.4f	,	4),		
		new Anim.SPRITE_KEYFRAME(0.5f	,	5),		
		new Anim.SPRITE_KEYFRAME(0.6f	,	6),		
		new Anim.SPRITE_KEYFRAME(0.7f	,	7),		
		new Anim.SPRITE_KEYFRAME(0.8f	,	8),		
		new Anim.SPRITE_KEYFRAME(0.9f	,	9),		
		new Anim.SPRITE_KEYFRAME(1f	,	10),		
		new Anim.SPRITE_KEYFRAME(1.1f	,	11),		
		new Anim.SPRITE_KEYFRAME(1.2f	,	12),		
		new Anim.SPRITE_KEYFRAME(1.3f	,	13),		
		new Anim.SPRITE_KEYFRAME(1.4f	,	14),		
		new Anim.SPRITE_KEYFRAME(1.5f	,	15),		
		new Anim.SPRITE_KEYFRAME(1.6f	,	16),		
		new Anim.SPRITE_KEYFRAME(1.7f	,	17),		
	};
	/// <summary>
	/// 1.8 equals eighteen keyframes times 0.1, which gives the last keyframe, at 1.7, the same 0.1
	/// span as the others. Adding or removing keyframes means changing this value to keep that
	/// spacing.
	/// </summary>
	private	static	float DEAD_ANIM_DURALATION	=	1.8f	;	
	/// <summary>
	/// Keyframes step by one thirtieth, and the integers 5, 3, 7, 22, 9, 28, 11, 1 run twice. Next
	/// comes 5 at about 0.5333 with a third argument of 0.25. Spacing then widens to 0.1 and 0.2,
	/// ending with 5 at 1.0.
	/// </summary>
	private	static	Anim.SPRITE_KEYFRAME[]	WIN_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(0f	,	5),		
		new Anim.SPRITE_KEYFRAME(0.033333335f	,	3),		
		new Anim.SPRITE_KEYFRAME(0.06666667f	,	7),		
		new Anim.SPRITE_KEYFRAME(0.10000001f	,	22),		
		new Anim.SPRITE_KEYFRAME(0.13333334f	,	9),		
		new Anim.SPRITE_KEYFRAME(0.16666667f	,	28),		
		new Anim.SPRITE_KEYFRAME(0.20000002f	,	11),		
		new Anim.SPRITE_KEYFRAME(0.23333335f	,	1),		
		new Anim.SPRITE_KEYFRAME(0.26666668f	,	5),		
		new Anim.SPRITE_KEYFRAME(0.3f	,	3),		
		new Anim.SPRITE_KEYFRAME(0.33333334f	,	7),		
		new Anim.SPRITE_KEYFRAME(0.36666667f	,	22),		
		new Anim.SPRITE_KEYFRAME(0.40000004f	,	9),		
		new Anim.SPRITE_KEYFRAME(0.43333337f	,	28),		
		new Anim.SPRITE_KEYFRAME(0.4666667f	,	11),		
		new Anim.SPRITE_KEYFRAME(0.5f	,	1),		
		new Anim.SPRITE_KEYFRAME(0.53333336f	,	5,	0.25f),		
		new Anim.SPRITE_KEYFRAME(0.6333334f	,	5),		
		new Anim.SPRITE_KEYFRAME(0.73333335f	,	13),		
		new Anim.SPRITE_KEYFRAME(0.9333334f	,	14),		
		new Anim.SPRITE_KEYFRAME(0.9666667f	,	15),		
		new Anim.SPRITE_KEYFRAME(1f	,	5),		
	};
	/// <summary>
	/// The 2.0 duration leaves a full 1.0 after the final keyframe.
	/// </summary>
	private	static	float WIN_ANIM_DURALATION	=	2f	;	
	/// <summary>
	/// Steps by one thirtieth through integers from the attack range (15, 13, 16, 20, 23, 30, 33,
	/// 36). It then lands on 5 twice, the second time at 0.3 with a third argument of 0.25, and
	/// returns to 15 at about 0.3667.
	/// </summary>
	private	static	Anim.SPRITE_KEYFRAME[]	SKIL_ANIM			=
	{
		new Anim.SPRITE_KEYFRAME(0f,	15),		
		new Anim.SPRITE_KEYFRAME(0.033333335f,	13),		
		new Anim.SPRITE_KEYFRAME(0.06666667f,	16),		
		new Anim.SPRITE_KEYFRAME(0.10000001f,	20),		
		new Anim.SPRITE_KEYFRAME(0.13333334f,	23),		
		new Anim.SPRITE_KEYFRAME(0.16666667f,	30),		
		new Anim.SPRITE_KEYFRAME(0.20000002f,	33),		
		new Anim.SPRITE_KEYFRAME(0.23333335f,	36),		
		new Anim.SPRITE_KEYFRAME(0.26666668f,	5),		
		new Anim.SPRITE_KEYFRAME(0.3f,	5,	0.25f),		
		new Anim.SPRITE_KEYFRAME(0.36666667f,	15),		
	};
	/// <summary>
	/// 0.5 leaves about 0.1333 after the last keyframe.
	/// </summary>
	private static	float SKIL_ANIM_DURALATION	=	0.5f	;

	/// <summary>
	/// Entries are identified only by position: 0 pick, 1–2 stand, 3–4 damaged stand, 5–8 walk,
	/// 9–16 attack, 17–18 damage, 19 dead, 20 win, 21 skill, 22–29 attack-stand. Reordering shifts
	/// every later index. Each attack index plus 13 gives the same direction's attack-stand index;
	/// for example, attack R at 15 maps to 28. The flag is true for pick, stand, walk and
	/// attack-stand sets. This field must stay after everything it uses, because static
	/// initializers run in text order.
	/// </summary>
	public	static	Anim.SPRITE_ANIMATION[]	_animSet = new Anim.SPRITE_ANIMATION[]
	{
		new Anim.SPRITE_ANIMATION(	PICK_ANIM		,	PICK_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	STAND_R_ANIM		,	STAND_R_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	STAND_L_ANIM		,	STAND_L_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	STAND_DMG_R_ANIM		,	STAND_DMG_R_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	STAND_DMG_L_ANIM		,	STAND_DMG_L_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	WALK_F_ANIM		,	WALK_F_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	WALK_L_ANIM		,	WALK_L_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	WALK_U_ANIM		,	WALK_U_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	WALK_R_ANIM		,	WALK_R_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	ATACK_F_ANIM	,	ATACK_F_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	ATACK_LD_ANIM	,	ATACK_LD_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	ATACK_L_ANIM	,	ATACK_L_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	ATACK_LU_ANIM	,	ATACK_LU_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	ATACK_U_ANIM	,	ATACK_U_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	ATACK_RU_ANIM	,	ATACK_RU_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	ATACK_R_ANIM	,	ATACK_R_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	ATACK_RD_ANIM	,	ATACK_RD_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	DAMAGE_R_ANIM		,	DAMAGE_R_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	DAMAGE_L_ANIM		,	DAMAGE_L_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	DEAD_ANIM		,	DEAD_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	WIN_ANIM		,	WIN_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	SKIL_ANIM	,	SKIL_ANIM_DURALATION	,	false	),
		new Anim.SPRITE_ANIMATION(	ASTAND_F_ANIM	,	ASTAND_F_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_LD_ANIM	,	ASTAND_LD_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_L_ANIM	,	ASTAND_L_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_LU_ANIM	,	ASTAND_LU_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_U_ANIM	,	ASTAND_U_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_RU_ANIM	,	ASTAND_RU_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_R_ANIM	,	ASTAND_R_ANIM_DURALATION	,	true	),
		new Anim.SPRITE_ANIMATION(	ASTAND_RD_ANIM	,	ASTAND_RD_ANIM_DURALATION	,	true	),
	};

}
