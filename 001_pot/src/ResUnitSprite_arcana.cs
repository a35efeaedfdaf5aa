/// <summary>
/// Defines the sprite animations of one unit as static tables. Each animation is an array of
/// Anim.SPRITE_KEYFRAME entries that pairs a time with a sprite frame number, and it has its own
/// duration. All of them are gathered into the public _animSet array. The float constants at the
/// top supply shared keyframe times, so the standing, walking and attacking sets of different
/// facings differ only in their frame numbers. The class holds no instance state, and callers reach
/// an animation by its position in _animSet.
/// </summary>
public class ResUnitSprite_arcana
{
	/// <summary>
	/// ANIM_FRAME_0 and ANIM_FRAME_1 are the keyframe times used by the pick, stand, stand-damage
	/// and damage sets. In the two-frame stand sets, with a 1.0 duration, each frame gets half of
	/// the cycle.
	/// </summary>
	private const float ANIM_FRAME_0 = 0.0f;
	private const float ANIM_FRAME_1 = 0.5f;
	private const float ANIM_FRAME_2 = 0.8f;
	private const float ANIM_FRAME_3 = 1f;
	
	/// <summary>
	/// The attack-stand sets use STAND_0 and STAND_1 as their two keyframe times, 0.0 and 0.5,
	/// against a duration of 1.0.
	/// </summary>
	private const float ANIM_FRAME_STAND_0	= 0.000f;	// Cảnh giới 01
	private const float ANIM_FRAME_STAND_1	= 0.500f;	// Cảnh giới 02
	private const float ANIM_FRAME_STAND_2	= 1.000f;	// Cảnh giới 3
	
	private const float ANIM_FRAME_MOV_RATE	= 1.000f;	// Rate chạy
	
	/// <summary>
	/// Walk keyframes sit at 0.0 and 0.2 inside a 0.4 duration, so each of the two walk frames
	/// takes an equal 0.2 share.
	/// </summary>
	private const float ANIM_FRAME_MOV_0	= 0.000f;	// chạy frame 1
	private const float ANIM_FRAME_MOV_1	= 0.200f;	// chạy frame 2
	private const float ANIM_FRAME_MOV_2	= 0.400f;	// chạy frame 3
	
	/// <summary>
	/// Attack keyframes fall at 0.075, 0.125 and 0.25, all inside the 0.45 attack duration. The
	/// first keyframe does not start at zero.
	/// </summary>
	private const float ANIM_FRAME_ATK_0	= 0.075f;
	private const float ANIM_FRAME_ATK_1	= 0.125f;
	private const float ANIM_FRAME_ATK_2	= 0.250f;
	private const float ANIM_FRAME_ATK_3	= 0.450f;

