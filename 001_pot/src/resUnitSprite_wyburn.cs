/// <summary>
/// Holds the sprite animation data for one unit type as static tables: timing constants, the PAT
/// enum of frame indices into its sprite sheet, a keyframe array and duration for each action and
/// facing, and the public _animSet table that combines them into 42 Anim.SPRITE_ANIMATION entries.
/// Each keyframe pairs a start time with a PAT value cast to int. Each animation pairs a keyframe
/// array with a duration that, in every set here, is longer than its last keyframe time. All of it
/// is built by static field initializers, which C# runs in textual order, so _animSet has to stay
/// below everything it reads. There are no methods, and _animSet is the only public member.
/// </summary>
public class ResUnitSprite_wyburn
{
	/// <summary>
	/// General timings. ANIM_FRAME_0 is the start time of every single-frame set. ANIM_FRAME_1
	/// (0.5) is the duration of the damage and skill sets, and four times it gives the 2.0 win
	/// duration.
	/// </summary>
	private const float ANIM_FRAME_0 = 0.0f;
	private const float ANIM_FRAME_1 = 0.5f;
	private const float ANIM_FRAME_2 = 0.8f;
	private const float ANIM_FRAME_3 = 1.0f;
	
	/// <summary>
	/// Stand timings. STAND_0 starts each stand set, STAND_1 (0.5) is where the attack-stand sets
	/// switch to their second frame, and STAND_2 (1.0) is used only as a duration: plain stand,
	/// damaged stand and attack stand.
	/// </summary>
	private const float ANIM_FRAME_STAND_0 = 0.0f;
	private const float ANIM_FRAME_STAND_1 = 0.5f;
	private const float ANIM_FRAME_STAND_2 = 1.0f;

	/// <summary>
	/// Read only by PICK_ANIM_DURALATION, which halves it, so changing this value changes only the
	/// pick duration.
	/// </summary>
	private const float ANIM_FRAME_MOV_RATE = 1.0f;
	/// <summary>
	/// Walk timings step by 0.07. MOV_0 to MOV_5 are the start times of the six walk frames. MOV_6
	/// (0.4) is used only as a duration, so the sixth frame, starting at 0.35, lasts 0.4 - 0.35 =
	/// 0.05 instead of 0.07.
	/// </summary>
	private const float ANIM_FRAME_MOV_0 = 0.0f;
	private const float ANIM_FRAME_MOV_1 = 0.070f;
	private const float ANIM_FRAME_MOV_2 = 0.14f;
	private const float ANIM_FRAME_MOV_3 = 0.21f;
	private const float ANIM_FRAME_MOV_4 = 0.28f;
	private const float ANIM_FRAME_MOV_5 = 0.35f;
	/// <summary>
	/// Used as the duration of both the plain and the damaged walk sets, so changing it retimes
	/// eight animations at once.
	/// </summary>
	private const float ANIM_FRAME_MOV_6 = 0.4f;
	
	/// <summary>
	/// The attack timings repeat the walk values but are separate constants, so changing them
	/// retimes only the eight attack sets. ATK_6 (0.4) is only a duration, and it leaves the last
	/// attack frame 0.05.
	/// </summary>
	private const float ANIM_FRAME_ATK_0 = 0.0f;
	private const float ANIM_FRAME_ATK_1 = 0.070f;
	private const float ANIM_FRAME_ATK_2 = 0.14f;
	private const float ANIM_FRAME_ATK_3 = 0.21f;
	private const float ANIM_FRAME_ATK_4 = 0.28f;
	private const float ANIM_FRAME_ATK_5 = 0.35f;
	private const float ANIM_FRAME_ATK_6 = 0.4f;
	
	/// <summary>
	/// Three rise frames start at 0, 0.13 and 0.26. RISE_3 (0.4) is the duration, so the last frame
	/// gets 0.14 and the first two get 0.13 each.
	/// </summary>
	private const float ANIM_FRAME_RISE_0 = 0.0f;
	private const float ANIM_FRAME_RISE_1 = 0.130f;
	private const float ANIM_FRAME_RISE_2 = 0.26f;
	private const float ANIM_FRAME_RISE_3 = 0.4f;

