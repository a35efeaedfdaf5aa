/*
 * Describes the sprite animations for one unit type as static data: a pattern enum, time
 * constants, per-state keyframe tables and durations, all gathered into the public _animSet array.
 * Each Anim.SPRITE_KEYFRAME pairs a time with a pattern number cast from PAT, and each
 * Anim.SPRITE_ANIMATION pairs a keyframe table with a duration and a boolean flag. Most states
 * hold one keyframe showing PAT.STAND_0, so they differ only in duration and flag. Only the dead,
 * appear and open tables step through several patterns. _animSet is the only public member, and
 * its slot order, labelled by the trailing comments, is what ties each entry to a state.
 */
using UnityEngine;

/// <summary>
/// Holds only static members and no instance state, so an instance adds nothing beyond the shared
/// tables.
/// </summary>
public class ResUnitSprite_gate {
	
	//-------------------------
	// ANIM DEFINE

	private enum PAT{
		/// <summary>
		/// Pattern numbers span 0 to 25 in three runs: APEAR 0 to 9, DEAD 10 to 15, OPEN 16 to 25.
		/// STAND_0 shares the value 9 with APEAR_9, which C# enums allow, so every still state
		/// shows the final pattern of the appear sequence.
		/// </summary>
		STAND_0   =	9,	//	9	
		DEAD_0		=		10,	//	10	10
		DEAD_1		=		11,	//	11	11
		DEAD_2		=		12,	//	12	12
		DEAD_3		=		13,	//	13	13
		DEAD_4		=		14,	//	14	14
		DEAD_5		=		15,	//	15	15
		OPEN_0		=		16,	//	16	16
		OPEN_1		=		17,	//	17	17
		OPEN_2		=		18,	//	18	18
		OPEN_3		=		19,	//	19	19
		OPEN_4		=		20,	//	20	20
		OPEN_5		=		21,	//	21	21
		OPEN_6		=		22,	//	22	22
		OPEN_7		=		23,	//	23	23
		OPEN_8		=		24,	//	24	24
		OPEN_9		=		25,		//	25	25
		/// <summary>
		/// OPENSTAND_0 reuses 25, the value of OPEN_9, so the open-stand state holds the last
		/// pattern of the open sequence and the change from OPEN to OPENSTAND keeps the same
		/// pattern.
		/// </summary>
		OPENSTAND_0 =		25,
		/// <summary>
		/// Declaration order inside the enum has no effect here; only the assigned numbers reach
		/// the keyframes through the int casts.
		/// </summary>
		APEAR_0		=		0,
		APEAR_1		=		1,
		APEAR_2		=		2,
		APEAR_3		=		3,
		APEAR_4		=		4,
		APEAR_5		=		5,
		APEAR_6		=		6,
		APEAR_7		=		7,
		APEAR_8		=		8,
		APEAR_9		=		9,
	}
	
	/// <summary>
	/// ANIM_FRAME_0 (0) is the start time of every single-keyframe table, and ANIM_FRAME_1 (0.5) is
	/// reused as the damage duration.
	/// </summary>
	private const float ANIM_FRAME_0 = 0.0f;
	private const float ANIM_FRAME_1 = 0.5f;
	private const float ANIM_FRAME_2 = 0.8f;
	private const float ANIM_FRAME_3 = 1.0f;

	/// <summary>
	/// Feeds the attack-stand and skill tables: STAND_0 is their keyframe time, STAND_2 (1.0) the
	/// attack-stand duration, STAND_1 (0.5) the skill duration.
	/// </summary>
	private const float ANIM_FRAME_STAND_0 = 0.0f;
	private const float ANIM_FRAME_STAND_1 = 0.5f;
	private const float ANIM_FRAME_STAND_2 = 1.0f;

	/// <summary>
	/// MOV_2 (0.4) sets the duration of all four walk tables.
	/// </summary>
	private const float ANIM_FRAME_MOV_0 = 0.0f;
	private const float ANIM_FRAME_MOV_1 = 0.2f;
	private const float ANIM_FRAME_MOV_2 = 0.4f;
	
	/// <summary>
	/// ATK_3 (0.4) sets the duration of all eight attack tables, the same length as a walk cycle.
	/// </summary>
	private const float ANIM_FRAME_ATK_0 = 0.0f;
	private const float ANIM_FRAME_ATK_1 = 0.1f;
	private const float ANIM_FRAME_ATK_2 = 0.3f;
	private const float ANIM_FRAME_ATK_3 = 0.4f;


