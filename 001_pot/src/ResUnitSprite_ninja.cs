/// <summary>
/// Holds fixed sprite-animation data for one unit type. It has three parts: a table of sheet cells,
/// the keyframe sequences built from those cells, and one public array that bundles every sequence.
/// The PAT enum turns a column and a row on the sheet into an integer through Anim.X and Anim.Y.
/// Each keyframe array pairs start times with those integers and has a matching duration field.
/// _animSet wraps each array, its duration and a boolean in Anim.SPRITE_ANIMATION, and is the only
/// public member, so other code reaches every sequence by its position in that array. There are no
/// methods; all values are set during static initialization.
/// </summary>
public class ResUnitSprite_ninja {

	private const float ANIM_FRAME_0 = 0f;
	/// <summary>
	/// Equals 0.5. The f suffix makes this float division: written as 1/2 it would be integer
	/// division and give 0. The damage, dead, win and skill keyframes multiply it by 0f, giving a
	/// start time of 0, and the teleport sequence divides it by 15 to get its step of 1/30.
	/// </summary>
	private const float ANIM_FRAME_1 = 1/2f;
	private const float ANIM_FRAME_2 = 4/5f;
	private const float ANIM_FRAME_3 = 1f;

	// standing
	private const float ANIM_FRAME_STAND_0 = 0f;
	/// <summary>
	/// Equals 0.5. The attack-stand sequences multiply it by 0 and by 1, which places their two
	/// keyframes at 0 and 0.5 inside a duration of 1.
	/// </summary>
	private const float ANIM_FRAME_STAND_1 = 1/2f;
	private const float ANIM_FRAME_STAND_2 = 1f;

	// moving
	private const float ANIM_FRAME_MOV_RATE = 1f;
	/// <summary>
	/// Each walk keyframe time is this value times ANIM_FRAME_MOV_RATE. Changing the rate rescales
	/// the walk keyframe times but not WALK_*_ANIM_DURALATION, so the durations must be changed
	/// with it to keep the frame spacing even.
	/// </summary>
	private const float ANIM_FRAME_MOV_0 = 0f;
	private const float ANIM_FRAME_MOV_1 = 1/10f;
	private const float ANIM_FRAME_MOV_2 = 2/10f;
	private const float ANIM_FRAME_MOV_3 = 3/10f;
	private const float ANIM_FRAME_MOV_4 = 4/10f;
	
	// attack
	private const float ANIM_FRAME_ATK_0 = 0f;
	/// <summary>
	/// The attack sequences use steps 0 to 3 (0, 0.1, 0.2, 0.3) with a duration of 0.4, so each of
	/// the four cells is shown for an equal 0.1.
	/// </summary>
	private const float ANIM_FRAME_ATK_1 = 1/10f;
	private const float ANIM_FRAME_ATK_2 = 2/10f;
	private const float ANIM_FRAME_ATK_3 = 3/10f;
	private const float ANIM_FRAME_ATK_4 = 4/10f;

	// skill
	private const float ANIM_FRAME_ATK2_0 = 0f;
	private const float ANIM_FRAME_ATK2_1 = 8/100f;
	private const float ANIM_FRAME_ATK2_2 = 16/100f;
	private const float ANIM_FRAME_ATK2_3 = 24/100f;
	private const float ANIM_FRAME_ATK2_4 = 32/100f;
	private const float ANIM_FRAME_ATK2_5 = 40/100f;

	/// <summary>
	/// Each value addresses one sheet cell as column times Anim.X plus row times Anim.Y. Rows 0 to
	/// 3 hold movement in the order down, up, right, left, and rows 4 to 7 hold attacks in that
	/// same order. C# allows duplicate enum values, so STAND_0, MOVE_D_0 and several TELEPORT
	/// entries all name the cell at column 0, row 0.
	/// </summary>
	enum PAT {
		// standing;
		STAND_0 = Anim.X * 0 + Anim.Y * 0,

