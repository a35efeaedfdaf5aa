/*
 * Holds the fixed sprite animation table for one unit type. Each animation is a keyframe array,
 * where each keyframe pairs a time with an integer and sometimes takes an extra argument, plus a
 * duration float. All of them are gathered into the public static _animSet array in a fixed order.
 * Beyond static initialization nothing here runs; other code reads the data through _animSet.
 * Static field initializers run top to bottom, so every keyframe array and duration field must be
 * declared above _animSet, or it would be captured there as null or 0.
 */
using UnityEngine;

public class ResUnitSprite_mikatanodragon{
    /// <summary>
    /// The ANIM_FRAME constants are precomputed fractions, for example ANIM_FRAME_1 = 1*1.0f/2.0f =
    /// 0.5. The 1.0f factor forces float division, because 1/2 in integer arithmetic would give 0.
    /// </summary>
    private const float ANIM_FRAME_0 = 0*1.0f/2.0f    ;
    private const float ANIM_FRAME_1 = 1*1.0f/2.0f    ;
    private const float ANIM_FRAME_2 = 4*1.0f/5.0f    ;
    private const float ANIM_FRAME_3 = 5*1.0f/5.0f    ;
    /// <summary>
    /// The stand times step by halves, 0, 0.5 and 1.0. ANIM_FRAME_STAND_2 (1.0) serves as the
    /// attack-stand duration rather than as a keyframe time.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0*1.0f/2.0f    ;
    private const float ANIM_FRAME_STAND_1 = 1*1.0f/2.0f    ;
    private const float ANIM_FRAME_STAND_2 = 2*1.0f/2.0f    ;
    private const float ANIM_FRAME_MOV_RATE = 1.0f    ;
    /// <summary>
    /// The movement times step by fifths, so MOV_0 = 0 and MOV_1 = 0.2. That puts the two walk
    /// keyframes 0.2 apart inside a 0.4 duration.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0*1.0f/5.0f    ;
    private const float ANIM_FRAME_MOV_1 = 1*1.0f/5.0f    ;
    private const float ANIM_FRAME_MOV_2 = 2*1.0f/5.0f    ;
    /// <summary>
    /// The attack times are literal values. Every attack array places its three keyframes at 0.075,
    /// 0.125 and 0.25, and ANIM_FRAME_ATK_3 (0.45) is used as the attack duration, which leaves 0.2
    /// after the last keyframe.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.075f;
    private const float ANIM_FRAME_ATK_1 = 0.125f;
    private const float ANIM_FRAME_ATK_2 = 0.25f;
    private const float ANIM_FRAME_ATK_3 = 0.45f;
	