	/// <summary>
	/// Death timings step by 0.12. DEAD_0 to DEAD_7 (0 to 0.84) start the eight frames of each
	/// directional death set, and DEAD_8 (0.96) ends it, so the last frame also gets a full 0.12.
	/// DEAD_ANIM uses its own literal times and none of these.
	/// </summary>
	private const float ANIM_FRAME_DEAD_0 = 0f;
	private const float ANIM_FRAME_DEAD_1 = 0.12f;
	private const float ANIM_FRAME_DEAD_2 = 0.24f;
	private const float ANIM_FRAME_DEAD_3 = 0.36f;
	private const float ANIM_FRAME_DEAD_4 = 0.48f;
	private const float ANIM_FRAME_DEAD_5 = 0.6f;
	private const float ANIM_FRAME_DEAD_6 = 0.72f;
	private const float ANIM_FRAME_DEAD_7 = 0.84f;
	private const float ANIM_FRAME_DEAD_8 = 0.96f;


    /// <summary>
    /// Frame indices into the sheet. In C#, a member with no explicit value takes the previous
    /// member's value plus one. Each block is therefore its explicit start followed by consecutive
    /// numbers, and different names can share one value; STAND_0 and MOVE_D_0 are both 0.
    /// </summary>
    private	enum PAT
    {
		
		// Keyframe index data
		STAND_0 = 0,
		
		/// <summary>
		/// Walk-down frames are 0 to 5. The walk blocks are declared in the order down, up, right,
		/// left, but their explicit starts put them in the sheet as down 0-5, left 6-11, up 12-17
		/// and right 18-23.
		/// </summary>
		MOVE_D_0 = 0,
		MOVE_D_1,
		MOVE_D_2,
		MOVE_D_3,
		MOVE_D_4,
		MOVE_D_5,

		/// <summary>
		/// Up starts at 12, after the left block at 6-11, even though left is declared further
		/// down.
		/// </summary>
		MOVE_U_0 = 12,
		MOVE_U_1,
		MOVE_U_2,
		MOVE_U_3,
		MOVE_U_4,
		MOVE_U_5,

		/// <summary>
		/// Right starts at 18, so MOVE_R_5 = 18 + 5 = 23 is the last walk frame.
		/// </summary>
		MOVE_R_0 = 18,
		MOVE_R_1,
		MOVE_R_2,
		MOVE_R_3,
		MOVE_R_4,
		MOVE_R_5,

		/// <summary>
		/// The explicit start of 6 places the left frames between down and up. Removing it would
		/// number left on from MOVE_R_5 as 24-29, colliding with the rise frames.
		/// </summary>
		MOVE_L_0 = 6,
		MOVE_L_1,
		MOVE_L_2,
		MOVE_L_3,
		MOVE_L_4,
		MOVE_L_5,

		/// <summary>
		/// Rise blocks hold three frames each: down 24-26, left 27-29, up 30-32, right 33-35.
		/// </summary>
		RISE_D_0 = 24,
		RISE_D_1,
		RISE_D_2,

		RISE_L_0 = 27,
		RISE_L_1,
		RISE_L_2,
		
		RISE_U_0 = 30,
		RISE_U_1,
		RISE_U_2,
		
		RISE_R_0 = 33,
		RISE_R_1,
		RISE_R_2,

		/// <summary>
		/// Attack blocks hold six frames each, from 36 to 83, going around in the order D, LD, L,
		/// LU, U, RU, R, RD. For example, ATTACK_RU_3 = 66 + 3 = 69.
		/// </summary>
		ATTACK_D_0 = 36,
		ATTACK_D_1,
		ATTACK_D_2,
		ATTACK_D_3,
		ATTACK_D_4,
		ATTACK_D_5,

