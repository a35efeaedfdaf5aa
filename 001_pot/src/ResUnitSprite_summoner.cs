/// <summary>
/// Defines sprite animations as static data. The private PAT enum numbers the images in a pattern
/// set. Each animation is an array of Anim.SPRITE_KEYFRAME entries that pair a start time with a
/// PAT value, and each array has its own duration field. The public _animSet array, declared last,
/// bundles 31 array-and-duration pairs with a flag: true for the standing, walking, attack-stand
/// and attack-stay entries, and false for the attack, damage, dead, win and skill ones. All fields
/// are static and built once by their initializers, which C# runs in textual order, so declaration
/// order matters.
/// </summary>
public class ResUnitSprite_summoner
{
	//! carrier .pat index
	private enum PAT {
		//!< stand
		STAND_0		= 0,
		//!< move down
		MOVE_D_0		= 0,
		/// <summary>
		/// MOVE_D_0 shares value 0 with STAND_0, which C# allows in an enum, so both names give
		/// pattern 0. Each direction takes four consecutive indices: down 0-3, up 4-7, right 8-11,
		/// left 12-15. The attack-stand keys further down reach these by adding offsets to STAND_0
		/// rather than by naming them.
		/// </summary>
		MOVE_D_1		= 1,
		MOVE_D_2		= 2,
		MOVE_D_3		= 3,
		//!< move up
		MOVE_U_0		= 4,
		MOVE_U_1		= 5,
		MOVE_U_2		= 6,
		MOVE_U_3		= 7,
		//!< move right
		MOVE_R_0		= 8,
		MOVE_R_1		= 9,
		MOVE_R_2		= 10,
		MOVE_R_3		= 11,
		//!< move left
		MOVE_L_0		= 12,
		MOVE_L_1		= 13,
		MOVE_L_2		= 14,
		MOVE_L_3		= 15,
		//!< attack
		ATTACK_0		= 16,
		/// <summary>
		/// The attack indices run 16 to 27 with no gaps. Every ATACK_*_ANIM array uses all twelve
		/// once each, in this order.
		/// </summary>
		ATTACK_1		= 17,
		ATTACK_2		= 18,
		ATTACK_3		= 19,
		ATTACK_4		= 20,
		ATTACK_5		= 21,
		ATTACK_6		= 22,
		ATTACK_7		= 23,
		ATTACK_8		= 24,
		ATTACK_9		= 25,
		ATTACK_10		= 26,
		ATTACK_11		= 27,
		//!< attack
		ATTACK_STAY_0   = 23,
		/// <summary>
		/// These reuse 23 and 24, the values of ATTACK_7 and ATTACK_8, so the attack-stay loop
		/// shows two images from the middle of the attack sequence and adds no pattern of its own.
		/// </summary>
		ATTACK_STAY_1   = 24,
		//!< damage
		DAMAGE_D		= 28,
		/// <summary>
		/// The damage values follow the last attack index, so the enum covers 0 to 31 without a
		/// gap.
		/// </summary>
		DAMAGE_U		= 29,
		DAMAGE_R		= 30,
		DAMAGE_L		= 31,
} ;