	// common slot -- 모든 애니메이션 시간 
	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,0),
	};
	private static float PICK_ANIM_DURALATION = 0.5f;
	
	/// <summary>
	/// The two stand arrays switch between two integers at 0 and 0.5 inside a 1.0 duration. Right
	/// uses 1/2 and left uses 3/4.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1,2),
	};
	private static float STAND_R_ANIM_DURALATION = 1.0f;
	
	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1,4),
	};
	private static float STAND_L_ANIM_DURALATION = 1.0f;

	/// <summary>
	/// The damaged-stand pair copies the stand timing exactly and differs only in its integers,
	/// 47/48 and 49/50.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,47),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1,48),
	};
	private static float STAND_DMG_R_ANIM_DURALATION = 1.0f;
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,49),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1,50),
	};
	private static float STAND_DMG_L_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// All four directional walk arrays share the same timing; only their integer pairs differ:
	/// 5/6, 7/8, 9/10 and 11/12.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,6),
	};
	private static float WALK_F_ANIM_DURALATION = 0.4f;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,8),
	};
	private static float WALK_L_ANIM_DURALATION = 0.4f;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,10),
	};
	private static float WALK_U_ANIM_DURALATION = 0.4f;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,12),
	};
	private static float WALK_R_ANIM_DURALATION = 0.4f;
	
	/// <summary>
	/// The eight directional attack arrays use consecutive integer triples running from 13 up to 36
	/// and share the same times. Only the third keyframe of each passes the extra argument 1.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1),
	};
	private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, 1),
	};
	private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1),
	};
	private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24, 1),
	};
	private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1),
	};
	private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, 1),
	};
	private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, 1),
	};
	private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, 1),
	};
	private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;
	
	
	/// <summary>
	/// Each attack-stand array reuses the first and third integers of the matching attack array,
	/// here 13 and 15 from ATACK_F_ANIM. It places them at 0 and 0.5 inside a 1.0 duration, so
	/// editing an attack array's integers without this one breaks that pairing.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,13),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15),
	};
	private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,16),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18),
	};
	private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,19),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21),
	};
	private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,22),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24),
	};
	private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,25),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27),
	};
	private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,28),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30),
	};
	private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,31),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33),
	};
	private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,34),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36),
	};
	private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// The damage arrays hold one keyframe each, 37 for right and 38 for left, and show it for 0.5.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37),
	} ;
	
	private static float DAMAGE_R_ANIM_DURALATION = 0.5f;

	private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM={
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38),
	} ;
	
	private static float DAMAGE_L_ANIM_DURALATION = 0.5f;

	
	/// <summary>
	/// The keyframe times are multiples of 0.1, and the integers run from 0 to 17 in order. The
	/// last keyframe sits at 17*0.1 = 1.7, inside the 1.8 duration.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM={
		new Anim.SPRITE_KEYFRAME(0*0.1f, 0),
		new Anim.SPRITE_KEYFRAME(1*0.1f, 1),
		new Anim.SPRITE_KEYFRAME(2*0.1f, 2),
		new Anim.SPRITE_KEYFRAME(3*0.1f, 3),
		
		new Anim.SPRITE_KEYFRAME(4*0.1f, 4),
		new Anim.SPRITE_KEYFRAME(5*0.1f, 5),
		new Anim.SPRITE_KEYFRAME(6*0.1f, 6),
		new Anim.SPRITE_KEYFRAME(7*0.1f, 7),
		
		new Anim.SPRITE_KEYFRAME(7*0.1f, 8),
		new Anim.SPRITE_KEYFRAME(9*0.1f, 9),
		new Anim.SPRITE_KEYFRAME(10*0.1f, 10),
		new Anim.SPRITE_KEYFRAME(11*0.1f, 11),
		
		new Anim.SPRITE_KEYFRAME(12*0.1f, 12),
		new Anim.SPRITE_KEYFRAME(13*0.1f, 13),
		new Anim.SPRITE_KEYFRAME(14*0.1f, 14),
		new Anim.SPRITE_KEYFRAME(15*0.1f, 15),
		
		new Anim.SPRITE_KEYFRAME(16*0.1f, 16),
		new Anim.SPRITE_KEYFRAME(17*0.1f, 17),
	} ;
	
	private static float DEAD_ANIM_DURALATION = 1.8f;

	
	/// <summary>
	/// The times step by about 1/30. The first sixteen keyframes run the sequence 5, 3, 7, 22, 9,
	/// 28, 11, 1 twice, and the keyframe at 0.5333 takes an extra 0.25 argument. The final keyframe
	/// is at 1.0 while the duration is 2.0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WIN_ANIM={
		new Anim.SPRITE_KEYFRAME(0.0f, 5),
		new Anim.SPRITE_KEYFRAME(0.033333335f, 3),
		new Anim.SPRITE_KEYFRAME(0.06666667f , 7),
		new Anim.SPRITE_KEYFRAME(0.10000001f , 22),
		new Anim.SPRITE_KEYFRAME(0.13333334f , 9),
		new Anim.SPRITE_KEYFRAME(0.16666667f , 28),
		new Anim.SPRITE_KEYFRAME(0.20000002f , 11),
		new Anim.SPRITE_KEYFRAME(0.23333335f , 1),
		new Anim.SPRITE_KEYFRAME(0.26666668f , 5),
		new Anim.SPRITE_KEYFRAME(0.3f        , 3),
		new Anim.SPRITE_KEYFRAME(0.33333334f , 7),
		new Anim.SPRITE_KEYFRAME(0.36666667f , 22),
		new Anim.SPRITE_KEYFRAME(0.40000004f , 9),
		new Anim.SPRITE_KEYFRAME(0.43333337f , 28),
		new Anim.SPRITE_KEYFRAME(0.4666667f  , 11),
		new Anim.SPRITE_KEYFRAME(0.5f        , 1),
		new Anim.SPRITE_KEYFRAME(0.53333336f , 5, 0.25f),
		new Anim.SPRITE_KEYFRAME(0.6333334f  , 5),
		new Anim.SPRITE_KEYFRAME(0.73333335f , 13),
		new Anim.SPRITE_KEYFRAME(0.9333334f  , 14),
		new Anim.SPRITE_KEYFRAME(0.9666667f  , 15),
		new Anim.SPRITE_KEYFRAME(1f          , 5),
				
	} ;
	
	private static float WIN_ANIM_DURALATION = 2.0f;
	
	/// <summary>
	/// The times also step by about 1/30, and the keyframe at 0.3 takes the extra 0.25 argument.
	/// The last keyframe at 0.3667 falls inside the 0.5 duration.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM={
		new Anim.SPRITE_KEYFRAME(0.0f, 15),
		new Anim.SPRITE_KEYFRAME(0.033333335f, 13),
		new Anim.SPRITE_KEYFRAME(0.06666667f , 16),
		new Anim.SPRITE_KEYFRAME(0.10000001f , 20),
		new Anim.SPRITE_KEYFRAME(0.13333334f , 23),
		new Anim.SPRITE_KEYFRAME(0.16666667f , 30),
		new Anim.SPRITE_KEYFRAME(0.20000002f , 33),
		new Anim.SPRITE_KEYFRAME(0.23333335f , 36),
		new Anim.SPRITE_KEYFRAME(0.26666668f , 5),
		new Anim.SPRITE_KEYFRAME(0.3f , 5, 0.25f),
		new Anim.SPRITE_KEYFRAME(0.36666667f , 15),	
	} ;
	
	private static float SKIL_ANIM_DURALATION = 0.5f;
	
	/// <summary>
	/// An entry's position in this array is its index, and there are 30 entries. Index 0 is pick,
	/// 1–4 are stand and damaged stand, 5–8 are walk, 9–16 are attack, 17–18 are damage, 19 is
	/// dead, 20 is win, 21 is skill and 22–29 are attack stand. Inserting or reordering an entry
	/// shifts every later index. The boolean is true for the pick, stand, walk and attack-stand
	/// entries and false for all the others.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[] {
			
			new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),		// 정지
			
			new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),	//idle_w
			new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),	// idle_w 앞뒷면 
			new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),	//idle_gray
			new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),	// idle_gray 앞뒷면 
			
			new Anim.SPRITE_ANIMATION( WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),	
			new Anim.SPRITE_ANIMATION( WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),	
			new Anim.SPRITE_ANIMATION( WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),	
			new Anim.SPRITE_ANIMATION( WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),	
			
			new Anim.SPRITE_ANIMATION( ATACK_F_ANIM, ATACK_F_ANIM_DURALATION,false),	
			new Anim.SPRITE_ANIMATION( ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION,false),	
			new Anim.SPRITE_ANIMATION( ATACK_L_ANIM, ATACK_L_ANIM_DURALATION,false),	
			new Anim.SPRITE_ANIMATION( ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION,false),	
			new Anim.SPRITE_ANIMATION( ATACK_U_ANIM, ATACK_U_ANIM_DURALATION,false),	
			new Anim.SPRITE_ANIMATION( ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION,false),	
			new Anim.SPRITE_ANIMATION( ATACK_R_ANIM, ATACK_R_ANIM_DURALATION,false),	
			new Anim.SPRITE_ANIMATION( ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION,false),	
			
			new Anim.SPRITE_ANIMATION( DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION,false),	
			new Anim.SPRITE_ANIMATION( DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION,false),	
			new Anim.SPRITE_ANIMATION( DEAD_ANIM, DEAD_ANIM_DURALATION,false),	// 사망 
			new Anim.SPRITE_ANIMATION( WIN_ANIM, WIN_ANIM_DURALATION,false),	
			new Anim.SPRITE_ANIMATION( SKIL_ANIM, SKIL_ANIM_DURALATION,false),	
			
			new Anim.SPRITE_ANIMATION( ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),	
			new Anim.SPRITE_ANIMATION( ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),	
			new Anim.SPRITE_ANIMATION( ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),	
			new Anim.SPRITE_ANIMATION( ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),	
			new Anim.SPRITE_ANIMATION( ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),	
			new Anim.SPRITE_ANIMATION( ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),	
			new Anim.SPRITE_ANIMATION( ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),	
			new Anim.SPRITE_ANIMATION( ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),	
		} ;
	


	}
