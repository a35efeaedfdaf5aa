/// <summary>
/// Holds one sprite's static animation data and no methods. Each animation is a keyframe array
/// paired with a duration in seconds, and `_animSet` combines them into the one public array of
/// `Anim.SPRITE_ANIMATION` entries. Static field initializers run in the order they appear in the
/// text. Every keyframe array and duration must therefore stay above `_animSet`; otherwise
/// `_animSet` would be built from null arrays and zero durations.
/// </summary>
public class ResUnitSprite_guardian
{
	/// <summary>
	/// These values (0, 0.5, 0.8, 1) are time points, but the tables below write their times as
	/// literals instead of using these names, so changing a constant here does not change any
	/// table.
	/// </summary>
	private const float ANIM_FRAME_0 = 0f;

	private const float ANIM_FRAME_1 = 0.5f;

	private const float ANIM_FRAME_2 = 0.8f;

	private const float ANIM_FRAME_3 = 1f;

	/// <summary>
	/// These match the standing tables below: keyframes at 0 and 0.5 within a duration of 1.
	/// </summary>
	private const float ANIM_FRAME_STAND_0 = 0f;

	private const float ANIM_FRAME_STAND_1 = 0.5f;

	private const float ANIM_FRAME_STAND_2 = 1f;

	/// <summary>
	/// `ANIM_FRAME_MOV_0` to `ANIM_FRAME_MOV_2` match the `WALK_*` tables below: keyframes at 0 and
	/// 0.2 within a duration of 0.4.
	/// </summary>
	private const float ANIM_FRAME_MOV_RATE = 1f;

	private const float ANIM_FRAME_MOV_0 = 0f;

	private const float ANIM_FRAME_MOV_1 = 0.2f;

	private const float ANIM_FRAME_MOV_2 = 0.4f;

	/// <summary>
	/// These equal the `ATACK_*` timing below: keyframes at 0.3, 0.4 and 0.5, and a duration of
	/// 1.2.
	/// </summary>
	private const float ANIM_FRAME_ATK_0 = 0.3f;

	private const float ANIM_FRAME_ATK_1 = 0.4f;

	private const float ANIM_FRAME_ATK_2 = 0.5f;

	private const float ANIM_FRAME_ATK_3 = 1.2f;

