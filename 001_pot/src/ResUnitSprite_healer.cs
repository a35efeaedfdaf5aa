/// <summary>
/// Holds the animation tables for the healer unit sprite. Each private array lists keyframes that
/// pair a time with an integer frame number, and each private float gives the duration of the array
/// with the same stem. The public _animSet wraps every array and its duration, together with a
/// boolean flag, into an Anim.SPRITE_ANIMATION. No method runs here: static initializers build all
/// the data once, and callers reach it through _animSet. Walking has four directions, attacking and
/// attack-standing have eight, and there are also pick, stand, damage, dead, win and skill clips.
/// </summary>
public class ResUnitSprite_healer
{
	/// <summary>
	/// Keyframe times use the same units as the durations below. Every table in this class keeps
	/// its keyframe times at or below its own duration; for example, the stand tables put their
	/// second keyframe at 0.5 inside a duration of 1.0.
	/// </summary>
	const float	ANIM_FRAME_0	=	0.0f;
	const float	ANIM_FRAME_1	=	0.5f;
	const float	ANIM_FRAME_2	=	0.8f;
	const float	ANIM_FRAME_3	=	1.0f;


	const float	ANIM_FRAME_STAND_0	=	0.0f;
	const float	ANIM_FRAME_STAND_1	=	0.5f;
	const float	ANIM_FRAME_STAND_2	=	1.0f;

	/// <summary>
	/// With a walk duration of 0.4, the second walk keyframe at 0.2 falls exactly at the halfway
	/// point of the clip.
	/// </summary>
	const float	ANIM_FRAME_MOV_RATE		=	1.0f;
	const float	ANIM_FRAME_MOV_0		=	0.0f;
	const float	ANIM_FRAME_MOV_1		=	0.2f;
	const float	ANIM_FRAME_MOV_2		=	0.4f;



	/// <summary>
	/// Attack keyframes start at 0.075 rather than 0, and the last attack key at 0.25 leaves 0.2 of
	/// the 0.45 duration after it.
	/// </summary>
	const float	ANIM_FRAME_ATK_0	=	0.075f;
	const float	ANIM_FRAME_ATK_1	=	0.125f;
	const float	ANIM_FRAME_ATK_2	=	0.25f;
	const float	ANIM_FRAME_ATK_3	=	0.45f;