		/// <summary>
		/// Left-down starts six after down, at 42, and runs to 47.
		/// </summary>
		ATTACK_LD_0 = 42,
		ATTACK_LD_1,
		ATTACK_LD_2,
		ATTACK_LD_3,
		ATTACK_LD_4,
		ATTACK_LD_5,

		ATTACK_L_0 = 48,
		ATTACK_L_1,
		ATTACK_L_2,
		ATTACK_L_3,
		ATTACK_L_4,
		ATTACK_L_5,

		/// <summary>
		/// Left-up covers 54 to 59, between left (48-53) and up (60-65).
		/// </summary>
		ATTACK_LU_0 = 54,
		ATTACK_LU_1,
		ATTACK_LU_2,
		ATTACK_LU_3,
		ATTACK_LU_4,
		ATTACK_LU_5,

		ATTACK_U_0 = 60,
		ATTACK_U_1,
		ATTACK_U_2,
		ATTACK_U_3,
		ATTACK_U_4,
		ATTACK_U_5,

		/// <summary>
		/// Right-up covers 66 to 71.
		/// </summary>
		ATTACK_RU_0 = 66,
		ATTACK_RU_1,
		ATTACK_RU_2,
		ATTACK_RU_3,
		ATTACK_RU_4,
		ATTACK_RU_5,

		ATTACK_R_0 = 72,
		ATTACK_R_1,
		ATTACK_R_2,
		ATTACK_R_3,
		ATTACK_R_4,
		ATTACK_R_5,

		/// <summary>
		/// Right-down covers 78 to 83, the last attack frame.
		/// </summary>
		ATTACK_RD_0 = 78,
		ATTACK_RD_1,
		ATTACK_RD_2,
		ATTACK_RD_3,
		ATTACK_RD_4,
		ATTACK_RD_5,
		
		/// <summary>
		/// Damaged-walk blocks hold six frames each, in the order down 84-89, left 90-95, up 96-101
		/// and right 102-107, the same side order as the plain walk blocks.
		/// </summary>
		MOVE_DMG_D_0 = 84,
		MOVE_DMG_D_1,
		MOVE_DMG_D_2,
		MOVE_DMG_D_3,
		MOVE_DMG_D_4,
		MOVE_DMG_D_5,

		MOVE_DMG_L_0 = 90,
		MOVE_DMG_L_1,
		MOVE_DMG_L_2,
		MOVE_DMG_L_3,
		MOVE_DMG_L_4,
		MOVE_DMG_L_5,
		
		MOVE_DMG_U_0 = 96,
		MOVE_DMG_U_1,
		MOVE_DMG_U_2,
		MOVE_DMG_U_3,
		MOVE_DMG_U_4,
		MOVE_DMG_U_5,
		
		MOVE_DMG_R_0 = 102,
		MOVE_DMG_R_1,
		MOVE_DMG_R_2,
		MOVE_DMG_R_3,
		MOVE_DMG_R_4,
		MOVE_DMG_R_5,

		/// <summary>
		/// These are aliases. DAMAGE_R equals MOVE_DMG_R_0 (102) and DAMAGE_L equals MOVE_DMG_L_0
		/// (90), so the damage sets show the first damaged-walk frame for that side. Because the
		/// values repeat, turning a PAT value back into a name with Enum.ToString may return either
		/// name.
		/// </summary>
		DAMAGE_R = 102,
		DAMAGE_L = 90,

		/// <summary>
		/// Death frames start at 108, right after the last damaged-walk frame at 107.
		/// </summary>
		DEAD_D_0 = 108,
		DEAD_D_1,
		DEAD_D_2,
		DEAD_D_3,
		DEAD_D_4,
		DEAD_D_5,
		DEAD_D_6,
		DEAD_D_7,

		DEAD_L_0 = 114,
		DEAD_L_1,
		DEAD_L_2,
		DEAD_L_3,
		DEAD_L_4,
		DEAD_L_5,
		DEAD_L_6,
		DEAD_L_7,
		