		// moving
		MOVE_D_0 = Anim.X * 0 + Anim.Y * 0,
		MOVE_D_1 = Anim.X * 1 + Anim.Y * 0,
		MOVE_D_2 = Anim.X * 2 + Anim.Y * 0,
		MOVE_D_3 = Anim.X * 3 + Anim.Y * 0,
		MOVE_U_0 = Anim.X * 0 + Anim.Y * 1,
		MOVE_U_1 = Anim.X * 1 + Anim.Y * 1,
		MOVE_U_2 = Anim.X * 2 + Anim.Y * 1,
		MOVE_U_3 = Anim.X * 3 + Anim.Y * 1,
		MOVE_R_0 = Anim.X * 0 + Anim.Y * 2,
		MOVE_R_1 = Anim.X * 1 + Anim.Y * 2,
		MOVE_R_2 = Anim.X * 2 + Anim.Y * 2,
		MOVE_R_3 = Anim.X * 3 + Anim.Y * 2,
		MOVE_L_0 = Anim.X * 0 + Anim.Y * 3,
		MOVE_L_1 = Anim.X * 1 + Anim.Y * 3,
		MOVE_L_2 = Anim.X * 2 + Anim.Y * 3,
		MOVE_L_3 = Anim.X * 3 + Anim.Y * 3,

		// attack
		ATTACK_D_0 = Anim.X * 0 + Anim.Y * 4,
		ATTACK_D_1 = Anim.X * 1 + Anim.Y * 4,
		ATTACK_D_2 = Anim.X * 2 + Anim.Y * 4,
		ATTACK_D_3 = Anim.X * 3 + Anim.Y * 4,
		ATTACK_U_0 = Anim.X * 0 + Anim.Y * 5,
		ATTACK_U_1 = Anim.X * 1 + Anim.Y * 5,
		ATTACK_U_2 = Anim.X * 2 + Anim.Y * 5,
		ATTACK_U_3 = Anim.X * 3 + Anim.Y * 5,
		ATTACK_R_0 = Anim.X * 0 + Anim.Y * 6,
		ATTACK_R_1 = Anim.X * 1 + Anim.Y * 6,
		ATTACK_R_2 = Anim.X * 2 + Anim.Y * 6,
		ATTACK_R_3 = Anim.X * 3 + Anim.Y * 6,
		ATTACK_L_0 = Anim.X * 0 + Anim.Y * 7,
		ATTACK_L_1 = Anim.X * 1 + Anim.Y * 7,
		ATTACK_L_2 = Anim.X * 2 + Anim.Y * 7,
		ATTACK_L_3 = Anim.X * 3 + Anim.Y * 7,

		/// <summary>
		/// The diagonal attack rows do not follow declaration order: LU is row 8, RU row 9, LD row
		/// 10 and RD row 11.
		/// </summary>
		ATTACK_RU_0 = Anim.X * 0 + Anim.Y * 9,
		ATTACK_RU_1 = Anim.X * 1 + Anim.Y * 9,
		ATTACK_RU_2 = Anim.X * 2 + Anim.Y * 9,
		ATTACK_RU_3 = Anim.X * 3 + Anim.Y * 9,

		ATTACK_RD_0 = Anim.X * 0 + Anim.Y * 11,
		ATTACK_RD_1 = Anim.X * 1 + Anim.Y * 11,
		ATTACK_RD_2 = Anim.X * 2 + Anim.Y * 11,
		ATTACK_RD_3 = Anim.X * 3 + Anim.Y * 11,

		ATTACK_LU_0 = Anim.X * 0 + Anim.Y * 8,
		ATTACK_LU_1 = Anim.X * 1 + Anim.Y * 8,
		ATTACK_LU_2 = Anim.X * 2 + Anim.Y * 8,
		ATTACK_LU_3 = Anim.X * 3 + Anim.Y * 8,

		ATTACK_LD_0 = Anim.X * 0 + Anim.Y * 10,
		ATTACK_LD_1 = Anim.X * 1 + Anim.Y * 10,
		ATTACK_LD_2 = Anim.X * 2 + Anim.Y * 10,
		ATTACK_LD_3 = Anim.X * 3 + Anim.Y * 10,

		// 데미지
		DAMAGE_D = Anim.X * 0 + Anim.Y * 12,
		/// <summary>
		/// Damage uses the single row 12, with one cell per facing in columns 0 to 3 ordered down,
		/// up, right, left, the same order the move rows use.
		/// </summary>
		DAMAGE_U = Anim.X * 1 + Anim.Y * 12,
		DAMAGE_R = Anim.X * 2 + Anim.Y * 12,
		DAMAGE_L = Anim.X * 3 + Anim.Y * 12,