	/// <summary>
	/// This table holds one keyframe, frame number 0 at time 0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, 0 )
		};


	private static float PICK_ANIM_DURALATION = 0.5f;

	/// <summary>
	/// The right and left standing clips use the frame pairs 1–2 and 3–4, switching at 0.5 of a 1.0
	/// duration.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_0,	1),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_1,	2)
		};


	private static float STAND_R_ANIM_DURALATION = 1.0f;

	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_0,	3),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_1,	4)
		};


	private static float STAND_L_ANIM_DURALATION = 1.0f;



	/// <summary>
	/// The damaged standing variants have the same timing as the plain stand tables but use frame
	/// numbers 47–50.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_0,	47),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_1,	48)
		};


	private static float STAND_DMG_R_ANIM_DURALATION = 1.0f;

	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_0,	49),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_1,	50)
		};


	private static float STAND_DMG_L_ANIM_DURALATION = 1.0f;






	/// <summary>
	/// Walking has four directional tables (F, L, U, R), and their integers run consecutively from
	/// 5 to 12 across them.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_MOV_0,			5	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_MOV_1,			6	)
		};
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_MOV_0,			7	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_MOV_1,			8	)
		};
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_MOV_0,			9	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_MOV_1,			10	)
		};
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_MOV_0,			11	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_MOV_1,			12	)
		};

	/// <summary>
	/// These durations are static but not readonly. Because float is a value type passed when
	/// _animSet is built, reassigning one of these fields afterwards would not change the duration
	/// already handed to _animSet.
	/// </summary>
	private static float WALK_F_ANIM_DURALATION = 0.4f;
	private static float WALK_L_ANIM_DURALATION = 0.4f;
	private static float WALK_U_ANIM_DURALATION = 0.4f;
	private static float WALK_R_ANIM_DURALATION = 0.4f;


	/// <summary>
	/// Each attack table has three keyframes with consecutive frame numbers. The eight directions
	/// use the run 13 to 36 in the order F, LD, L, LU, U, RU, R, RD, and only the last keyframe of
	/// each table passes the extra argument 1.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_0,		13	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_1,		14	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_2,		15, 1)
		};
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_0,		16	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_1,		17	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_2,		18, 1)
		};
	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_0,		19	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_1,		20	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_2,		21, 1)
		};
	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_0,		22	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_1,		23	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_2,		24, 1)
		};
	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_0,		25	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_1,		26	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_2,		27, 1)
		};
	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_0,		28	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_1,		29	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_2,		30, 1)
		};
	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_0,		31	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_1,		32	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_2,		33, 1)
		};
	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_0,		34	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_1,		35	),
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_ATK_2,		36, 1)
		};

	private static float ATACK_F_ANIM_DURALATION = 0.45f;
	private static float ATACK_LD_ANIM_DURALATION = 0.45f;
	private static float ATACK_L_ANIM_DURALATION = 0.45f;
	private static float ATACK_LU_ANIM_DURALATION = 0.45f;
	private static float ATACK_U_ANIM_DURALATION = 0.45f;
	private static float ATACK_RU_ANIM_DURALATION = 0.45f;
	private static float ATACK_R_ANIM_DURALATION = 0.45f;
	private static float ATACK_RD_ANIM_DURALATION = 0.45f;





	/// <summary>
	/// The attack-stand tables reuse the first and third frame numbers of the matching attack table
	/// (for F, 13 and 15 out of 13, 14, 15) and alternate at 0.5 of a 1.0 duration. Renumbering the
	/// attack frames therefore means updating these tables to match.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,	13),
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_1,	15)
		};
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,	16),
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_1,	18)
		};
	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,	19),
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_1,	21)
		};
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,	22),
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_1,	24)
		};
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,	25),
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_1,	27)
		};
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,	28),
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_1,	30)
		};
	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,	31),
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_1,	33)
		};
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0,	34),
			new Anim.SPRITE_KEYFRAME( ANIM_FRAME_1,	36)
		};

	private static float ASTAND_F_ANIM_DURALATION = 1.0f;
	private static float ASTAND_LD_ANIM_DURALATION = 1.0f;
	private static float ASTAND_L_ANIM_DURALATION = 1.0f;
	private static float ASTAND_LU_ANIM_DURALATION = 1.0f;
	private static float ASTAND_U_ANIM_DURALATION = 1.0f;
	private static float ASTAND_RU_ANIM_DURALATION = 1.0f;
	private static float ASTAND_R_ANIM_DURALATION = 1.0f;
	private static float ASTAND_RD_ANIM_DURALATION = 1.0f;

	/// <summary>
	/// Each damage clip holds one keyframe, frame 37 for right and 38 for left, over a 0.5
	/// duration.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_0,	37)
		};
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME(	ANIM_FRAME_0,	38)
		};


	private static float DAMAGE_R_ANIM_DURALATION = 0.5f;
	private static float DAMAGE_L_ANIM_DURALATION = 0.5f;


	/// <summary>
	/// The dead clip keys eighteen frame numbers, 0 through 17 in order, at times rising to 1.7.
	/// Its 1.8 duration ends one tenth after the last key.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( 0.0f,	0),
			new Anim.SPRITE_KEYFRAME( 0.1f,	1),
			new Anim.SPRITE_KEYFRAME( 0.2f,	2),
			new Anim.SPRITE_KEYFRAME( 0.3f,	3),
			new Anim.SPRITE_KEYFRAME( 0.4f,	4),
			new Anim.SPRITE_KEYFRAME( 0.5f,	5),
			new Anim.SPRITE_KEYFRAME( 0.6f,	6),
			new Anim.SPRITE_KEYFRAME( 0.7f,	7),
			new Anim.SPRITE_KEYFRAME( 0.7f,	8),
			new Anim.SPRITE_KEYFRAME( 0.9f,	9),	
			new Anim.SPRITE_KEYFRAME( 1.0f,	10),
			new Anim.SPRITE_KEYFRAME( 1.1f,	11),
			new Anim.SPRITE_KEYFRAME( 1.2f,	12),
			new Anim.SPRITE_KEYFRAME( 1.3f,	13),
			new Anim.SPRITE_KEYFRAME( 1.4f,	14),
			new Anim.SPRITE_KEYFRAME( 1.5f,	15),
			new Anim.SPRITE_KEYFRAME( 1.6f,	16),
			new Anim.SPRITE_KEYFRAME( 1.7f,	17)
		};

		private static float DEAD_ANIM_DURALATION = 1.8f;
		

	/// <summary>
	/// The win clip keys frames at steps of one thirtieth (0.0333…) and plays the sequence 5, 3, 7,
	/// 22, 9, 28, 11, 1 twice by 0.5. From 0.5333 it keys 5 with the extra argument 0.25, then
	/// spaces its keys further apart up to 1.0, and the 2.0 duration runs a further 1.0 past the
	/// last key.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WIN_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( 0.00f,	5),
			new Anim.SPRITE_KEYFRAME( 0.033333335f,	3),
			new Anim.SPRITE_KEYFRAME( 0.06666667f,	7),
			new Anim.SPRITE_KEYFRAME( 0.10000001f,	22),
			new Anim.SPRITE_KEYFRAME( 0.13333334f,	9),
			new Anim.SPRITE_KEYFRAME( 0.16666667f,	28),
			new Anim.SPRITE_KEYFRAME( 0.20000002f,	11),
			new Anim.SPRITE_KEYFRAME( 0.23333335f,	1),
			new Anim.SPRITE_KEYFRAME( 0.26666668f,	5),
			new Anim.SPRITE_KEYFRAME( 0.3f, 	3),
			new Anim.SPRITE_KEYFRAME( 0.33333334f,	7),
			new Anim.SPRITE_KEYFRAME( 0.36666667f,	22),
			new Anim.SPRITE_KEYFRAME( 0.40000004f,	9),
			new Anim.SPRITE_KEYFRAME( 0.43333337f,	28),
			new Anim.SPRITE_KEYFRAME( 0.46666670f,	11),
			new Anim.SPRITE_KEYFRAME( 0.5f,		1),
			new Anim.SPRITE_KEYFRAME( 0.53333336f,	5, 0.25f ),
			new Anim.SPRITE_KEYFRAME( 0.6333334f,	5 ),
			new Anim.SPRITE_KEYFRAME( 0.73333335f,	13 ),
			new Anim.SPRITE_KEYFRAME( 0.9333334f,	14 ),
			new Anim.SPRITE_KEYFRAME( 0.96666670f,	15 ),
			new Anim.SPRITE_KEYFRAME( 1.0f,		5 )
		};

		private static float WIN_ANIM_DURALATION = 2.0f;
		
	/// <summary>
	/// The skill clip steps in thirtieths through frame numbers taken from the attack range 13–36.
	/// It reaches 5 at 0.2667, repeats 5 with the extra argument 0.25 at 0.3, then returns to 15 at
	/// 0.3667, all inside a 0.5 duration.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM	=
		{
			new Anim.SPRITE_KEYFRAME( 0.0f,	15),
			new Anim.SPRITE_KEYFRAME( 0.033333335f,	13),
			new Anim.SPRITE_KEYFRAME( 0.06666667f,	16),
			new Anim.SPRITE_KEYFRAME( 0.10000001f,	20),
			new Anim.SPRITE_KEYFRAME( 0.13333334f,	23),
			new Anim.SPRITE_KEYFRAME( 0.16666667f,	30),
			new Anim.SPRITE_KEYFRAME( 0.20000002f,	33),
			new Anim.SPRITE_KEYFRAME( 0.23333335f,	36),
			new Anim.SPRITE_KEYFRAME( 0.26666668f,	5),
			new Anim.SPRITE_KEYFRAME( 0.3f, 	5, 0.25f),
			new Anim.SPRITE_KEYFRAME( 0.36666667f,	15)
		};

		private static float SKIL_ANIM_DURALATION = 0.5f;



		/// <summary>
		/// Entries are positional: 0 pick, 1–2 stand, 3–4 damaged stand, 5–8 walk, 9–16 attack,
		/// 17–18 damage, 19 dead, 20 win, 21 skill and 22–29 attack stand, 30 in all, so inserting
		/// or reordering one shifts every later index. The flag is true for the stand, walk and
		/// attack-stand entries and false for the rest. This field must stay below every table it
		/// reads: C# runs static initializers in textual order, so placing it earlier would make it
		/// read null arrays and zero durations.
		/// </summary>
		public static Anim.SPRITE_ANIMATION[]	_animSet = 
		{
			new Anim.SPRITE_ANIMATION( PICK_ANIM, PICK_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),


			new Anim.SPRITE_ANIMATION( STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),


			new Anim.SPRITE_ANIMATION( WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( ATACK_F_ANIM,ATACK_F_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( ATACK_LD_ANIM,ATACK_LD_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( ATACK_L_ANIM,ATACK_L_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( ATACK_LU_ANIM,ATACK_LU_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( ATACK_U_ANIM,ATACK_U_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( ATACK_RU_ANIM,ATACK_RU_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( ATACK_R_ANIM,ATACK_R_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( ATACK_RD_ANIM,ATACK_RD_ANIM_DURALATION, false),

			new Anim.SPRITE_ANIMATION( DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( DEAD_ANIM, DEAD_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( WIN_ANIM, WIN_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( SKIL_ANIM, SKIL_ANIM_DURALATION, false),
			new Anim.SPRITE_ANIMATION( ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),
			new Anim.SPRITE_ANIMATION( ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true)
			};
}
