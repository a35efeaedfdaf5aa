/// <summary>
/// Holds the fighter unit's sprite animation data as static tables. Each Anim.SPRITE_KEYFRAME pairs
/// a time offset with a sprite index, and each keyframe array is combined with its duration and a
/// flag to build one Anim.SPRITE_ANIMATION in the public _animSet array. The keyframe arrays and
/// durations are private and exist only to build that array. Static field initializers run in
/// textual order, so every array and duration is already set when _animSet's initializer reads
/// them; moving _animSet above them would leave it reading nulls and zeros. Many sets share sprite
/// indices: the idle stands reuse attack sprites, and the win and skill sequences draw on walk,
/// stand and attack sprites.
/// </summary>
public class ResUnitSprite_fighter
{
	#region fot DataTable
	//==========================
	const float ANIM_FRAME_0 = 0.000f;
	/// <summary>
	/// Time of the second keyframe in the stand and damaged-stand loops, placing their second
	/// sprite halfway through their 1.000 duration.
	/// </summary>
	const float ANIM_FRAME_1 = 0.500f;
	const float ANIM_FRAME_2 = 0.800f;
	const float ANIM_FRAME_3 = 1.000f;

	//==========================
	const float ANIM_FRAME_STAND_0 = 0.000f;
	/// <summary>
	/// Places the second idle-stand sprite at the midpoint of the 1.000 idle duration.
	/// </summary>
	const float ANIM_FRAME_STAND_1 = 0.500f;
	const float ANIM_FRAME_STAND_2 = 1.000f;
	const float ANIM_FRAME_MOV_RATE = 1.000f;

	const float ANIM_FRAME_MOV_0 = 0.000f;
	/// <summary>
	/// Second keyframe time of every walk cycle, half of the 0.400 walk duration.
	/// </summary>
	const float ANIM_FRAME_MOV_1 = 0.200f;
	const float ANIM_FRAME_MOV_2 = 0.400f;

	/// <summary>
	/// The three attack keyframes fall at 0.06, 0.08 and 0.154 inside a 0.294 duration, so no
	/// attack keyframe sits at time 0.
	/// </summary>
	const float ANIM_FRAME_ATK_0 = 0.06f;
	const float ANIM_FRAME_ATK_1 = 0.080f;
	const float ANIM_FRAME_ATK_2 = 0.154f;
	const float ANIM_FRAME_ATK_3 = 0.294f;
    #endregion

    #region animations dataset 