		//skill
		TELEPORT_0     = Anim.X * 0 + Anim.Y * 0,
		/// <summary>
		/// The teleport entries reuse column 0 of the move rows in the order row 0, 2, 1, 3 (down,
		/// right, up, left). TELEPORT_0, TELEPORT_1, TELEPORT_2 and TELEPORT_3 therefore equal
		/// MOVE_D_0, MOVE_R_0, MOVE_U_0 and MOVE_L_0, and the group repeats three times.
		/// </summary>
		TELEPORT_1     = Anim.X * 0 + Anim.Y * 2,
		TELEPORT_2    = Anim.X * 0 + Anim.Y * 1,
		TELEPORT_3   = Anim.X * 0 + Anim.Y * 3,

		TELEPORT_4     = Anim.X * 0 + Anim.Y * 0,
		TELEPORT_5     = Anim.X * 0 + Anim.Y * 2,
		TELEPORT_6    = Anim.X * 0 + Anim.Y * 1,
		TELEPORT_7   = Anim.X * 0 + Anim.Y * 3,

		TELEPORT_8     = Anim.X * 0 + Anim.Y * 0,
		TELEPORT_9     = Anim.X * 0 + Anim.Y * 2,
		TELEPORT_10     = Anim.X * 0 + Anim.Y * 1,
		TELEPORT_11     = Anim.X * 0 + Anim.Y * 3,

		/// <summary>
		/// The thirteenth entry returns to row 0, so the sequence ends on the same cell it started
		/// from.
		/// </summary>
		TELEPORT_12     = Anim.X * 0 + Anim.Y * 0
	};