	/// <summary>
	/// A single keyframe, so this entry keeps one sprite value for its whole 0.5 duration.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 0)
	};

	private static float PICK_ANIM_DURALATION = 0.5f;

	/// <summary>
	/// Two keyframes half the duration apart, at 0 and 0.5 of a duration of 1, with values 1 and 2.
	/// `STAND_L_ANIM` follows the same pattern with 3 and 4.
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
	/// Uses the same timing as the plain standing tables, with values 47 to 50 in place of 1 to 4.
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
	/// Walking uses the standing pattern with halved times: keyframes 0.2 apart in a 0.4 duration.
	/// The four walking tables use consecutive pairs from 5 to 12.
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
	/// The attack tables have no keyframe at time 0; the first is at 0.3. The 1.2 duration runs 0.7
	/// past the last keyframe at 0.5. In each of the eight attack tables, only the last keyframe
	/// takes a third argument, 1. Directions F, LD, L, LU, U, RU, R and RD use consecutive triples:
	/// 13–15, 16–18, and so on up to 34–36.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.3f, 13),
		new Anim.SPRITE_KEYFRAME(0.4f, 14),
		new Anim.SPRITE_KEYFRAME(0.5f, 15, 1)
	};

	private static float ATACK_F_ANIM_DURALATION = 1.2f;

	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.3f, 16),
		new Anim.SPRITE_KEYFRAME(0.4f, 17),
		new Anim.SPRITE_KEYFRAME(0.5f, 18, 1)
	};

	private static float ATACK_LD_ANIM_DURALATION = 1.2f;

	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.3f, 19),
		new Anim.SPRITE_KEYFRAME(0.4f, 20),
		new Anim.SPRITE_KEYFRAME(0.5f, 21, 1)
	};

	private static float ATACK_L_ANIM_DURALATION = 1.2f;

	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.3f, 22),
		new Anim.SPRITE_KEYFRAME(0.4f, 23),
		new Anim.SPRITE_KEYFRAME(0.5f, 24, 1)
	};

	private static float ATACK_LU_ANIM_DURALATION = 1.2f;

	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.3f, 25),
		new Anim.SPRITE_KEYFRAME(0.4f, 26),
		new Anim.SPRITE_KEYFRAME(0.5f, 27, 1)
	};

	private static float ATACK_U_ANIM_DURALATION = 1.2f;

	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.3f, 28),
		new Anim.SPRITE_KEYFRAME(0.4f, 29),
		new Anim.SPRITE_KEYFRAME(0.5f, 30, 1)
	};

	private static float ATACK_RU_ANIM_DURALATION = 1.2f;

	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.3f, 31),
		new Anim.SPRITE_KEYFRAME(0.4f, 32),
		new Anim.SPRITE_KEYFRAME(0.5f, 33, 1)
	};

	private static float ATACK_R_ANIM_DURALATION = 1.2f;

	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0.3f, 34),
		new Anim.SPRITE_KEYFRAME(0.4f, 35),
		new Anim.SPRITE_KEYFRAME(0.5f, 36, 1)
	};

	private static float ATACK_RD_ANIM_DURALATION = 1.2f;

	/// <summary>
	/// Each `ASTAND_*` table takes the first and last value of the matching `ATACK_*` triple and
	/// skips the middle one. For example, F uses 13 and 15 but not 14, and RD uses 34 and 36. These
	/// keyframes are placed at 0 and 0.5 over a duration of 1, not at the attack timing.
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
	/// A single keyframe, 37 here and 38 in `DAMAGE_L_ANIM`, held for a duration of 0.5.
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
	/// Eighteen keyframes spaced 0.1 apart, with values rising by one from 0 to 17. The last
	/// keyframe is at 1.7, and the 1.8 duration gives it the same 0.1 span as every other step.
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

	private static float DEAD_ANIM_DURALATION = 1.8f;

	/// <summary>
	/// Keyframe times step by 1/30. Some are written as fractions of 30 and others as float
	/// literals near them, such as 0.10000001f for the fourth step. The eight values 5, 3, 7, 22,
	/// 9, 28, 11, 1 run twice, from 0 up to 0.5. Next comes value 5 at about 0.5333, the only
	/// keyframe here with a third argument (0.25). After that, 5, 13, 14, 15 and 5 follow at wider
	/// gaps, ending at time 1.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 5),
		new Anim.SPRITE_KEYFRAME(1f / 30f, 3),
		new Anim.SPRITE_KEYFRAME(2f / 30f, 7),
		new Anim.SPRITE_KEYFRAME(0.10000001f, 22),
		new Anim.SPRITE_KEYFRAME(4f / 30f, 9),
		new Anim.SPRITE_KEYFRAME(5f / 30f, 28),
		new Anim.SPRITE_KEYFRAME(0.20000002f, 11),
		new Anim.SPRITE_KEYFRAME(0.23333335f, 1),
		new Anim.SPRITE_KEYFRAME(0.26666668f, 5),
		new Anim.SPRITE_KEYFRAME(0.3f, 3),
		new Anim.SPRITE_KEYFRAME(10f / 30f, 7),
		new Anim.SPRITE_KEYFRAME(11f / 30f, 22),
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
	/// The duration is twice the last keyframe time of 1, so the final value 5 covers the second
	/// half.
	/// </summary>
	private static float WIN_ANIM_DURALATION = 2f;

	/// <summary>
	/// The first eight keyframes are 1/30 apart, ending with 36 at about 0.2333. Value 5 then
	/// appears twice, at 8/30 and at 0.3, and the second of these carries a third argument of 0.25.
	/// The last keyframe, 15, is at 11/30, and the 0.5 duration leaves about 0.133 after it.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]
	{
		new Anim.SPRITE_KEYFRAME(0f, 15),
		new Anim.SPRITE_KEYFRAME(1f / 30f, 13),
		new Anim.SPRITE_KEYFRAME(2f / 30f, 16),
		new Anim.SPRITE_KEYFRAME(0.10000001f, 20),
		new Anim.SPRITE_KEYFRAME(4f / 30f, 23),
		new Anim.SPRITE_KEYFRAME(5f / 30f, 30),
		new Anim.SPRITE_KEYFRAME(0.20000002f, 33),
		new Anim.SPRITE_KEYFRAME(0.23333335f, 36),
		new Anim.SPRITE_KEYFRAME(8f / 30f, 5),
		new Anim.SPRITE_KEYFRAME(0.3f, 5, 0.25f),
		new Anim.SPRITE_KEYFRAME(11f / 30f, 15)
	};

	private static float SKIL_ANIM_DURALATION = 0.5f;

	/// <summary>
	/// Array position is the only thing that identifies an entry. The layout is PICK at 0, STAND
	/// 1–2, STAND_DMG 3–4, WALK 5–8, ATACK 9–16, DAMAGE 17–18, DEAD 19, WIN 20, SKIL 21 and ASTAND
	/// 22–29. The `ASTAND_*` entries sit at the end, although they are declared before
	/// `DAMAGE_R_ANIM`. Inserting or reordering an entry shifts the positions of every entry after
	/// it. The boolean argument is true for PICK, STAND, STAND_DMG, WALK and ASTAND, and false for
	/// ATACK, DAMAGE, DEAD, WIN and SKIL.
	/// </summary>
	public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
	{
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.PICK_ANIM, ResUnitSprite_guardian.PICK_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.STAND_R_ANIM, ResUnitSprite_guardian.STAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.STAND_L_ANIM, ResUnitSprite_guardian.STAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.STAND_DMG_R_ANIM, ResUnitSprite_guardian.STAND_DMG_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.STAND_DMG_L_ANIM, ResUnitSprite_guardian.STAND_DMG_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.WALK_F_ANIM, ResUnitSprite_guardian.WALK_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.WALK_L_ANIM, ResUnitSprite_guardian.WALK_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.WALK_U_ANIM, ResUnitSprite_guardian.WALK_U_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.WALK_R_ANIM, ResUnitSprite_guardian.WALK_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ATACK_F_ANIM, ResUnitSprite_guardian.ATACK_F_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ATACK_LD_ANIM, ResUnitSprite_guardian.ATACK_LD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ATACK_L_ANIM, ResUnitSprite_guardian.ATACK_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ATACK_LU_ANIM, ResUnitSprite_guardian.ATACK_LU_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ATACK_U_ANIM, ResUnitSprite_guardian.ATACK_U_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ATACK_RU_ANIM, ResUnitSprite_guardian.ATACK_RU_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ATACK_R_ANIM, ResUnitSprite_guardian.ATACK_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ATACK_RD_ANIM, ResUnitSprite_guardian.ATACK_RD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.DAMAGE_R_ANIM, ResUnitSprite_guardian.DAMAGE_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.DAMAGE_L_ANIM, ResUnitSprite_guardian.DAMAGE_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.DEAD_ANIM, ResUnitSprite_guardian.DEAD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.WIN_ANIM, ResUnitSprite_guardian.WIN_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.SKIL_ANIM, ResUnitSprite_guardian.SKIL_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ASTAND_F_ANIM, ResUnitSprite_guardian.ASTAND_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ASTAND_LD_ANIM, ResUnitSprite_guardian.ASTAND_LD_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ASTAND_L_ANIM, ResUnitSprite_guardian.ASTAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ASTAND_LU_ANIM, ResUnitSprite_guardian.ASTAND_LU_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ASTAND_U_ANIM, ResUnitSprite_guardian.ASTAND_U_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ASTAND_RU_ANIM, ResUnitSprite_guardian.ASTAND_RU_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ASTAND_R_ANIM, ResUnitSprite_guardian.ASTAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ResUnitSprite_guardian.ASTAND_RD_ANIM, ResUnitSprite_guardian.ASTAND_RD_ANIM_DURALATION, true)
	};
}
