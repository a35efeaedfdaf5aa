/// <summary>
/// Holds fixed animation data for one unit sprite: static keyframe tables, each pairing a time with
/// a sprite frame index, plus a duration for each table. The static initialiser builds every table
/// and then wraps each one, with its duration and a boolean flag, into the public _animSet array. A
/// caller's animation number is a position in that array. There are no methods, and the only shared
/// state is these static arrays, built once when the type is first used. Directional variants (R,
/// L, U, F and diagonals) are separate tables that differ only in their frame indices.
/// </summary>
public class ResUnitSprite_a_dexter {
	/// <summary>
	/// Timing constants for a four-step sequence. The keyframe tables below write their times as
	/// literals rather than reading these constants, so editing a constant does not retime any
	/// table.
	/// </summary>
	private const float ANIM_FRAME_0 = 0f;
	private const float ANIM_FRAME_1 = 0.5f;
	private const float ANIM_FRAME_2 = 0.8f;
	private const float ANIM_FRAME_3 = 1f;
	
	/// <summary>
	/// Idle timing: keyframes at 0 and 0.5 in a 1-second cycle. These are the same numbers the
	/// STAND tables spell out as literals.
	/// </summary>
	private const float ANIM_FRAME_STAND_0 = 0f;
	private const float ANIM_FRAME_STAND_1 = 0.5f;
	private const float ANIM_FRAME_STAND_2 = 1f;
	/// <summary>
	/// Walk timing: frames switch at 0 and 0.2, and the walk tables use a 0.4 duration, so each of
	/// the two frames covers half the cycle.
	/// </summary>
	private const float ANIM_FRAME_MOV_RATE = 1f;
	private const float ANIM_FRAME_MOV_0 = 0f;
	private const float ANIM_FRAME_MOV_1 = 0.2f;
	private const float ANIM_FRAME_MOV_2 = 0.4f;
	
	/// <summary>
	/// Attack timing: keyframes at 0.05, 0.1 and 0.144 with a 0.294 total, which leaves 0.15 after
	/// the last keyframe. The ATACK tables repeat these values as literals.
	/// </summary>
	private const float ANIM_FRAME_ATK_0 = 0.05f;
	private const float ANIM_FRAME_ATK_1 = 0.1f;
	private const float ANIM_FRAME_ATK_2 = 0.144f;
	private const float ANIM_FRAME_ATK_3 = 0.294f;
	