	/// <summary>
	/// One keyframe at time 0 with pattern 9 (STAND_0), the same still frame most states below use.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	/// <summary>
	/// Half the one-second stand duration; this table fills slot 0 of _animSet.
	/// </summary>
	private static float PICK_ANIM_DURALATION = 0.5f;
	//------------------
	// STATUS_STAND_R
	private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	/// <summary>
	/// Right and left facings share identical data, so facing makes no difference to the pattern
	/// shown.
	/// </summary>
	private static float STAND_R_ANIM_DURALATION = 1.0f;
		//------------------
	// STATUS_STAND_L
	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	private static float STAND_L_ANIM_DURALATION = 1.0f;
	
	// STATUS_STAND_DMG_R
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	/// <summary>
	/// The damaged-stand tables repeat the plain stand data exactly: one STAND_0 keyframe and a
	/// duration of 1.0.
	/// </summary>
	private static float STAND_DMG_R_ANIM_DURALATION = 1.0f;
	//------------------
	// STATUS_STAND_DMG_L
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	private static float STAND_DMG_L_ANIM_DURALATION = 1.0f;
	
	// === WALK ===
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ) ,
	};
	/// <summary>
	/// Each walk direction shows the same still pattern; the four tables exist so each walk status
	/// has its own slot.
	/// </summary>
	private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_2;

	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ) ,
	};
	private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_2;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ) ,
	};
	private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_2;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ) ,
	};
	private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_2;
	//=========================================
	// === ATTACK ===