		DEAD_U_0 = 120,
		DEAD_U_1,
		DEAD_U_2,
		DEAD_U_3,
		DEAD_U_4,
		DEAD_U_5,
		DEAD_U_6,
		DEAD_U_7,

		DEAD_R_0 = 126,
		DEAD_R_1,
		DEAD_R_2,
		DEAD_R_3,
		DEAD_R_4,
		DEAD_R_5,
		DEAD_R_6,
		DEAD_R_7
    }

    /// <summary>
    /// A single keyframe at time 0 on pattern 0, the value shared by STAND_0 and MOVE_D_0.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // PICK
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0)
  	};
    /// <summary>
    /// 1.0f / 2 = 0.5f. This is a static field, not a const, so it gets its value only when its
    /// initializer runs, which comes before _animSet's because it is declared higher up.
    /// </summary>
    private static float PICK_ANIM_DURALATION = (ANIM_FRAME_MOV_RATE/2);

    /// <summary>
    /// The right and left stand sets both use STAND_0, so both show sheet frame 0. A different
    /// frame for one side needs a different PAT value here.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // stand_r
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0)
    };
    /// <summary>
    /// With one keyframe at 0, the duration of 1.0 only sets how long the set lasts; the frame
    /// never changes.
    /// </summary>
    private static float STAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // stand_l
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0)
    };
    private static float STAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// The damaged stand sets hold the first damaged-walk frame for their side: 102 for right, 90
	/// for left. Like the plain stand sets, they last 1.0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // stand damage right
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.MOVE_DMG_R_0)
    };
    private static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;
	
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // stand damge left
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.MOVE_DMG_L_0)
    };
    private static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;	

    /// <summary>
    /// Walk down steps through patterns 0 to 5 at the MOV times. The left, up and right sets below
    /// follow the same timing on their own blocks.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // walk_down
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_D_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_D_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_D_5)
    };
    private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_6;

    /// <summary>
    /// Walk left uses patterns 6 to 11.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // walk_left
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_L_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_L_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_L_5)
    };
    private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_6;

    /// <summary>
    /// Walk up uses patterns 12 to 17.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // walk_up
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_U_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_U_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_U_5)
    };
    private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_6;

    /// <summary>
    /// Walk right uses patterns 18 to 23.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // walk_right
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_R_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_R_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_R_5)
    };
    private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_6;

    /// <summary>
    /// Attack down steps through patterns 36 to 41. Only its last keyframe passes a third argument
    /// of 1, which no walk, stand or rise keyframe passes. Every attack set and every directional
    /// death set ends the same way.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_down
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_D_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_D_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_D_5, 1)
    };
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_6;

    /// <summary>
    /// Patterns 42 to 47, with the same timing and the same trailing 1 as attack down.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_left_down
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_LD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LD_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LD_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_LD_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_LD_5, 1)
    };
    private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_6;

    /// <summary>
    /// Patterns 48 to 53.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_left
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_L_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_L_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_L_5, 1)
    };
    private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_6;

    /// <summary>
    /// Patterns 54 to 59.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_left_up
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_LU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LU_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LU_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_LU_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_LU_5, 1)
    };
    private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_6;

    /// <summary>
    /// Patterns 60 to 65.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_up
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_U_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_U_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_U_5, 1)
    };
    private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_6;

    /// <summary>
    /// Patterns 66 to 71.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_right_up
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RU_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RU_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_RU_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_RU_5, 1)
    };
    private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_6;

    /// <summary>
    /// Patterns 72 to 77.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_right
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_R_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_R_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_R_5, 1)
    };
    private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_6;

    /// <summary>
    /// Patterns 78 to 83.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_right_down
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RD_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RD_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_RD_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_RD_5, 1)
    };
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_6;

    /// <summary>
    /// The attack-stand sets swap between the first and last frames of the matching attack block.
    /// Here pattern 36 shows from 0 to 0.5 and pattern 41 from 0.5 to the 1.0 duration, so each
    /// frame gets half the duration.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_down
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_D_5)
    };
    private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Left-down stand swaps between 42 and 47.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_left_down
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_LD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_LD_5)
    };
    private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Left stand swaps between 48 and 53.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_left
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_L_5) // attack_left
    };
    private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Left-up stand swaps between 54 and 59.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_left_up
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_LU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_LU_5)
    };
    private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Up stand swaps between 60 and 65.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_up
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_U_5)
    };
    private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Right-up stand swaps between 66 and 71.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_right_up
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_RU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_RU_5)
    };
    private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Right stand swaps between 72 and 77.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_right
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_R_5)
    };
    private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Right-down stand swaps between 78 and 83.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // attack_right_down
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_RD_5)
    };
    private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// A single keyframe on pattern 102, lasting ANIM_FRAME_1 = 0.5.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // damage right
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R)
    };
    private static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;

    /// <summary>
    /// A single keyframe on pattern 90, lasting 0.5.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // damage left
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L)
    };
    private static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_1;

    /// <summary>
    /// This death set uses literal times instead of the DEAD constants. Its keyframes at 0 and 0.1
    /// both use DEAD_D_0, so the first frame shows for 0.2. DEAD_D_1 to DEAD_D_7 then follow every
    /// 0.1 up to 0.8. Unlike DEAD_F_ANIM, its last keyframe passes no third argument.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // dead
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DEAD_D_0),
        new Anim.SPRITE_KEYFRAME(0.1f, (int)PAT.DEAD_D_0),
        new Anim.SPRITE_KEYFRAME(0.2f, (int)PAT.DEAD_D_1),
        new Anim.SPRITE_KEYFRAME(0.3f, (int)PAT.DEAD_D_2),
        new Anim.SPRITE_KEYFRAME(0.4f, (int)PAT.DEAD_D_3),
        new Anim.SPRITE_KEYFRAME(0.5f, (int)PAT.DEAD_D_4),
        new Anim.SPRITE_KEYFRAME(0.6f, (int)PAT.DEAD_D_5),
        new Anim.SPRITE_KEYFRAME(0.7f, (int)PAT.DEAD_D_6),
        new Anim.SPRITE_KEYFRAME(0.8f, (int)PAT.DEAD_D_7)
    };
    /// <summary>
    /// 0.9 is 0.1 past the last keyframe at 0.8, so the final frame gets the same 0.1 as the
    /// others.
    /// </summary>
    private static float DEAD_ANIM_DURALATION = 0.9f;

    /// <summary>
    /// One frame, pattern 0, the same frame as pick and stand.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // win
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_D_0)
    };
    /// <summary>
    /// 0.5f * 4 = 2.0f, the longest duration in the file.
    /// </summary>
    private static float WIN_ANIM_DURALATION = ANIM_FRAME_1 * 4;

    /// <summary>
    /// Uses the same single frame as WIN_ANIM, with a quarter of its duration: 0.5.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // skill
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.MOVE_D_0)
    };
    private static float SKIL_ANIM_DURALATION = ANIM_FRAME_1;

	/// <summary>
	/// Damaged walk down uses the MOV timing of the plain walk on patterns 84 to 89. The following
	/// sets use 90-95 (left), 96-101 (up) and 102-107 (right).
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_DMG_F_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // walk damaged down
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_DMG_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_DMG_D_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_D_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_D_5)
    };
    private static float WALK_DMG_F_ANIM_DURALATION = ANIM_FRAME_MOV_6;

    private static Anim.SPRITE_KEYFRAME[] WALK_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // walk damaged left
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_DMG_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_DMG_L_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_L_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_L_5)
    };
    private static float WALK_DMG_L_ANIM_DURALATION = ANIM_FRAME_MOV_6;

	private static Anim.SPRITE_KEYFRAME[] WALK_DMG_U_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   // walk damaged up
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_DMG_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_DMG_U_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_U_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_U_5)
    };
    private static float WALK_DMG_U_ANIM_DURALATION= ANIM_FRAME_MOV_6;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]
    {   //walk damaged right
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_DMG_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_DMG_R_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_R_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_R_5)
    };
    private static float WALK_DMG_R_ANIM_DURALATION= ANIM_FRAME_MOV_6;

	/// <summary>
	/// The front death set runs DEAD_D_0 to DEAD_D_7 every 0.12. Its last keyframe, at 0.84, passes
	/// the extra 1 and lasts until the 0.96 duration. The left, up and right sets below differ only
	/// in their PAT block.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DEAD_F_ANIM = new Anim.SPRITE_KEYFRAME[]
    {    // dead_front
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_D_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_D_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_D_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_D_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_7, (int)PAT.DEAD_D_7, 1)
    };
    private static float DEAD_F_ANIM_DURALATION = ANIM_FRAME_DEAD_8;

    private static Anim.SPRITE_KEYFRAME[] DEAD_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {    // dead_left
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_L_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_L_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_L_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_L_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_7, (int)PAT.DEAD_L_7, 1)
    };
    private static float DEAD_L_ANIM_DURALATION = ANIM_FRAME_DEAD_8;
	
	private static Anim.SPRITE_KEYFRAME[] DEAD_U_ANIM = new Anim.SPRITE_KEYFRAME[]
	{    // dead_up
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_U_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_U_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_U_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_U_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_7, (int)PAT.DEAD_U_7, 1) 
    };
    private static float DEAD_U_ANIM_DURALATION= ANIM_FRAME_DEAD_8;
	
	private static Anim.SPRITE_KEYFRAME[] DEAD_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{    // dead_right
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_R_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_R_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_R_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_R_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_7, (int)PAT.DEAD_R_7, 1)
    };
    private static float DEAD_R_ANIM_DURALATION= ANIM_FRAME_DEAD_8;

    /// <summary>
    /// The front rise set uses patterns 24 to 26 at 0, 0.13 and 0.26. The left, up and right sets
    /// below use 27-29, 30-32 and 33-35.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] RISE_F_ANIM = new Anim.SPRITE_KEYFRAME[]
    {// rise_front
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_0, (int)PAT.RISE_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_1, (int)PAT.RISE_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_2, (int)PAT.RISE_D_2)
	};
    private static float RISE_F_ANIM_DURALATION= ANIM_FRAME_RISE_3;

	 private static Anim.SPRITE_KEYFRAME[] RISE_L_ANIM = new Anim.SPRITE_KEYFRAME[]
    {// rise_left
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_0, (int)PAT.RISE_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_1, (int)PAT.RISE_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_2, (int)PAT.RISE_L_2)
	};
    private static float RISE_L_ANIM_DURALATION= ANIM_FRAME_RISE_3;
	
	 private static Anim.SPRITE_KEYFRAME[] RISE_U_ANIM = new Anim.SPRITE_KEYFRAME[]
    {// rise_up
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_0, (int)PAT.RISE_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_1, (int)PAT.RISE_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_2, (int)PAT.RISE_U_2)
	};
    private static float RISE_U_ANIM_DURALATION= ANIM_FRAME_RISE_3;
	
	 private static Anim.SPRITE_KEYFRAME[] RISE_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{// rise_right
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_0, (int)PAT.RISE_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_1, (int)PAT.RISE_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_RISE_2, (int)PAT.RISE_R_2)
    };
    private static float RISE_R_ANIM_DURALATION= ANIM_FRAME_RISE_3;
	
	/// <summary>
	/// Has 42 entries, and the trailing comments give their positions, 0 to 41. Inserting or
	/// removing an entry shifts every later position. It has to stay after the arrays and
	/// durations: C# runs static initializers in textual order, so if it were moved above them it
	/// would read null arrays and zero durations. The third argument is true for pick, stand, walk,
	/// attack stand, damaged walk and rise, and false for attack, damage, death, win and skill.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]{
        // Pick Animation
        new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),// 0 //pick
		
		// Stand Animations
        new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION,true),// 1 //stand_right
		new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION,true),// 2 //stand_left
		new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),// 3 //stand_dmg right
		new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),// 4 //stand_dmg left

        // Walk Animations
		new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),// 5
		new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),// 6
		new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),// 7
		new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),// 8

        // Attack Animations
        new Anim.SPRITE_ANIMATION(ATACK_F_ANIM,  ATACK_F_ANIM_DURALATION, false),// 9 //attack front
        new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM,  ATACK_LD_ANIM_DURALATION, false),// 10 //attack LD

        new Anim.SPRITE_ANIMATION(ATACK_L_ANIM,  ATACK_L_ANIM_DURALATION, false),// 11 //attack L
		new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM,  ATACK_LU_ANIM_DURALATION, false),// 12 //attack LU

		new Anim.SPRITE_ANIMATION(ATACK_U_ANIM,  ATACK_U_ANIM_DURALATION, false),// 13 //attack U
		new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM,  ATACK_RU_ANIM_DURALATION, false),// 14 //attack RU
		
		new Anim.SPRITE_ANIMATION(ATACK_R_ANIM,  ATACK_R_ANIM_DURALATION, false),// 15 //attack R
		new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM,  ATACK_RD_ANIM_DURALATION, false),// 16 //attack RD

		// Damage Animations
        new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),// 17 // damage right
        new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),// 18 // damage left

		// Dead Animation
		new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false),// 19 // dead

        // Win Animation
        new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false),// 20 // win

        // Skill Animation
        new Anim.SPRITE_ANIMATION(SKIL_ANIM,  SKIL_ANIM_DURALATION, false),// 21

		// Animations for attack stands
		new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),// 22 //attack stand_down
		new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),// 23 //attack stand_left_down

		new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),// 24 //attack stand_stand_left
		new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),// 25 //attack stand_left_up

		new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),// 26 //attack stand_stand_up
		new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),// 27 //attack stand_right_up
		
		new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),// 28 //attack stand_stand_right
		new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),// 29 //attack stand_right_down
		
		// Damaged Movement Animations
		new Anim.SPRITE_ANIMATION(WALK_DMG_F_ANIM, WALK_DMG_F_ANIM_DURALATION, true),// 30
		new Anim.SPRITE_ANIMATION(WALK_DMG_L_ANIM, WALK_DMG_L_ANIM_DURALATION, true),// 31
		new Anim.SPRITE_ANIMATION(WALK_DMG_U_ANIM, WALK_DMG_U_ANIM_DURALATION, true),// 32
		new Anim.SPRITE_ANIMATION(WALK_DMG_R_ANIM, WALK_DMG_R_ANIM_DURALATION, true),// 33
		
		// Directional Death Animations
		new Anim.SPRITE_ANIMATION(DEAD_F_ANIM, DEAD_F_ANIM_DURALATION,false),// 34 //dead front
		new Anim.SPRITE_ANIMATION(DEAD_L_ANIM, DEAD_L_ANIM_DURALATION,false),// 35 //dead left
		new Anim.SPRITE_ANIMATION(DEAD_U_ANIM, DEAD_U_ANIM_DURALATION,false),// 36 //dead up
		new Anim.SPRITE_ANIMATION(DEAD_R_ANIM, DEAD_R_ANIM_DURALATION,false),// 37 //dead right

		// Rise Animations
		new Anim.SPRITE_ANIMATION(RISE_F_ANIM, RISE_F_ANIM_DURALATION,true),// 38
		new Anim.SPRITE_ANIMATION(RISE_L_ANIM, RISE_L_ANIM_DURALATION,true),// 39
		new Anim.SPRITE_ANIMATION(RISE_U_ANIM, RISE_U_ANIM_DURALATION,true),// 40
		new Anim.SPRITE_ANIMATION(RISE_R_ANIM, RISE_R_ANIM_DURALATION,true)// 41
	
    };
}