	/// <summary>
	/// A single keyframe at time 0 showing frame 0, so this set stays on one sprite for its 0.5
	/// duration.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0)
	}; static float PICK_ANIM_DURALATION = 0.5f;

	/// <summary>
	/// Right-facing stand alternates frames 1 and 2. The left-facing set below uses 3 and 4 with
	/// the same timing.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 2)
	}; static float STAND_R_ANIM_DURALATION = 1.0f;

	static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 4)
	}; static float STAND_L_ANIM_DURALATION = 1.0f;

	/// <summary>
	/// The stand-while-damaged pair uses frames 47 to 50. These are the highest frame numbers in
	/// the file, outside the 0 to 38 range used by the other directional sets.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 47),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 48)
	}; static float STAND_DMG_R_ANIM_DURALATION = 1.0f;

	static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 49),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 50)
	}; static float STAND_DMG_L_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// Walk sets cover four directions, with two consecutive frames each: F 5-6, L 7-8, U 9-10 and
	/// R 11-12. Attacks, in contrast, cover eight directions.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6)
	}; static float WALK_F_ANIM_DURALATION = 0.4f;

	static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8)
	}; static float WALK_L_ANIM_DURALATION = 0.4f;

	static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10)
	}; static float WALK_U_ANIM_DURALATION = 0.4f;

	static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12)
	}; static float WALK_R_ANIM_DURALATION = 0.4f;

	/// <summary>
	/// Each of the eight attack sets uses three consecutive frames, from 13 to 36. Only its third
	/// keyframe passes an extra argument of 1, and this holds for every attack direction.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1)
	}; static float ATACK_F_ANIM_DURALATION = 0.45f;

	static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, 1)
	}; static float ATACK_LD_ANIM_DURALATION = 0.45f;

	static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1)
	}; static float ATACK_L_ANIM_DURALATION = 0.45f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24, 1)
	}; static float ATACK_LU_ANIM_DURALATION = 0.45f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1)
	}; static float ATACK_U_ANIM_DURALATION = 0.45f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, 1)
	}; static float ATACK_RU_ANIM_DURALATION = 0.45f;
	
	static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, 1)
	}; static float ATACK_R_ANIM_DURALATION = 0.45f;
							   
	static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, 1)
	}; static float ATACK_RD_ANIM_DURALATION = 0.45f;

	/// <summary>
	/// Each attack-stand set alternates the first and third frames of the attack set with the same
	/// direction, here 13 and 15 from ATACK_F_ANIM. If an attack's frame numbers change, the
	/// matching attack-stand set must change with them.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 13), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15)
    }; static float ASTAND_F_ANIM_DURALATION = 1f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 16), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18)
    }; static float ASTAND_LD_ANIM_DURALATION = 1f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 19), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21)
    }; static float ASTAND_L_ANIM_DURALATION = 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 22), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24)
    }; static float ASTAND_LU_ANIM_DURALATION = 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 25), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27)
    }; static float ASTAND_U_ANIM_DURALATION = 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 28), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30)
    }; static float ASTAND_RU_ANIM_DURALATION = 1f;
	
	static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 31), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33)
    }; static float ASTAND_R_ANIM_DURALATION = 1f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 34), 
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36)
    }; static float ASTAND_RD_ANIM_DURALATION = 1f;

	/// <summary>
	/// The damage sets hold a single frame each, 37 for right and 38 for left, for 0.5.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37)
	}; static float DAMAGE_R_ANIM_DURALATION = 0.5f;

	static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38)
	}; static float DAMAGE_L_ANIM_DURALATION = 0.5f;
	
	/// <summary>
	/// Eighteen keyframes step through frames 0 to 17 at 0.1 intervals. With the 1.8 duration,
	/// every frame gets an equal 0.1 share.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 0), new Anim.SPRITE_KEYFRAME(0.1f, 1), new Anim.SPRITE_KEYFRAME(0.2f, 2), new Anim.SPRITE_KEYFRAME(0.3f, 3), new Anim.SPRITE_KEYFRAME(0.4f, 4), new Anim.SPRITE_KEYFRAME(0.5f, 5),
		new Anim.SPRITE_KEYFRAME(0.6f, 6), new Anim.SPRITE_KEYFRAME(0.7f, 7), new Anim.SPRITE_KEYFRAME(0.8f, 8),  new Anim.SPRITE_KEYFRAME(0.9f, 9), new Anim.SPRITE_KEYFRAME(1.0f, 10), new Anim.SPRITE_KEYFRAME(1.1f, 11),
		new Anim.SPRITE_KEYFRAME(1.2f, 12),new Anim.SPRITE_KEYFRAME(1.3f, 13), new Anim.SPRITE_KEYFRAME(1.4f, 14), new Anim.SPRITE_KEYFRAME(1.5f, 15),new Anim.SPRITE_KEYFRAME(1.6f, 16), new Anim.SPRITE_KEYFRAME(1.7f, 17)
    }; 
    /// <summary>
    /// The last keyframe is at 1.7, so this 1.8 duration gives frame 17 the same 0.1 span as every
    /// other frame.
    /// </summary>
    static float DEAD_ANIM_DURALATION = 1.8f;
	
	/// <summary>
	/// Keyframes are spaced about 1/30 apart. The sequence 5, 3, 7, 22, 9, 28, 11, 1 runs twice,
	/// drawing on the first frames of the walk, stand and attack sets. It then settles on frame 5,
	/// whose entry alone carries an extra 0.25 argument, before frames 13, 14 and 15 and a return
	/// to 5. The final keyframe sits at 1.0 of a 2.0 duration.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0f, 5), new Anim.SPRITE_KEYFRAME(0.033333335f, 3), new Anim.SPRITE_KEYFRAME(0.06666667f, 7), 
		new Anim.SPRITE_KEYFRAME(0.10000001f, 22), new Anim.SPRITE_KEYFRAME(0.13333334f, 9), new Anim.SPRITE_KEYFRAME(0.16666667f, 28), 
		new Anim.SPRITE_KEYFRAME(0.20000002f, 11), new Anim.SPRITE_KEYFRAME(0.23333335f, 1), new Anim.SPRITE_KEYFRAME(0.26666668f, 5), 
		new Anim.SPRITE_KEYFRAME(0.3f, 3), new Anim.SPRITE_KEYFRAME(0.33333334f, 7), new Anim.SPRITE_KEYFRAME(0.36666667f, 22),
		new Anim.SPRITE_KEYFRAME(0.40000004f, 9), new Anim.SPRITE_KEYFRAME(0.43333337f, 28), new Anim.SPRITE_KEYFRAME(0.4666667f, 11), 
		new Anim.SPRITE_KEYFRAME(0.5f, 1), new Anim.SPRITE_KEYFRAME(0.53333336f, 5, 0.25f), new Anim.SPRITE_KEYFRAME(0.6333334f, 5), 
		new Anim.SPRITE_KEYFRAME(0.73333335f, 13), new Anim.SPRITE_KEYFRAME(0.9333334f, 14), new Anim.SPRITE_KEYFRAME(0.9666667f, 15), 
		new Anim.SPRITE_KEYFRAME(1f, 5)
	}; static float WIN_ANIM_DURALATION = 2.0f;
    
    /// <summary>
    /// The first nine keyframes, about 1/30 apart, step through attack frames of several directions
    /// (15, 13, 16, 20, 23, 30, 33, 36) and then frame 5. Frame 5 repeats at 0.3 with an extra 0.25
    /// argument, and frame 15 follows at about 0.367, all within the 0.5 duration.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0f, 15), new Anim.SPRITE_KEYFRAME(0.033333335f, 13), new Anim.SPRITE_KEYFRAME(0.06666667f, 16), 
		new Anim.SPRITE_KEYFRAME(0.10000001f, 20), new Anim.SPRITE_KEYFRAME(0.13333334f, 23), new Anim.SPRITE_KEYFRAME(0.16666667f, 30), 
		new Anim.SPRITE_KEYFRAME(0.20000002f, 33), new Anim.SPRITE_KEYFRAME(0.23333335f, 36), new Anim.SPRITE_KEYFRAME(0.26666668f, 5), 
		new Anim.SPRITE_KEYFRAME(0.3f, 5, 0.25f),new Anim.SPRITE_KEYFRAME(0.36666667f, 15)
	}; static float SKIL_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// The trailing comments number each entry by its array position, so inserting or reordering
    /// entries shifts every later index. The third argument is true for the pick, stand, walk and
    /// attack-stand sets and false for the attack, damage, dead, win and skill sets. This field
    /// must stay below the tables it reads. Static initializers run in textual order, so an earlier
    /// position would capture null arrays and zero durations.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
    {
		new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),				// anim pick 0

		new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),			// anim Stand 1
		new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),			// anim Stand 2
		
		new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),	// anim Stand 3
		new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),	// anim Stand 4
		
		new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true), 			// anim Run 5
		new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true), 			// anim Run 6
		new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true), 			// anim Run 7
		new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true), 			// anim Run 8
		
		new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false), 		// anim attack 9
		new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false), 		// anim attack 10
		new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false), 		// anim attack 11
		new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false), 		// anim attack 12
		new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false), 		// anim attack 13
		new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false), 		// anim attack 14
		new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false), 		// anim attack 15
		new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false), 		// anim attack 16
				
		new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false), 		// anim damage 17
		new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false), 		// anim damage 18
				
		new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false), 				// anim dead 19
		
		new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false), 				// anim win 20
		
		new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false), 				// anim skill	21
		
		new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true), 		// anim attack stand	22
		new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true), 		// anim attack stand	23
		new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true), 		// anim attack stand	24
		new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true), 		// anim attack stand	25
		new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true), 		// anim attack stand	26
		new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true), 	// anim attack stand	27
		new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true), 		// anim attack stand	28
		new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true) 		// anim attack stand	29
    };
}