    /// <summary>
    /// A single keyframe that shows sprite 0 from time 0.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] PICK_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0)
	};

	static float PICK_ANIM_DURALATION = 0.500f;

	/// <summary>
	/// Stand right alternates sprite 1 at 0 and sprite 2 at 0.5. Stand left below uses sprites 3
	/// and 4 with the same timing.
	/// </summary>
	static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 2)
	};

	static float STAND_R_ANIM_DURALATION = 1.000f;

	static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 4)
	};

	static float STAND_L_ANIM_DURALATION = 1.000f;

    /// <summary>
    /// The damaged stands copy the plain stand timing but use sprites 47/48 for right and 49/50 for
    /// left.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 47),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 48)
    };

    static float STAND_DMG_R_ANIM_DURALATION = 1.000f;

    static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 49),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 50)
    };

    static float STAND_DMG_L_ANIM_DURALATION = 1.000f;

    /// <summary>
    /// Each walk direction pairs two consecutive sprites: front 5/6, left 7/8, up 9/10, right
    /// 11/12. The second sprite comes in at 0.2 of a 0.4 cycle.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6)
	};

	static float WALK_F_ANIM_DURALATION = 0.400f;

	static  Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8)
	};

	static float WALK_L_ANIM_DURALATION = 0.400f;

	static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10)
	};

	static float WALK_U_ANIM_DURALATION = 0.400f;

	static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 11),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12)
	};

	static float WALK_R_ANIM_DURALATION = 0.400f;


    /// <summary>
    /// The eight attack directions each use three consecutive sprites, from 13–15 for front through
    /// 34–36 for right-down, in the order F, LD, L, LU, U, RU, R, RD. Only the last keyframe of
    /// each passes the extra third argument 1.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1)
	};

	/// <summary>
	/// This duration equals ANIM_FRAME_ATK_3, leaving 0.14 after the last keyframe at 0.154.
	/// </summary>
	static float ATACK_F_ANIM_DURALATION = 0.294f;

    static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, 1)
	};

	static float ATACK_LD_ANIM_DURALATION = 0.294f;

    static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1)
	};

	static float ATACK_L_ANIM_DURALATION = 0.294f;

    static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24, 1)
	};

	static float ATACK_LU_ANIM_DURALATION = 0.294f;

    static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1)
	};

	static float ATACK_U_ANIM_DURALATION = 0.294f;

    static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, 1)
	};

	static float ATACK_RU_ANIM_DURALATION = 0.294f;

    static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, 1)
	};

	static float ATACK_R_ANIM_DURALATION = 0.294f;

    static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, 1)
	};

	static float ATACK_RD_ANIM_DURALATION = 0.294f;

	//_a - idle stand!
	static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15)
	};

	/// <summary>
	/// Each idle stand takes the first and third sprites of the attack in the same direction and
	/// swaps them at 0.5 of a 1.000 duration. For example, front uses 13 and 15 and skips 14.
	/// </summary>
	static float ASTAND_F_ANIM_DURALATION = 1.000f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18)
	};

	static float ASTAND_LD_ANIM_DURALATION = 1.000f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21)
	};

	static float ASTAND_L_ANIM_DURALATION = 1.000f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24)
	};

	static float ASTAND_LU_ANIM_DURALATION = 1.000f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27)
	};

	static float ASTAND_U_ANIM_DURALATION = 1.000f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30)
	};

	static float ASTAND_RU_ANIM_DURALATION = 1.000f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33)
	};

	static float ASTAND_R_ANIM_DURALATION = 1.000f;

	static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36)
	};

	static float ASTAND_RD_ANIM_DURALATION = 1.000f;

    /// <summary>
    /// Each damage animation holds a single sprite, 37 for right and 38 for left, for 0.5.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37)
	};

	static float DAMAGE_R_ANIM_DURALATION = 0.500f;

    static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38)
	};

	static float DAMAGE_L_ANIM_DURALATION = 0.500f;

    /// <summary>
    /// Steps through sprites 0 to 17 in order, one every 0.1. The 1.800 duration leaves 0.1 after
    /// the keyframe at 1.7, the same spacing as the steps before it.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
        new Anim.SPRITE_KEYFRAME(0.1f, 1),
        new Anim.SPRITE_KEYFRAME(0.2f, 2),
        new Anim.SPRITE_KEYFRAME(0.3f, 3),
        new Anim.SPRITE_KEYFRAME(0.4f, 4),
        new Anim.SPRITE_KEYFRAME(0.5f, 5),
        new Anim.SPRITE_KEYFRAME(0.6f, 6),
        new Anim.SPRITE_KEYFRAME(0.7f, 7),
        new Anim.SPRITE_KEYFRAME(0.8f, 8),
        new Anim.SPRITE_KEYFRAME(0.9f, 9),
        new Anim.SPRITE_KEYFRAME(1f, 10),
        new Anim.SPRITE_KEYFRAME(1.1f, 11),
        new Anim.SPRITE_KEYFRAME(1.2f, 12),
        new Anim.SPRITE_KEYFRAME(1.3f, 13),
        new Anim.SPRITE_KEYFRAME(1.4f, 14),
        new Anim.SPRITE_KEYFRAME(1.5f, 15),
        new Anim.SPRITE_KEYFRAME(1.6f, 16),
        new Anim.SPRITE_KEYFRAME(1.7f, 17)
    };

	static float DEAD_ANIM_DURALATION = 1.800f;

    /// <summary>
    /// The sprite sequence 5, 3, 7, 22, 9, 28, 11, 1 plays twice in steps of about 1/30 (0.0333),
    /// reaching sprite 1 at 0.5. Next, sprite 5 at 0.5333 carries the extra third argument 0.25.
    /// The sequence ends with 5, 13, 14 and 15, and a final 5 at 1.0.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] WIN_ANIM = {
        new Anim.SPRITE_KEYFRAME(0,5),
        new Anim.SPRITE_KEYFRAME(0.033333335f,3),
        new Anim.SPRITE_KEYFRAME(0.06666667f,7),
        new Anim.SPRITE_KEYFRAME(0.10000001f,22),
        new Anim.SPRITE_KEYFRAME(0.13333334f,9),
        new Anim.SPRITE_KEYFRAME(0.16666667f,28),
        new Anim.SPRITE_KEYFRAME(0.20000002f,11),
        new Anim.SPRITE_KEYFRAME(0.23333335f,1),
        new Anim.SPRITE_KEYFRAME(0.26666668f,5),
        new Anim.SPRITE_KEYFRAME(0.3f,3),
        new Anim.SPRITE_KEYFRAME(0.33333334f,7),
        new Anim.SPRITE_KEYFRAME(0.36666667f,22),
        new Anim.SPRITE_KEYFRAME(0.40000004f,9),
        new Anim.SPRITE_KEYFRAME(0.43333337f,28),
        new Anim.SPRITE_KEYFRAME(0.4666667f,11),
        new Anim.SPRITE_KEYFRAME(0.5f,1),
        new Anim.SPRITE_KEYFRAME(0.53333336f,5,0.25f),
        new Anim.SPRITE_KEYFRAME(0.6333334f,5),
        new Anim.SPRITE_KEYFRAME(0.73333335f,13),
        new Anim.SPRITE_KEYFRAME(0.9333334f,14),
        new Anim.SPRITE_KEYFRAME(0.9666667f,15),
        new Anim.SPRITE_KEYFRAME(1f,5)
	};

	/// <summary>
	/// The 2.000 duration runs a full second past the last keyframe at 1.0.
	/// </summary>
	static float WIN_ANIM_DURALATION = 2.000f;

    /// <summary>
    /// Sprites 15, 13, 16, 20, 23, 30, 33 and 36 follow one another in steps of about 1/30. Sprite
    /// 5 then comes in at 0.2667 and again at 0.3 with the extra argument 0.25, and the sequence
    /// ends on 15 at 0.3667.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] SKIL_ANIM= {
        new Anim.SPRITE_KEYFRAME(0,15), 
        new Anim.SPRITE_KEYFRAME(0.033333335f,13), 
        new Anim.SPRITE_KEYFRAME(0.06666667f,16), 
        new Anim.SPRITE_KEYFRAME(0.10000001f,20), 
        new Anim.SPRITE_KEYFRAME(0.13333334f,23), 
        new Anim.SPRITE_KEYFRAME(0.16666667f,30), 
        new Anim.SPRITE_KEYFRAME(0.20000002f,33), 
        new Anim.SPRITE_KEYFRAME(0.23333335f,36), 
        new Anim.SPRITE_KEYFRAME(0.26666668f,5), 
        new Anim.SPRITE_KEYFRAME(0.3f,5,0.25f), 
        new Anim.SPRITE_KEYFRAME(0.36666667f,15)
	};

	/// <summary>
	/// This leaves about 0.133 after the final keyframe at 0.3667.
	/// </summary>
	static float SKIL_ANIM_DURALATION = 0.500f;
	#endregion

	#region _animSet
	/// <summary>
	/// Each entry's position is its array index. Index 0 is pick, 1–2 stand R/L, 3–4 damaged stand
	/// R/L, 5–8 walk F/L/U/R and 9–16 attack F through RD. Index 17–18 is damage R/L, 19 dead, 20
	/// win, 21 skill and 22–29 idle stand F through RD, for 30 entries in all. Inserting or
	/// reordering shifts every later index. The third argument is true for pick, the stands,
	/// damaged stands, walks and idle stands, and false for the attacks, damage, dead, win and
	/// skill.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = 
		{
			new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true)

            , new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true)
            
            , new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true)   

			, new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false)

			, new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true)

			, new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true)
		};
	#endregion
}