private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	/// <summary>
	/// All eight attack directions hold the same single STAND_0 keyframe with duration 0.4 and
	/// differ only by slot.
	/// </summary>
	private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;

	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ),
	};
	private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	

	//========================
	// ATACK_STAND
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0 , (int)PAT.STAND_0 ),
	};
	/// <summary>
	/// Attack-stand tables use the STAND time set rather than the general one; both start at 0, so
	/// the keyframe is the same.
	/// </summary>
	private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0 , (int)PAT.STAND_0 ),
	};
	private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0 , (int)PAT.STAND_0 ),
	};
	private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0 , (int)PAT.STAND_0 ),
	};
	private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0 , (int)PAT.STAND_0 ),
	};
	private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0 , (int)PAT.STAND_0 ),
	};
	private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0 , (int)PAT.STAND_0 ),
	};
	private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_0 , (int)PAT.STAND_0 ),
	};
	private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;


	// === DAMAGE ===
	// STATUS_DAMAGE_R
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ) ,
	};
	/// <summary>
	/// Damage lasts 0.5, half a stand cycle, with the still pattern throughout.
	/// </summary>
	private static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;
	//------------------
	// STATUS_DAMAGE_L
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ) ,
	};
	private static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_1;

	// === DEAD ===
	private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( 0f/5.0f , (int)PAT.DEAD_0 ) ,
		new Anim.SPRITE_KEYFRAME( 1f/5.0f , (int)PAT.DEAD_1 ) ,
		new Anim.SPRITE_KEYFRAME( 2f/5.0f , (int)PAT.DEAD_2 ) ,
		new Anim.SPRITE_KEYFRAME( 3f/5.0f , (int)PAT.DEAD_3 ) ,
		new Anim.SPRITE_KEYFRAME( 4f/5.0f , (int)PAT.DEAD_4 ) ,
		new Anim.SPRITE_KEYFRAME( 5f/5.0f , (int)PAT.DEAD_5 ) ,
	};
	/// <summary>
	/// Six keyframes 1/5 apart: times 0, 0.2, 0.4, 0.6, 0.8, 1.0 for patterns 10 to 15. The
	/// duration 1.2 is larger than the last keyframe time 1.0.
	/// </summary>
	private static float DEAD_ANIM_DURALATION = 1.2f;
	
		/// <summary>
		/// Win shows the still pattern for 2.0, the longest duration in this class.
		/// </summary>
		private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 ) ,
	};
	private static float WIN_ANIM_DURALATION = 2.0f;
	/// <summary>
	/// Skill shows the still pattern, with duration STAND_1 (0.5).
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0 , (int)PAT.STAND_0 )
	};
	private static float SKIL_ANIM_DURALATION = ANIM_FRAME_STAND_1;
	
	/// <summary>
	/// Ten keyframes 1/30 apart, times 0 to 0.3, stepping patterns 0 to 9.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] APEAR_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( 0f/30.0f , (int)PAT.APEAR_0 ),
		new Anim.SPRITE_KEYFRAME( 1f/30.0f , (int)PAT.APEAR_1 ),
		new Anim.SPRITE_KEYFRAME( 2f/30.0f , (int)PAT.APEAR_2 ),
		new Anim.SPRITE_KEYFRAME( 3f/30.0f , (int)PAT.APEAR_3 ),
		new Anim.SPRITE_KEYFRAME( 4f/30.0f , (int)PAT.APEAR_4 ),
		new Anim.SPRITE_KEYFRAME( 5f/30.0f , (int)PAT.APEAR_5 ),
		new Anim.SPRITE_KEYFRAME( 6f/30.0f , (int)PAT.APEAR_6 ),
		new Anim.SPRITE_KEYFRAME( 7f/30.0f , (int)PAT.APEAR_7 ),
		new Anim.SPRITE_KEYFRAME( 8f/30.0f , (int)PAT.APEAR_8 ),
		new Anim.SPRITE_KEYFRAME( 9f/30.0f , (int)PAT.APEAR_9 ),
	};
	/// <summary>
	/// 1/3 (about 0.333) equals ten steps of 1/30, one step past the last keyframe at 9/30 = 0.3.
	/// </summary>
	private static float APEAR_ANIM_DURALATION = 1.0f/3.0f;
	
	
	//========================
	// OPEN
	private static Anim.SPRITE_KEYFRAME[] OPEN_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( 0f/30.0f , (int)PAT.OPEN_0 ),
		new Anim.SPRITE_KEYFRAME( 1f/30.0f , (int)PAT.OPEN_1 ),
		new Anim.SPRITE_KEYFRAME( 2f/30.0f , (int)PAT.OPEN_2 ),
		new Anim.SPRITE_KEYFRAME( 3f/30.0f , (int)PAT.OPEN_3 ),
		new Anim.SPRITE_KEYFRAME( 4f/30.0f , (int)PAT.OPEN_4 ),
		new Anim.SPRITE_KEYFRAME( 5f/30.0f , (int)PAT.OPEN_5 ),
		new Anim.SPRITE_KEYFRAME( 6f/30.0f , (int)PAT.OPEN_6 ),
		new Anim.SPRITE_KEYFRAME( 7f/30.0f , (int)PAT.OPEN_7 ),
		new Anim.SPRITE_KEYFRAME( 8f/30.0f , (int)PAT.OPEN_8 ),
		new Anim.SPRITE_KEYFRAME( 9f/30.0f , (int)PAT.OPEN_9 ),
	};
	/// <summary>
	/// Same timing as the appear sequence, stepping patterns 16 to 25 instead of 0 to 9.
	/// </summary>
	private static float OPEN_ANIM_DURALATION = 1.0f/3.0f;
	
	/// <summary>
	/// One keyframe at time 0 with pattern 25, shared with OPEN_9.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] OPENSTAND_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME( 0f , (int)PAT.OPENSTAND_0 ),
	};
	/// <summary>
	/// The one-second length matches the plain stand duration.
	/// </summary>
	private static float OPENSTAND_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// C# runs static field initializers in textual order, so this array must stay below every
	/// table and duration it reads; moved above them, it would capture null arrays and 0 durations.
	/// The 33 slots run PICK (0), STAND and STAND_DMG (1–4), WALK (5–8), ATACK (9–16), DAMAGE
	/// (17–18), DEAD, WIN, SKIL (19–21), ASTAND (22–29), APEAR (30), OPEN (31) and OPENSTAND (32);
	/// inserting or reordering shifts every later index. The flag is true for the pick, stand,
	/// walk, attack-stand and open-stand slots and false for the rest.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = {
		new Anim.SPRITE_ANIMATION( PICK_ANIM , PICK_ANIM_DURALATION , true ),					// PICK
		new Anim.SPRITE_ANIMATION( STAND_R_ANIM , STAND_R_ANIM_DURALATION , true ),					// STAND_R
		new Anim.SPRITE_ANIMATION( STAND_L_ANIM , STAND_L_ANIM_DURALATION , true ),					// STAND_L
		new Anim.SPRITE_ANIMATION( STAND_DMG_R_ANIM , STAND_DMG_R_ANIM_DURALATION , true ),			// STAND_DMG_R
	 	new Anim.SPRITE_ANIMATION( STAND_DMG_L_ANIM , STAND_DMG_L_ANIM_DURALATION , true ),			// STAND_DMG_L
		// MOVE
		new Anim.SPRITE_ANIMATION( WALK_F_ANIM , WALK_F_ANIM_DURALATION , true ),					// WALK_F
		new Anim.SPRITE_ANIMATION( WALK_L_ANIM , WALK_L_ANIM_DURALATION , true ),					// WALK_L
		new Anim.SPRITE_ANIMATION( WALK_U_ANIM , WALK_U_ANIM_DURALATION , true ),					// WALK_U
		new Anim.SPRITE_ANIMATION( WALK_R_ANIM , WALK_R_ANIM_DURALATION , true ),					// WALK_R
		// ATACK
		new Anim.SPRITE_ANIMATION( ATACK_F_ANIM , ATACK_F_ANIM_DURALATION , false ),				// STATUS_ATACK_F
		new Anim.SPRITE_ANIMATION( ATACK_LD_ANIM , ATACK_LD_ANIM_DURALATION , false ),				// STATUS_ATACK_LD
		new Anim.SPRITE_ANIMATION( ATACK_L_ANIM , ATACK_L_ANIM_DURALATION , false ),				// STATUS_ATACK_L
	 	new Anim.SPRITE_ANIMATION( ATACK_LU_ANIM , ATACK_LU_ANIM_DURALATION , false ),				// STATUS_ATACK_LU
		new Anim.SPRITE_ANIMATION( ATACK_U_ANIM , ATACK_U_ANIM_DURALATION , false ),				// STATUS_ATACK_U
		new Anim.SPRITE_ANIMATION( ATACK_RU_ANIM , ATACK_RU_ANIM_DURALATION , false ),				// STATUS_ATACK_RU
	 	new Anim.SPRITE_ANIMATION( ATACK_R_ANIM , ATACK_R_ANIM_DURALATION , false ),				// STATUS_ATACK_R
		new Anim.SPRITE_ANIMATION( ATACK_RD_ANIM , ATACK_RD_ANIM_DURALATION , false ),				// STATUS_ATACK_RD
		// DAMAGE
		new Anim.SPRITE_ANIMATION( DAMAGE_R_ANIM , DAMAGE_R_ANIM_DURALATION , false ),				// STATUS_DAMAGE_R
		new Anim.SPRITE_ANIMATION( DAMAGE_L_ANIM , DAMAGE_L_ANIM_DURALATION , false ),				// STATUS_DAMAGE_L	
		// DEAD
		new Anim.SPRITE_ANIMATION( DEAD_ANIM , DEAD_ANIM_DURALATION , false ),						// STATUS_DEAD
		new Anim.SPRITE_ANIMATION( WIN_ANIM , WIN_ANIM_DURALATION , false ),						// STATUS_WIN
		new Anim.SPRITE_ANIMATION( SKIL_ANIM , SKIL_ANIM_DURALATION , false ),						// STATUS_SKIL
		// ATACK STAND
		new Anim.SPRITE_ANIMATION( ASTAND_F_ANIM , ASTAND_F_ANIM_DURALATION , true ),				// STATUS_ASTAND_F
		new Anim.SPRITE_ANIMATION( ASTAND_LD_ANIM , ASTAND_LD_ANIM_DURALATION , true ),				// STATUS_ASTAND_LD
		new Anim.SPRITE_ANIMATION( ASTAND_L_ANIM , ASTAND_L_ANIM_DURALATION , true ),				// STATUS_ASTAND_L
	 	new Anim.SPRITE_ANIMATION( ASTAND_LU_ANIM , ASTAND_LU_ANIM_DURALATION , true ),				// STATUS_ASTAND_LU
		new Anim.SPRITE_ANIMATION( ASTAND_U_ANIM , ASTAND_U_ANIM_DURALATION , true ),				// STATUS_ASTAND_U
		new Anim.SPRITE_ANIMATION( ASTAND_RU_ANIM , ASTAND_RU_ANIM_DURALATION , true ),				// STATUS_ASTAND_RU
	 	new Anim.SPRITE_ANIMATION( ASTAND_R_ANIM , ASTAND_R_ANIM_DURALATION , true ),				// STATUS_ASTAND_R
		new Anim.SPRITE_ANIMATION( ASTAND_RD_ANIM , ASTAND_RD_ANIM_DURALATION , true ),				// STATUS_ASTAND_RD
		
		new Anim.SPRITE_ANIMATION( APEAR_ANIM , APEAR_ANIM_DURALATION , false ),						// STATUS_APEAR
		
		new Anim.SPRITE_ANIMATION( OPEN_ANIM , OPEN_ANIM_DURALATION , false ),						// STATUS_OPEN
		new Anim.SPRITE_ANIMATION( OPENSTAND_ANIM , OPENSTAND_ANIM_DURALATION , true ),						// STATUS_OPENSTAND
	};
}