	//!< 拾う
	private const float ANIM_FRAME_0 = 0.0f;
	/// <summary>
	/// ANIM_FRAME_0 is the start time of every single-key animation below. ANIM_FRAME_1 (0.5) is
	/// where each attack-stand animation switches to its second pattern, halfway through its 1.0
	/// duration.
	/// </summary>
	private const float ANIM_FRAME_1 = 0.5f;
	private const float ANIM_FRAME_2 = 0.8f;
	private const float ANIM_FRAME_3 = 1.0f;
	/// <summary>
	/// There is a single key at time 0 and no later key, so the pattern index stays STAND_0 for the
	/// whole 0.5 duration. DEAD, WIN and SKIL below are built the same way.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	private static float PICK_ANIM_DURALATION = 0.5f;
	//!< 立つ
	//!< 右側向こう
	private const float ANIM_FRAME_STAND_0 = 0.0f;
	private const float ANIM_FRAME_STAND_1 = 0.5f;
	private const float ANIM_FRAME_STAND_2 = 1.0f;
	/// <summary>
	/// The right- and left-facing stands both key STAND_0, so the two _animSet entries show the
	/// same image and differ only in position.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	private static float STAND_R_ANIM_DURALATION = 1.0f;
	//!< 左向こう
	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	private static float STAND_L_ANIM_DURALATION = 1.0f;
	//!< ダメ右向こう
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R),
	};
	/// <summary>
	/// This is the same DAMAGE_R image as DAMAGE_R_ANIM further down. This one lasts 1.0 and its
	/// _animSet flag is true, while DAMAGE_R_ANIM lasts 0.5 with the flag false.
	/// </summary>
	private static float STAND_DMG_R_ANIM_DURALATION = 1.0f;
	//!< ダメ左向こう
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L),
	};
	private static float STAND_DMG_L_ANIM_DURALATION = 1.0f;
	//!< 歩き
	//!< 前
	private const float ANIM_FRAME_MOV_RATE = 1.0f;
	private const float ANIM_FRAME_MOV_0 = 0.0f;
	/// <summary>
	/// Walk keys step by 0.1: the four patterns start at 0, 0.1, 0.2 and 0.3. The 0.4 walk duration
	/// leaves the last one the same 0.1 span as the others.
	/// </summary>
	private const float ANIM_FRAME_MOV_1 = 0.1f;
	private const float ANIM_FRAME_MOV_2 = 0.2f;
	private const float ANIM_FRAME_MOV_3 = 0.3f;
	private const float ANIM_FRAME_MOV_4 = 0.4f;
	/// <summary>
	/// The forward walk steps through the down patterns 0 to 3.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_D_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_D_3),
	};
	private static float WALK_F_ANIM_DURALATION = 0.4f;
	//!< 左
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_L_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_L_3),
	};
	/// <summary>
	/// WALK_L, WALK_U and WALK_R keep the same four key times as WALK_F and change only the PAT
	/// indices; for example, left uses 12 to 15. The four durations are separate fields, so a new
	/// key spacing must be applied to each.
	/// </summary>
	private static float WALK_L_ANIM_DURALATION = 0.4f;
	//!< 奥
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_U_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_U_3),
	};
	private static float WALK_U_ANIM_DURALATION = 0.4f;
	//!< 右
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_R_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_R_3),
	};
	private static float WALK_R_ANIM_DURALATION = 0.4f;
	//!< 攻撃
	private const float ANIM_FRAME_ATK_0 = 0.0f;
	/// <summary>
	/// Attack keys are 0.05 apart: ATTACK_0 starts at 0 and ATTACK_11 at 0.55, so ATTACK_6, for
	/// example, starts at 0.30. The 0.6 attack duration leaves the last key the same 0.05 span.
	/// </summary>
	private const float ANIM_FRAME_ATK_1 = 0.05f;
	private const float ANIM_FRAME_ATK_2 = 0.10f;
	private const float ANIM_FRAME_ATK_3 = 0.15f;
	private const float ANIM_FRAME_ATK_4 = 0.20f;
	private const float ANIM_FRAME_ATK_5 = 0.25f;
	private const float ANIM_FRAME_ATK_6 = 0.30f;
	private const float ANIM_FRAME_ATK_7 = 0.35f;
	private const float ANIM_FRAME_ATK_8 = 0.40f;
	private const float ANIM_FRAME_ATK_9 = 0.45f;
	private const float ANIM_FRAME_ATK_10= 0.50f;
	private const float ANIM_FRAME_ATK_11= 0.55f;
	private const float ANIM_FRAME_ATK_12= 0.60f;
	//!< 前
	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_11, ANIM_NOTIFY.EVENT_1),
	};
	/// <summary>
	/// The twelfth key also passes ANIM_NOTIFY.EVENT_1, so the notify sits on the final pattern at
	/// 0.55, not on the first key.
	/// </summary>
	private static float ATACK_F_ANIM_DURALATION = 0.6f;
	//!< 左下
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_11, ANIM_NOTIFY.EVENT_1),
	};
	/// <summary>
	/// ATACK_LD through ATACK_RD repeat ATACK_F_ANIM key for key, notify included. The eight arrays
	/// are separate objects with equal content, so a timing or notify change made to one direction
	/// must be copied to the others to keep them alike.
	/// </summary>
	private static float ATACK_LD_ANIM_DURALATION = 0.6f;
	//!< 左
	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_11, ANIM_NOTIFY.EVENT_1),
	};
	private static float ATACK_L_ANIM_DURALATION = 0.6f;
	//!< 左上
	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_11, ANIM_NOTIFY.EVENT_1),
	};
	private static float ATACK_LU_ANIM_DURALATION = 0.6f;
	//!< 奥
	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_11, ANIM_NOTIFY.EVENT_1),
	};
	private static float ATACK_U_ANIM_DURALATION = 0.6f;
	//!< 右上
	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_11, ANIM_NOTIFY.EVENT_1),
	};
	private static float ATACK_RU_ANIM_DURALATION = 0.6f;
	//!< 右
	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_11, ANIM_NOTIFY.EVENT_1),
	};
	private static float ATACK_R_ANIM_DURALATION = 0.6f;
	//!< 右下
	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_7),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_8, (int)PAT.ATTACK_8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_9, (int)PAT.ATTACK_9),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_10, (int)PAT.ATTACK_10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_11, (int)PAT.ATTACK_11, ANIM_NOTIFY.EVENT_1),
	};
	/// <summary>
	/// The eight attack directions F, LD, L, LU, U, RU, R, RD appear in _animSet in that order, at
	/// indices 9 through 16.
	/// </summary>
	private static float ATACK_RD_ANIM_DURALATION = 0.6f;
	//!< 攻撃
	//!< 前
	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.STAND_0 + 3),
	};
	/// <summary>
	/// The forward attack stand alternates STAND_0 + 0 and STAND_0 + 3, the first and last
	/// down-walk images. The other seven attack-stand durations copy this field. That works only
	/// because it is declared above them: a reader placed earlier would copy 0, since static
	/// initializers run in textual order.
	/// </summary>
	private static float ASTAND_F_ANIM_DURALATION = 1.0f;
	//!< 左下
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0 + 12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.STAND_0 + 15),
	};
	/// <summary>
	/// Offsets 12 and 15 from STAND_0 (which is 0) give MOVE_L_0 and MOVE_L_3. Lower-left, left and
	/// upper-left therefore all alternate the first and last left-walk images.
	/// </summary>
	private static float ASTAND_LD_ANIM_DURALATION = ASTAND_F_ANIM_DURALATION;
	//!< 左
	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0 + 12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.STAND_0 + 15),
	};
	private static float ASTAND_L_ANIM_DURALATION = ASTAND_F_ANIM_DURALATION;
	//!< 左上
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0 + 12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.STAND_0 + 15),
	};
	private static float ASTAND_LU_ANIM_DURALATION = ASTAND_F_ANIM_DURALATION;
	//!< 奥
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0 + 4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.STAND_0 + 7),
	};
	/// <summary>
	/// Offsets 4 and 7 give MOVE_U_0 and MOVE_U_3, the first and last up-walk images.
	/// </summary>
	private static float ASTAND_U_ANIM_DURALATION = ASTAND_F_ANIM_DURALATION;
	//!< 右上
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0 + 8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.STAND_0 + 11),
	};
	/// <summary>
	/// Offsets 8 and 11 give MOVE_R_0 and MOVE_R_3, shared by upper-right, right and lower-right.
	/// </summary>
	private static float ASTAND_RU_ANIM_DURALATION = ASTAND_F_ANIM_DURALATION;
	//!< 右
	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0 + 8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.STAND_0 + 11),
	};
	private static float ASTAND_R_ANIM_DURALATION = ASTAND_F_ANIM_DURALATION;
	//!< 右下
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0 + 8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int)PAT.STAND_0 + 11),
	};
	/// <summary>
	/// The attack-stand entries sit at _animSet indices 22 to 29 in the same F, LD, L, LU, U, RU,
	/// R, RD order as the attacks, so an attack index plus 13 gives the stand entry for the same
	/// direction.
	/// </summary>
	private static float ASTAND_RD_ANIM_DURALATION = ASTAND_F_ANIM_DURALATION;
	//!< ダメ
	//!< ダメ右
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R),
	};
	private static float DAMAGE_R_ANIM_DURALATION = 0.5f;
	//!< ダメ左
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L),
	};
	/// <summary>
	/// DAMAGE_R and DAMAGE_L fill _animSet indices 17 and 18.
	/// </summary>
	private static float DAMAGE_L_ANIM_DURALATION = 0.5f;
	//!< DEAD
	private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	/// <summary>
	/// The .0f literals make this a float division giving about 0.333. Written as 20 / 60, it would
	/// be integer division and yield 0.
	/// </summary>
	private static float DEAD_ANIM_DURALATION = 20.0f / 60.0f;
	//!< 勝ち
	private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	/// <summary>
	/// At 2.0 this is the longest duration in the set.
	/// </summary>
	private static float WIN_ANIM_DURALATION = 2.0f;

	//!< 技
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
	};
	/// <summary>
	/// The skill entry also holds STAND_0, for 0.5.
	/// </summary>
	private static float SKIL_ANIM_DURALATION = 0.5f;

	/// <summary>
	/// The second key at 10/60 (about 0.167) is half the 20/60 duration, so patterns 23 and 24
	/// split the loop evenly. Unlike the other arrays, this one writes its key time inline rather
	/// than through an ANIM_FRAME constant.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATTACK_STAY_ANIM = new Anim.SPRITE_KEYFRAME[]{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.ATTACK_STAY_0),
		new Anim.SPRITE_KEYFRAME(10.0f / 60.0f, (int)PAT.ATTACK_STAY_1),
	};
	/// <summary>
	/// This is the last field before _animSet, which must stay at the end. Its initializer reads
	/// every keyframe array and duration above it, and any field declared after it would still be
	/// null or 0 when the set is built. Positions in _animSet follow its list order, not PAT, so
	/// ATTACK_STAY_ANIM ends up at index 30.
	/// </summary>
	private static float ATTACK_STAY_ANIM_DURALATION = 20.0f / 60.0f;

	//!< animation set
	public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
	{
		new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false),
		new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),
		new Anim.SPRITE_ANIMATION(ATTACK_STAY_ANIM, ATTACK_STAY_ANIM_DURALATION, true),
	};
};