	/// <summary>
	/// Single-keyframe table: frame 0 from time 0, so one still image covers the whole 0.5
	/// duration.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 0),
	};
	private static float PICK_ANIM_DURALATION = 0.5f;
	
	/// <summary>
	/// Two-frame idle facing right: frame 1 from 0 and frame 2 from 0.5 within a 1-second duration,
	/// so each image covers half the cycle. STAND_L uses frames 3 and 4 the same way.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 1),
		new Anim.SPRITE_KEYFRAME(0.5f, 2),
	};
	private static float STAND_R_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 3),
		new Anim.SPRITE_KEYFRAME(0.5f, 4),
	};
	private static float STAND_L_ANIM_DURALATION = 1f;
	
	/// <summary>
	/// Idle variants for the damaged state, using frames 47 to 50 with the same two-keyframe timing
	/// as the plain idle tables.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 47),
		new Anim.SPRITE_KEYFRAME(0.5f, 48),
	};
	private static float STAND_DMG_R_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 49),
		new Anim.SPRITE_KEYFRAME(0.5f, 50),
	};
	private static float STAND_DMG_L_ANIM_DURALATION = 1f;
	
	/// <summary>
	/// Every walk table follows one pattern: two frames that switch at 0.2 within 0.4. The frame
	/// pairs are 5-6 (F), 7-8 (L), 9-10 (U) and 11-12 (R).
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 5),
		new Anim.SPRITE_KEYFRAME(0.2f, 6),
	};
	private static float WALK_F_ANIM_DURALATION = 0.4f;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 7),
		new Anim.SPRITE_KEYFRAME(0.2f, 8),
	};
	private static float WALK_L_ANIM_DURALATION = 0.4f;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 9),
		new Anim.SPRITE_KEYFRAME(0.2f, 10),
	};
	private static float WALK_U_ANIM_DURALATION = 0.4f;
	
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 11),
		new Anim.SPRITE_KEYFRAME(0.2f, 12),
	};
	private static float WALK_R_ANIM_DURALATION = 0.4f;
	
	/// <summary>
	/// Each attack table uses three consecutive frames, and its third keyframe passes an extra
	/// argument of 1, which no idle or walk table passes. Directions map to frame triples 13-15
	/// (F), 16-18 (LD), 19-21 (L), 22-24 (LU), 25-27 (U), 28-30 (RU), 31-33 (R) and 34-36 (RD). The
	/// first keyframe starts at 0.05, not at 0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0.05f, 13),
		new Anim.SPRITE_KEYFRAME(0.1f, 14),
		new Anim.SPRITE_KEYFRAME(0.144f, 15, 1),
	};
	private static float ATACK_F_ANIM_DURALATION = 0.294f;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0.05f, 16),
		new Anim.SPRITE_KEYFRAME(0.1f, 17),
		new Anim.SPRITE_KEYFRAME(0.144f, 18, 1),
	};
	private static float ATACK_LD_ANIM_DURALATION = 0.294f;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0.05f, 19),
		new Anim.SPRITE_KEYFRAME(0.1f, 20),
		new Anim.SPRITE_KEYFRAME(0.144f, 21, 1),
	};
	private static float ATACK_L_ANIM_DURALATION = 0.294f;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0.05f, 22),
		new Anim.SPRITE_KEYFRAME(0.1f, 23),
		new Anim.SPRITE_KEYFRAME(0.144f, 24, 1),
	};
	private static float ATACK_LU_ANIM_DURALATION = 0.294f;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0.05f, 25),
		new Anim.SPRITE_KEYFRAME(0.1f, 26),
		new Anim.SPRITE_KEYFRAME(0.144f, 27, 1),
	};
	private static float ATACK_U_ANIM_DURALATION = 0.294f;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0.05f, 28),
		new Anim.SPRITE_KEYFRAME(0.1f, 29),
		new Anim.SPRITE_KEYFRAME(0.144f, 30, 1),
	};
	private static float ATACK_RU_ANIM_DURALATION = 0.294f;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0.05f, 31),
		new Anim.SPRITE_KEYFRAME(0.1f, 32),
		new Anim.SPRITE_KEYFRAME(0.144f, 33, 1),
	};
	private static float ATACK_R_ANIM_DURALATION = 0.294f;
	
	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0.05f, 34),
		new Anim.SPRITE_KEYFRAME(0.1f, 35),
		new Anim.SPRITE_KEYFRAME(0.144f, 36, 1),
	};
	private static float ATACK_RD_ANIM_DURALATION = 0.294f;
	
	/// <summary>
	/// Attack-stance idle tables reuse the first and last frame of the matching attack triple; for
	/// example, F alternates 13 and 15 at 0 and 0.5 within 1 second. Renumbering the attack frames
	/// therefore means changing both sets of tables.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 13),
		new Anim.SPRITE_KEYFRAME(0.5f, 15),
	};
	private static float ASTAND_F_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 16),
		new Anim.SPRITE_KEYFRAME(0.5f, 18),
	};
	private static float ASTAND_LD_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 19),
		new Anim.SPRITE_KEYFRAME(0.5f, 21),
	};
	private static float ASTAND_L_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 22),
		new Anim.SPRITE_KEYFRAME(0.5f, 24),
	};
	private static float ASTAND_LU_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 25),
		new Anim.SPRITE_KEYFRAME(0.5f, 27),
	};
	private static float ASTAND_U_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 28),
		new Anim.SPRITE_KEYFRAME(0.5f, 30),
	};
	private static float ASTAND_RU_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 31),
		new Anim.SPRITE_KEYFRAME(0.5f, 33),
	};
	private static float ASTAND_R_ANIM_DURALATION = 1f;
	
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 34),
		new Anim.SPRITE_KEYFRAME(0.5f, 36),
	};
	private static float ASTAND_RD_ANIM_DURALATION = 1f;
	
	/// <summary>
	/// One-frame damage poses, frame 37 for R and frame 38 for L, each with a 0.5 duration.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 37),
	};
	private static float DAMAGE_R_ANIM_DURALATION = 0.5f;
	
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 38),
	};
	private static float DAMAGE_L_ANIM_DURALATION = 0.5f;
	
	/// <summary>
	/// Steps through frame indices 0 to 17 in order, one every 0.1. The 1.8 duration equals 18
	/// keyframes times 0.1, so the last frame, 17, gets a full 0.1 like the rest. These indices are
	/// the same numbers the stand, walk and attack tables use.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 0),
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
		new Anim.SPRITE_KEYFRAME(1.7f, 17),
	};
	private static float DEAD_ANIM_DURALATION = 1.8f;
	
	/// <summary>
	/// Keyframes about 1/30 apart run frames 5, 3, 7, 22, 9, 28, 11, 1 twice, ending on 1 at 0.5.
	/// The keyframe at about 0.533 shows frame 5 and passes an extra 0.25. After that come frame 5
	/// again at about 0.633, frame 13 at about 0.733, frames 14 and 15 in quick steps, and frame 5
	/// at 1.0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 5),
		new Anim.SPRITE_KEYFRAME(0.0333333351f, 3),
		new Anim.SPRITE_KEYFRAME(0.0666666701f, 7),
		new Anim.SPRITE_KEYFRAME(0.10000001f, 22),
		new Anim.SPRITE_KEYFRAME(0.133333340f, 9),
		new Anim.SPRITE_KEYFRAME(0.166666672f, 28),
		new Anim.SPRITE_KEYFRAME(0.20000002f, 11),
		new Anim.SPRITE_KEYFRAME(0.233333346f, 1),
		new Anim.SPRITE_KEYFRAME(0.266666681f, 5),
		new Anim.SPRITE_KEYFRAME(0.3f, 3),
		new Anim.SPRITE_KEYFRAME(0.333333343f, 7),
		new Anim.SPRITE_KEYFRAME(0.366666675f, 22),
		new Anim.SPRITE_KEYFRAME(0.400000036f, 9),
		new Anim.SPRITE_KEYFRAME(0.433333367f, 28),
		new Anim.SPRITE_KEYFRAME(0.466666698f, 11),
		new Anim.SPRITE_KEYFRAME(0.5f, 1),
		new Anim.SPRITE_KEYFRAME(0.533333361f, 5, 0.25f),
		new Anim.SPRITE_KEYFRAME(0.633333385f, 5),
		new Anim.SPRITE_KEYFRAME(0.733333349f, 13),
		new Anim.SPRITE_KEYFRAME(0.9333334f, 14),
		new Anim.SPRITE_KEYFRAME(0.9666667f, 15),
		new Anim.SPRITE_KEYFRAME(1f, 5),
	};
	/// <summary>
	/// The duration is 2 while the last keyframe sits at 1, so a full second of the sequence
	/// follows the last keyframe.
	/// </summary>
	private static float WIN_ANIM_DURALATION = 2f;
	
	/// <summary>
	/// Eight keyframes about 1/30 apart show frames 15, 13, 16, 20, 23, 30, 33 and 36, each taken
	/// from a different attack direction's triple. Then frame 5 appears at about 0.267, frame 5
	/// again at 0.3 with the extra 0.25 argument, and frame 15 at about 0.367.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(0, 15),
		new Anim.SPRITE_KEYFRAME(0.0333333351f, 13),
		new Anim.SPRITE_KEYFRAME(0.0666666701f, 16),
		new Anim.SPRITE_KEYFRAME(0.10000001f, 20),
		new Anim.SPRITE_KEYFRAME(0.133333340f, 23),
		new Anim.SPRITE_KEYFRAME(0.166666672f, 30),
		new Anim.SPRITE_KEYFRAME(0.20000002f, 33),
		new Anim.SPRITE_KEYFRAME(0.233333346f, 36),
		new Anim.SPRITE_KEYFRAME(0.266666681f, 5),
		new Anim.SPRITE_KEYFRAME(0.3f, 5, 0.25f),
		new Anim.SPRITE_KEYFRAME(0.366666675f, 15),
	};
	/// <summary>
	/// The last keyframe is at about 0.367 of this 0.5 duration, which leaves roughly 0.133 after
	/// it.
	/// </summary>
	private static float SKIL_ANIM_DURALATION = 0.5f;
	
	/// <summary>
	/// Static initialisers run in declaration order, so this array must stay below every table and
	/// duration it reads; placed above them, it would capture null tables and zero durations.
	/// Position is the animation number, with the comment above each entry giving its index from 0
	/// to 29, so inserting or reordering entries shifts every later number. The third argument is
	/// true for the pick, idle, walk and attack-stance entries and false for the attack, damage,
	/// death, win and skill entries. The attack-stance tables sit at indices 22 to 29, after the
	/// skill entry.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]{
// 0
		new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),
// 1
		new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),
// 2
		new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),
// 3
		new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),
// 4
		new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),
// 5
		new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),
// 6
		new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),
// 7
		new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),
// 8
		new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),
// 9
		new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),
// 10
		new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),
// 11
		new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),
// 12
		new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),
// 13
		new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),
// 14
		new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),
// 15
		new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),
// 16
		new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),
// 17
		new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),
// 18
		new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),
// 19
		new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false),
// 20
		new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false),
// 21
		new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false),
// 22
		new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
// 23
		new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
// 24
		new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),
// 25
		new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
// 26
		new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),
// 27
		new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
// 28
		new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),
// 29
		new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),
// 30
	};
	
}
