/// <summary>
/// Holds the static animation data for one unit sprite and builds no frames at run time. Each
/// keyframe array pairs a time offset with a frame index, and a matching DURALATION field gives
/// that sequence's total length. All arrays are gathered into the public _animSet array, where an
/// entry's position is its only identity. C# runs static field initializers in textual order, so
/// _animSet must stay below every field it reads, or it would pick up nulls and zero durations.
/// </summary>
public class ResUnitSprite_paladin
{
	/// <summary>
	/// These times match the keyframe offsets and durations of the stand and walk tables, but the
	/// tables repeat them as literal numbers rather than naming these constants, so a timing change
	/// has to be made in the tables themselves.
	/// </summary>
	private const float ANIM_FRAME_0 = 0f;
	private const float ANIM_FRAME_1 = 0.5f;
	private const float ANIM_FRAME_2 = 0.8f;
	private const float ANIM_FRAME_3 = 1f;
	/// <summary>
	/// The stand pair gives two frames of 0.5 each: the second keyframe starts at 0.5 and the 1.0
	/// duration closes it.
	/// </summary>
	private const float ANIM_FRAME_STAND_0 = 0f;
	private const float ANIM_FRAME_STAND_1 = 0.5f;
	private const float ANIM_FRAME_STAND_2 = 1f;
	private const float ANIM_FRAME_MOV_RATE = 1f;
	/// <summary>
	/// The walk tables switch frames at 0.2 and end at 0.4, so each of their two frames shows for
	/// 0.2.
	/// </summary>
	private const float ANIM_FRAME_MOV_0 = 0f;
	private const float ANIM_FRAME_MOV_1 = 0.2f;
	private const float ANIM_FRAME_MOV_2 = 0.4f;
	/// <summary>
	/// ATK_0 to ATK_2 are the three attack keyframe offsets, and ATK_3 is the attack duration. This
	/// leaves the last attack frame showing from 0.154 to 0.294, which is 0.14 and longer than the
	/// first two frames combined.
	/// </summary>
	private const float ANIM_FRAME_ATK_0 = 0.06f;
	private const float ANIM_FRAME_ATK_1 = 0.08f;
	private const float ANIM_FRAME_ATK_2 = 0.154f;
	private const float ANIM_FRAME_ATK_3 = 0.294f;
	/// <summary>
	/// The table has a single keyframe, so frame 0 stays up for the whole 0.5 duration.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 0)
	};
	private static float PICK_ANIM_DURALATION = 0.5f;
	/// <summary>
	/// The R and L variants are the same timing with different frame indices: 1 and 2 face one way,
	/// and 3 and 4 face the other.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 1),
		new Anim.SPRITE_KEYFRAME(0.5f, 2)
	};
	private static float STAND_R_ANIM_DURALATION = 1f;
	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 3),
		new Anim.SPRITE_KEYFRAME(0.5f, 4)
	};
	private static float STAND_L_ANIM_DURALATION = 1f;
	/// <summary>
	/// The damaged stand keeps the plain stand timing but uses frames 47 to 50, the highest indices
	/// in this class.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 47),
		new Anim.SPRITE_KEYFRAME(0.5f, 48)
	};
	private static float STAND_DMG_R_ANIM_DURALATION = 1f;
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 49),
		new Anim.SPRITE_KEYFRAME(0.5f, 50)
	};
	private static float STAND_DMG_L_ANIM_DURALATION = 1f;
	/// <summary>
	/// There are four walk directions (F, L, U, R) using frames 5 to 12 in consecutive pairs. The
	/// first frame of each pair is reused by WIN_ANIM.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 5),
		new Anim.SPRITE_KEYFRAME(0.2f, 6)
	};
	private static float WALK_F_ANIM_DURALATION = 0.4f;
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 7),
		new Anim.SPRITE_KEYFRAME(0.2f, 8)
	};
	private static float WALK_L_ANIM_DURALATION = 0.4f;
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 9),
		new Anim.SPRITE_KEYFRAME(0.2f, 10)
	};
	private static float WALK_U_ANIM_DURALATION = 0.4f;
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 11),
		new Anim.SPRITE_KEYFRAME(0.2f, 12)
	};
	private static float WALK_R_ANIM_DURALATION = 0.4f;
	/// <summary>
	/// The eight attack directions use three consecutive frames each, from 13 to 36. The first
	/// keyframe sits at 0.06 rather than 0, and the final keyframe alone carries a third argument
	/// of 1. Every direction keeps exactly the same offsets.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.06f, 13),
		new Anim.SPRITE_KEYFRAME(0.08f, 14),
		new Anim.SPRITE_KEYFRAME(0.154f, 15, 1)
	};
	/// <summary>
	/// The duration is longer than the last keyframe offset, which sets how long the final attack
	/// frame holds.
	/// </summary>
	private static float ATACK_F_ANIM_DURALATION = 0.294f;
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.06f, 16),
		new Anim.SPRITE_KEYFRAME(0.08f, 17),
		new Anim.SPRITE_KEYFRAME(0.154f, 18, 1)
	};
	private static float ATACK_LD_ANIM_DURALATION = 0.294f;
	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.06f, 19),
		new Anim.SPRITE_KEYFRAME(0.08f, 20),
		new Anim.SPRITE_KEYFRAME(0.154f, 21, 1)
	};
	private static float ATACK_L_ANIM_DURALATION = 0.294f;
	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.06f, 22),
		new Anim.SPRITE_KEYFRAME(0.08f, 23),
		new Anim.SPRITE_KEYFRAME(0.154f, 24, 1)
	};
	private static float ATACK_LU_ANIM_DURALATION = 0.294f;
	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.06f, 25),
		new Anim.SPRITE_KEYFRAME(0.08f, 26),
		new Anim.SPRITE_KEYFRAME(0.154f, 27, 1)
	};
	private static float ATACK_U_ANIM_DURALATION = 0.294f;
	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.06f, 28),
		new Anim.SPRITE_KEYFRAME(0.08f, 29),
		new Anim.SPRITE_KEYFRAME(0.154f, 30, 1)
	};
	private static float ATACK_RU_ANIM_DURALATION = 0.294f;
	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.06f, 31),
		new Anim.SPRITE_KEYFRAME(0.08f, 32),
		new Anim.SPRITE_KEYFRAME(0.154f, 33, 1)
	};
	private static float ATACK_R_ANIM_DURALATION = 0.294f;
	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.06f, 34),
		new Anim.SPRITE_KEYFRAME(0.08f, 35),
		new Anim.SPRITE_KEYFRAME(0.154f, 36, 1)
	};
	private static float ATACK_RD_ANIM_DURALATION = 0.294f;
	/// <summary>
	/// Each attack-stance table reuses the first and third frames of the attack in the same
	/// direction, here 13 and 15 from ATACK_F_ANIM, at stand timing (0.5 each over 1.0). Changing
	/// an attack's frame numbers therefore means changing its stance table too.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 13),
		new Anim.SPRITE_KEYFRAME(0.5f, 15)
	};
	private static float ASTAND_F_ANIM_DURALATION = 1f;
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 16),
		new Anim.SPRITE_KEYFRAME(0.5f, 18)
	};
	private static float ASTAND_LD_ANIM_DURALATION = 1f;
	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 19),
		new Anim.SPRITE_KEYFRAME(0.5f, 21)
	};
	private static float ASTAND_L_ANIM_DURALATION = 1f;
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 22),
		new Anim.SPRITE_KEYFRAME(0.5f, 24)
	};
	private static float ASTAND_LU_ANIM_DURALATION = 1f;
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 25),
		new Anim.SPRITE_KEYFRAME(0.5f, 27)
	};
	private static float ASTAND_U_ANIM_DURALATION = 1f;
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 28),
		new Anim.SPRITE_KEYFRAME(0.5f, 30)
	};
	private static float ASTAND_RU_ANIM_DURALATION = 1f;
	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 31),
		new Anim.SPRITE_KEYFRAME(0.5f, 33)
	};
	private static float ASTAND_R_ANIM_DURALATION = 1f;
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 34),
		new Anim.SPRITE_KEYFRAME(0.5f, 36)
	};
	private static float ASTAND_RD_ANIM_DURALATION = 1f;
	/// <summary>
	/// The damage tables hold one frame for 0.5: frame 37 for R and frame 38 for L.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 37)
	};
	private static float DAMAGE_R_ANIM_DURALATION = 0.5f;
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 38)
	};
	private static float DAMAGE_L_ANIM_DURALATION = 0.5f;
	/// <summary>
	/// There are 18 keyframes 0.1 apart with frame indices 0 to 17 in order, so the index at each
	/// step is the offset times ten.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 0),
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
	/// <summary>
	/// With a duration of 1.8, the last frame at 1.7 gets the same 0.1 as every other frame.
	/// </summary>
	private static float DEAD_ANIM_DURALATION = 1.8f;
	/// <summary>
	/// Keyframes are 1/30 apart up to 0.5. Over that span the sequence 5, 3, 7, 22, 9, 28, 11, 1
	/// plays twice, and each number is the first frame of a walk, stand or attack table. Frame 5
	/// then appears with an extra 0.25 argument, followed by the front attack frames 13, 14 and 15,
	/// and the sequence returns to frame 5 at 1.0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 5),
		new Anim.SPRITE_KEYFRAME(0.033333335f, 3),
		new Anim.SPRITE_KEYFRAME(0.06666667f, 7),
		new Anim.SPRITE_KEYFRAME(0.10000001f, 22),
		new Anim.SPRITE_KEYFRAME(0.13333334f, 9),
		new Anim.SPRITE_KEYFRAME(0.16666667f, 28),
		new Anim.SPRITE_KEYFRAME(0.20000002f, 11),
		new Anim.SPRITE_KEYFRAME(0.23333335f, 1),
		new Anim.SPRITE_KEYFRAME(0.26666668f, 5),
		new Anim.SPRITE_KEYFRAME(0.3f, 3),
		new Anim.SPRITE_KEYFRAME(0.33333334f, 7),
		new Anim.SPRITE_KEYFRAME(0.36666667f, 22),
		new Anim.SPRITE_KEYFRAME(0.40000004f, 9),
		new Anim.SPRITE_KEYFRAME(0.43333337f, 28),
		new Anim.SPRITE_KEYFRAME(0.4666667f, 11),
		new Anim.SPRITE_KEYFRAME(0.5f, 1),
		new Anim.SPRITE_KEYFRAME(0.53333336f, 5, 0.25f),
		new Anim.SPRITE_KEYFRAME(0.6333334f, 5),
		new Anim.SPRITE_KEYFRAME(0.73333335f, 13),
		new Anim.SPRITE_KEYFRAME(0.9333334f, 14),
		new Anim.SPRITE_KEYFRAME(0.9666667f, 15),
		new Anim.SPRITE_KEYFRAME(1f, 5)
	};
	/// <summary>
	/// The last keyframe starts at 1.0, so the closing frame 5 holds for half of this 2.0 duration.
	/// </summary>
	private static float WIN_ANIM_DURALATION = 2f;
	/// <summary>
	/// The frames 15, 13, 16, 20, 23, 30, 33 and 36 come from seven of the eight attack directions
	/// (U's 25 to 27 is absent), spaced 1/30 apart. Frame 5 follows at 0.2667 and again at 0.3 with
	/// a 0.25 argument, then frame 15 at 0.3667.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 15),
		new Anim.SPRITE_KEYFRAME(0.033333335f, 13),
		new Anim.SPRITE_KEYFRAME(0.06666667f, 16),
		new Anim.SPRITE_KEYFRAME(0.10000001f, 20),
		new Anim.SPRITE_KEYFRAME(0.13333334f, 23),
		new Anim.SPRITE_KEYFRAME(0.16666667f, 30),
		new Anim.SPRITE_KEYFRAME(0.20000002f, 33),
		new Anim.SPRITE_KEYFRAME(0.23333335f, 36),
		new Anim.SPRITE_KEYFRAME(0.26666668f, 5),
		new Anim.SPRITE_KEYFRAME(0.3f, 5, 0.25f),
		new Anim.SPRITE_KEYFRAME(0.36666667f, 15)
	};
	/// <summary>
	/// The final frame 15 therefore shows from 0.3667 to 0.5.
	/// </summary>
	private static float SKIL_ANIM_DURALATION = 0.5f;
	/// <summary>
	/// There are 30 entries, in order: 0 pick; 1 to 2 stand R/L; 3 to 4 damaged stand; 5 to 8 walk
	/// F/L/U/R; 9 to 16 attack F, LD, L, LU, U, RU, R, RD; 17 to 18 damage; 19 dead; 20 win; 21
	/// skill; and 22 to 29 attack stance in the same eight-direction order. Inserting or moving an
	/// entry shifts every later index. The last argument is true for pick, stand, walk and stance
	/// entries and false for the rest.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
	{
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.PICK_ANIM, ResUnitSprite_paladin.PICK_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.STAND_R_ANIM, ResUnitSprite_paladin.STAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.STAND_L_ANIM, ResUnitSprite_paladin.STAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.STAND_DMG_R_ANIM, ResUnitSprite_paladin.STAND_DMG_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.STAND_DMG_L_ANIM, ResUnitSprite_paladin.STAND_DMG_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.WALK_F_ANIM, ResUnitSprite_paladin.WALK_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.WALK_L_ANIM, ResUnitSprite_paladin.WALK_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.WALK_U_ANIM, ResUnitSprite_paladin.WALK_U_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.WALK_R_ANIM, ResUnitSprite_paladin.WALK_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ATACK_F_ANIM, ResUnitSprite_paladin.ATACK_F_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ATACK_LD_ANIM, ResUnitSprite_paladin.ATACK_LD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ATACK_L_ANIM, ResUnitSprite_paladin.ATACK_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ATACK_LU_ANIM, ResUnitSprite_paladin.ATACK_LU_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ATACK_U_ANIM, ResUnitSprite_paladin.ATACK_U_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ATACK_RU_ANIM, ResUnitSprite_paladin.ATACK_RU_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ATACK_R_ANIM, ResUnitSprite_paladin.ATACK_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ATACK_RD_ANIM, ResUnitSprite_paladin.ATACK_RD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.DAMAGE_R_ANIM, ResUnitSprite_paladin.DAMAGE_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.DAMAGE_L_ANIM, ResUnitSprite_paladin.DAMAGE_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.DEAD_ANIM, ResUnitSprite_paladin.DEAD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.WIN_ANIM, ResUnitSprite_paladin.WIN_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.SKIL_ANIM, ResUnitSprite_paladin.SKIL_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ASTAND_F_ANIM, ResUnitSprite_paladin.ASTAND_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ASTAND_LD_ANIM, ResUnitSprite_paladin.ASTAND_LD_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ASTAND_L_ANIM, ResUnitSprite_paladin.ASTAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ASTAND_LU_ANIM, ResUnitSprite_paladin.ASTAND_LU_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ASTAND_U_ANIM, ResUnitSprite_paladin.ASTAND_U_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ASTAND_RU_ANIM, ResUnitSprite_paladin.ASTAND_RU_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ASTAND_R_ANIM, ResUnitSprite_paladin.ASTAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_paladin.ASTAND_RD_ANIM, ResUnitSprite_paladin.ASTAND_RD_ANIM_DURALATION, true)
	};
}