	/// <summary>
	/// Each keyframe pairs a start time with a PAT cell cast to int. Arrays with a single keyframe
	/// show one still cell for their whole duration.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] PICK_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f,	(int)PAT.STAND_0 )
	};
	/// <summary>
	/// Half the duration of the standing sequences, which also show only STAND_0.
	/// </summary>
	static float PICK_ANIM_DURALATION	= 1f/2f;

	
	/// <summary>
	/// The right-facing and left-facing stand sequences both use STAND_0, so they show the same
	/// cell.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f,	(int)PAT.STAND_0 )
	};
	static float STAND_R_ANIM_DURALATION	= 1f;
	
	static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f,		(int)PAT.STAND_0 )
	};
	static float STAND_L_ANIM_DURALATION	= 1f;
	
	/// <summary>
	/// Uses the same cell as DAMAGE_R_ANIM, but with a duration of 1 instead of 0.5, and it is
	/// registered in _animSet with true where DAMAGE_R_ANIM has false.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f,		(int)PAT.DAMAGE_R )
	};
	static float STAND_DMG_R_ANIM_DURALATION	= 1f;
	
	static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f,		(int)PAT.DAMAGE_L )
	};
	static float STAND_DMG_L_ANIM_DURALATION	= 1f;


	/// <summary>
	/// Worked times with the rate at 1: cells 0, 1, 2 and 3 of row 0 start at 0, 0.1, 0.2 and 0.3.
	/// The extra argument 1 appears only on the last keyframe of the walk, attack and teleport
	/// sequences.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_D_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_D_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_D_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_3 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_D_3, 1 )
	};
	/// <summary>
	/// Ending at 0.4 gives the last cell, which starts at 0.3, the same 0.1 as the other three
	/// cells.
	/// </summary>
	static float WALK_F_ANIM_DURALATION	= 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_L_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_L_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_L_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_3 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_L_3, 1 )
	};
	static float WALK_L_ANIM_DURALATION	= 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_U_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_U_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_U_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_3 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_U_3, 1 )
	};
	static float WALK_U_ANIM_DURALATION	= 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_0 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_R_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_R_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_R_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_3 * ANIM_FRAME_MOV_RATE,		(int)PAT.MOVE_R_3, 1 )
	};
	static float WALK_R_ANIM_DURALATION	= 0.4f;

	/// <summary>
	/// The front attack uses row 4, the same row that PAT marks as down.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_D_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_D_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_D_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_D_3, 1 )
	};
	static float ATACK_F_ANIM_DURALATION	= 0.4f;
	
	/// <summary>
	/// Uses row 10; the entries in this group are ordered F, LD, L, LU, U, RU, R, RD rather than by
	/// sheet row.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_LD_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_LD_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_LD_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_LD_3, 1 )
	};
	static float ATACK_LD_ANIM_DURALATION	= 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_L_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_L_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_L_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_L_3, 1 )
	};
	static float ATACK_L_ANIM_DURALATION	= 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_LU_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_LU_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_LU_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_LU_3, 1 )
	};
	static float ATACK_LU_ANIM_DURALATION	= 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_U_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_U_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_U_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_U_3, 1 )
	};
	static float ATACK_U_ANIM_DURALATION	= 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_RU_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_RU_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_RU_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_RU_3, 1 )
	};
	static float ATACK_RU_ANIM_DURALATION	= 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_R_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_R_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_R_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_R_3, 1 )
	};
	static float ATACK_R_ANIM_DURALATION	= 0.4f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = {
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_0,		(int)PAT.ATTACK_RD_0 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1,		(int)PAT.ATTACK_RD_1 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2,		(int)PAT.ATTACK_RD_2 ),
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3,		(int)PAT.ATTACK_RD_3, 1 )
	};
	static float ATACK_RD_ANIM_DURALATION	= 0.4f;


	/// <summary>
	/// Holds the first attack cell from 0 to 0.5 and the last attack cell from 0.5 to the duration
	/// of 1, skipping columns 1 and 2.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_D_0 ),
		new Anim.SPRITE_KEYFRAME( 1f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_D_3 )
	};
	static float ASTAND_F_ANIM_DURALATION	= 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_LD_0 ),
		new Anim.SPRITE_KEYFRAME( 1f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_LD_3 )
	};
	static float ASTAND_LD_ANIM_DURALATION	= 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_L_0 ),
		new Anim.SPRITE_KEYFRAME( 1f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_L_3 )
	};
	static float ASTAND_L_ANIM_DURALATION	= 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_LU_0 ),
		new Anim.SPRITE_KEYFRAME( 1f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_LU_3 )
	};
	static float ASTAND_LU_ANIM_DURALATION	= 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_U_0 ),
		new Anim.SPRITE_KEYFRAME( 1f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_U_3 )
	};
	static float ASTAND_U_ANIM_DURALATION	= 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_RU_0 ),
		new Anim.SPRITE_KEYFRAME( 1f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_RU_3 )
	};
	static float ASTAND_RU_ANIM_DURALATION	= 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_R_0 ),
		new Anim.SPRITE_KEYFRAME( 1f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_R_3 )
	};
	static float ASTAND_R_ANIM_DURALATION	= 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_RD_0 ),
		new Anim.SPRITE_KEYFRAME( 1f * ANIM_FRAME_STAND_1,		(int)PAT.ATTACK_RD_3 )
	};
	static float ASTAND_RD_ANIM_DURALATION	= 1f;
	

	/// <summary>
	/// 0f times ANIM_FRAME_1 is 0, so the single damage cell starts at once and is held for the 0.5
	/// duration.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_1,		(int)PAT.DAMAGE_R )
	};
	static float DAMAGE_R_ANIM_DURALATION	= 1f/2f;
	
	static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_1,		(int)PAT.DAMAGE_L )
	};
	static float DAMAGE_L_ANIM_DURALATION	= 1f/2f;
	

	/// <summary>
	/// The dead, win and skill sequences all show STAND_0; they differ only in duration (1.2, 2 and
	/// 0.5).
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_1,		(int)PAT.STAND_0 )
	};
	static float DEAD_ANIM_DURALATION	= 1.2f;
	

	static Anim.SPRITE_KEYFRAME[] WIN_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_1,		(int)PAT.STAND_0 )
	};
	static float WIN_ANIM_DURALATION	= 2f;
	

	static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * ANIM_FRAME_1,		(int)PAT.STAND_0 )
	};
	static float SKIL_ANIM_DURALATION	= 1f/2f;
	
	/// <summary>
	/// The step is ANIM_FRAME_1/15, which is 0.5/15 or 1/30, so the 13 keyframes start at 0, 1/30,
	/// up to 12/30 (0.4), cycling down, right, up and left three times before ending on down.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] TELEPORT_ANIM = {
		new Anim.SPRITE_KEYFRAME( 0f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_0 ),
		new Anim.SPRITE_KEYFRAME( 1f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_1 ),
		new Anim.SPRITE_KEYFRAME( 2f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_2 ),
		new Anim.SPRITE_KEYFRAME( 3f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_3 ),

		new Anim.SPRITE_KEYFRAME( 4f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_4 ),
		new Anim.SPRITE_KEYFRAME( 5f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_5 ),
		new Anim.SPRITE_KEYFRAME( 6f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_6 ),
		new Anim.SPRITE_KEYFRAME( 7f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_7 ),

		new Anim.SPRITE_KEYFRAME( 8f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_8 ),
		new Anim.SPRITE_KEYFRAME( 9f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_9 ),
		new Anim.SPRITE_KEYFRAME( 10f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_10 ),
		new Anim.SPRITE_KEYFRAME( 11f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_11 ),

		new Anim.SPRITE_KEYFRAME( 12f * (ANIM_FRAME_1/15f),	(int)PAT.TELEPORT_12, 1 )
	};
	/// <summary>
	/// Evaluated left to right: 13f/2 is 6.5, and 6.5/15 is about 0.433, or 13/30. This is one step
	/// after the last keyframe, so the final cell is held for 1/30 like the others.
	/// </summary>
	static float TELEPORT_ANIM_DURALATION	= 13f/2/15f;

	/// <summary>
	/// Entries have no key besides their index (0 to 30 across 31 entries), so inserting or
	/// reordering shifts every later index. The boolean is true for pick, stand, walk and
	/// attack-stand and false for the rest. Static field initializers run in textual order, so this
	/// array must stay after the non-const arrays and durations it reads; placed earlier, it would
	/// read null and 0.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = {
		new Anim.SPRITE_ANIMATION( PICK_ANIM,		PICK_ANIM_DURALATION,		true ),

		new Anim.SPRITE_ANIMATION( STAND_R_ANIM,		STAND_R_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( STAND_L_ANIM,		STAND_L_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( STAND_DMG_R_ANIM,		STAND_DMG_R_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( STAND_DMG_L_ANIM,		STAND_DMG_L_ANIM_DURALATION,		true ),


		new Anim.SPRITE_ANIMATION( WALK_F_ANIM,		WALK_F_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( WALK_L_ANIM,		WALK_L_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( WALK_U_ANIM,		WALK_U_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( WALK_R_ANIM,		WALK_R_ANIM_DURALATION,		true ),

		new Anim.SPRITE_ANIMATION( ATACK_F_ANIM,		ATACK_F_ANIM_DURALATION,		false ),
		new Anim.SPRITE_ANIMATION( ATACK_LD_ANIM,		ATACK_LD_ANIM_DURALATION,		false ),
		new Anim.SPRITE_ANIMATION( ATACK_L_ANIM,		ATACK_L_ANIM_DURALATION,		false ),
		new Anim.SPRITE_ANIMATION( ATACK_LU_ANIM,		ATACK_LU_ANIM_DURALATION,		false ),
		new Anim.SPRITE_ANIMATION( ATACK_U_ANIM,		ATACK_U_ANIM_DURALATION,		false ),
		new Anim.SPRITE_ANIMATION( ATACK_RU_ANIM,		ATACK_RU_ANIM_DURALATION,		false ),
		new Anim.SPRITE_ANIMATION( ATACK_R_ANIM,		ATACK_R_ANIM_DURALATION,		false ),
		new Anim.SPRITE_ANIMATION( ATACK_RD_ANIM,		ATACK_RD_ANIM_DURALATION,		false ),

		new Anim.SPRITE_ANIMATION( DAMAGE_R_ANIM,		DAMAGE_R_ANIM_DURALATION,		false ),
		new Anim.SPRITE_ANIMATION( DAMAGE_L_ANIM,		DAMAGE_L_ANIM_DURALATION,		false ),

		new Anim.SPRITE_ANIMATION( DEAD_ANIM,		DEAD_ANIM_DURALATION,		false ),
		new Anim.SPRITE_ANIMATION( WIN_ANIM,		WIN_ANIM_DURALATION,		false ),

		new Anim.SPRITE_ANIMATION( SKIL_ANIM,		SKIL_ANIM_DURALATION,		false ),

		new Anim.SPRITE_ANIMATION( ASTAND_F_ANIM,		ASTAND_F_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( ASTAND_LD_ANIM,		ASTAND_LD_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( ASTAND_L_ANIM,		ASTAND_L_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( ASTAND_LU_ANIM,		ASTAND_LU_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( ASTAND_U_ANIM,		ASTAND_U_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( ASTAND_RU_ANIM,		ASTAND_RU_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( ASTAND_R_ANIM,		ASTAND_R_ANIM_DURALATION,		true ),
		new Anim.SPRITE_ANIMATION( ASTAND_RD_ANIM,		ASTAND_RD_ANIM_DURALATION,		true ),

		// skil
		new Anim.SPRITE_ANIMATION( TELEPORT_ANIM,		TELEPORT_ANIM_DURALATION,		false )
	};
}
