/// <summary>
/// Holds only static data for every sprite animation of the time-bomb unit; there are no methods.
/// The PAT enum gives each pose a sprite-cell index, each keyframe array pairs start times with
/// those indices, and a matching float gives each sequence's length. The public _animSet array
/// joins every keyframe array with its duration and a boolean flag in one fixed order, so code that
/// reads it by position depends on that order. C# runs static initializers in textual order, so
/// _animSet must stay below the fields it reads; placed above them, it would capture null arrays
/// and zero durations.
/// </summary>
public class ResUnitSprite_timebom
{
	/// <summary>
	/// The generic time points are 0, 0.5, 0.8 and 1. The float literal in each numerator keeps the
	/// division from being integer division, which would make 1/2 evaluate to 0.
	/// </summary>
	private const float ANIM_FRAME_0 = 0.0f / 1;
	/// <summary>
	/// At 0.5, this value is the duration for the pick, damage and skill sequences.
	/// </summary>
	private const float ANIM_FRAME_1 = 1.0f / 2;
	private const float ANIM_FRAME_2 = 4.0f / 5;
	/// <summary>
	/// At 1.0, this value is added twice to ANIM_FRAME_0 for the win duration, giving 0 + 1 + 1 =
	/// 2.
	/// </summary>
	private const float ANIM_FRAME_3 = 1.0f / 1;

	// (regular standing)
	private const float ANIM_FRAME_STAND_0 = 0.0f / 1;
	/// <summary>
	/// This is the midpoint, 0.5. The standing-attack sequences switch from their first cell to
	/// their last cell at this point.
	/// </summary>
	private const float ANIM_FRAME_STAND_1 = 1.0f / 2;
	/// <summary>
	/// At 1.0, this is the duration for every standing, standing-damage and standing-attack
	/// sequence.
	/// </summary>
	private const float ANIM_FRAME_STAND_2 = 1.0f / 1;

	// (_1 frame per * rate)
	private const float ANIM_FRAME_MOV_RATE = 1f;

	// (move - forwrards)
	private const float ANIM_FRAME_MOV_0 = 0.0f * ANIM_FRAME_MOV_RATE;
	/// <summary>
	/// The walk keys are spaced 0.1 apart and scaled by ANIM_FRAME_MOV_RATE. The attack constants
	/// use the same rate, so changing it stretches walk and attack timing together.
	/// </summary>
	private const float ANIM_FRAME_MOV_1 = 1f / 10f * ANIM_FRAME_MOV_RATE;
	private const float ANIM_FRAME_MOV_2 = 2f / 10f * ANIM_FRAME_MOV_RATE;
	private const float ANIM_FRAME_MOV_3 = 3f / 10f * ANIM_FRAME_MOV_RATE;
	/// <summary>
	/// At 0.4, the duration ends one 0.1 step after the last key at 0.3. This gives each of the
	/// four cells an equal share.
	/// </summary>
	private const float ANIM_FRAME_MOV_4 = 4f / 10f * ANIM_FRAME_MOV_RATE;

	// (attack)
	private const float ANIM_FRAME_ATK_0 = 0.0f * ANIM_FRAME_MOV_RATE;
	/// <summary>
	/// These attack times are numerically identical to the walk times: 0, 0.1, 0.2, 0.3, with a
	/// duration of 0.4.
	/// </summary>
	private const float ANIM_FRAME_ATK_1 = 1f / 10f * ANIM_FRAME_MOV_RATE;
	private const float ANIM_FRAME_ATK_2 = 2f / 10f * ANIM_FRAME_MOV_RATE;
	private const float ANIM_FRAME_ATK_3 = 3f / 10f * ANIM_FRAME_MOV_RATE;
	/// <summary>
	/// The attack duration is 0.4, the same as the walk duration.
	/// </summary>
	private const float ANIM_FRAME_ATK_4 = 4f / 10f * ANIM_FRAME_MOV_RATE;

	// pattern description
	private enum PAT
	{
		// STAND
		STAND_0 = 0,

		// MOVE
		MOVE_D_0 = 0,
		/// <summary>
		/// Down-facing cells are 0 to 3. STAND_0 is also 0, so the standing pose and the first
		/// downward walk cell are the same sprite cell.
		/// </summary>
		MOVE_D_1 = 1,
		MOVE_D_2 = 2,
		MOVE_D_3 = 3,

		/// <summary>
		/// Up-facing cells take the next block of four, 4 to 7.
		/// </summary>
		MOVE_U_0 = 4,
		MOVE_U_1 = 5,
		MOVE_U_2 = 6,
		MOVE_U_3 = 7,

		/// <summary>
		/// Right-facing cells are 8 to 11.
		/// </summary>
		MOVE_R_0 = 8,
		MOVE_R_1 = 9,
		MOVE_R_2 = 10,
		MOVE_R_3 = 11,

		/// <summary>
		/// Left-facing cells are 12 to 15, the last block of walk cells before the damage cells
		/// begin at 16.
		/// </summary>
		MOVE_L_0 = 12,
		MOVE_L_1 = 13,
		MOVE_L_2 = 14,
		MOVE_L_3 = 15,

		// ATTACK
		ATTACK_D_0 = PAT.MOVE_D_0,
		/// <summary>
		/// C# allows several enum names to share one value, so each attack name is only an alias of
		/// a move cell. The attack sequences therefore draw the same cells as walking.
		/// </summary>
		ATTACK_D_1 = PAT.MOVE_D_1,
		ATTACK_D_2 = PAT.MOVE_D_2,
		ATTACK_D_3 = PAT.MOVE_D_3,

		ATTACK_U_0 = PAT.MOVE_U_0,
		ATTACK_U_1 = PAT.MOVE_U_1,
		ATTACK_U_2 = PAT.MOVE_U_2,
		ATTACK_U_3 = PAT.MOVE_U_3,

		ATTACK_R_0 = PAT.MOVE_R_0,
		ATTACK_R_1 = PAT.MOVE_R_1,
		ATTACK_R_2 = PAT.MOVE_R_2,
		ATTACK_R_3 = PAT.MOVE_R_3,

		ATTACK_L_0 = PAT.MOVE_L_0,
		ATTACK_L_1 = PAT.MOVE_L_1,
		ATTACK_L_2 = PAT.MOVE_L_2,
		ATTACK_L_3 = PAT.MOVE_L_3,

		/// <summary>
		/// The up-right diagonal reuses the right-facing cells 8 to 11. It has no cells of its own.
		/// </summary>
		ATTACK_RU_0 = PAT.MOVE_R_0,
		ATTACK_RU_1 = PAT.MOVE_R_1,
		ATTACK_RU_2 = PAT.MOVE_R_2,
		ATTACK_RU_3 = PAT.MOVE_R_3,

		/// <summary>
		/// The down-right diagonal also maps to cells 8 to 11, so it looks identical to the plain
		/// right attack.
		/// </summary>
		ATTACK_RD_0 = PAT.MOVE_R_0,
		ATTACK_RD_1 = PAT.MOVE_R_1,
		ATTACK_RD_2 = PAT.MOVE_R_2,
		ATTACK_RD_3 = PAT.MOVE_R_3,

		/// <summary>
		/// The up-left diagonal maps to the left-facing cells 12 to 15.
		/// </summary>
		ATTACK_LU_0 = PAT.MOVE_L_0,
		ATTACK_LU_1 = PAT.MOVE_L_1,
		ATTACK_LU_2 = PAT.MOVE_L_2,
		ATTACK_LU_3 = PAT.MOVE_L_3,

		/// <summary>
		/// The down-left diagonal maps to cells 12 to 15 as well. As a result, the left, up-left
		/// and down-left attacks show the same cells.
		/// </summary>
		ATTACK_LD_0 = PAT.MOVE_L_0,
		ATTACK_LD_1 = PAT.MOVE_L_1,
		ATTACK_LD_2 = PAT.MOVE_L_2,
		ATTACK_LD_3 = PAT.MOVE_L_3,

		// DAMAGE
		DAMAGE_D = 16,
		/// <summary>
		/// Damage cells are single poses, 16 to 19, one per direction.
		/// </summary>
		DAMAGE_U = 17,
		DAMAGE_R = 18,
		DAMAGE_L = 19,

		// EXPLOSION
		EXPLOSION_0 = 20,
		/// <summary>
		/// The explosion cells 20 to 26 are consecutive. EXPLOSION_ANIM steps through all seven in
		/// order, 0.05 apart, from time 0 to 0.30.
		/// </summary>
		EXPLOSION_1 = 21,
		EXPLOSION_2 = 22,
		EXPLOSION_3 = 23,
		EXPLOSION_4 = 24,
		EXPLOSION_5 = 25,
		/// <summary>
		/// This is the cell keyed at 0.30, and it carries the extra argument 1. With the duration
		/// at 1/3, about 0.033 remains after this key.
		/// </summary>
		EXPLOSION_6 = 26,
	}

	//---------------------------------------------------------------------------
	// PICK{

	private static Anim.SPRITE_KEYFRAME[] PICK_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.STAND_0),
	};
	// (frame)
	private static float PICK_ANIM_DURALATION = ANIM_FRAME_1;

	// }PICK


	//---------------------------------------------------------------------------
	// STAND{
	// (regular standing)

	private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.STAND_0),
	};
	// (frame)
	private static float STAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// The left standing sequence is identical to the right one: one key showing cell 0, held for a
	/// duration of 1.0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.STAND_0),
	};
	// (frame)
	private static float STAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// This sequence holds the right damage cell 18 for 1.0, while DAMAGE_R_ANIM shows the same
	/// cell for only 0.5.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.DAMAGE_R),
	};
	// (frame)
	private static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// This is the left counterpart, holding damage cell 19 for 1.0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.DAMAGE_L),
	};
	// (frame)
	private static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	// }STAND

	//---------------------------------------------------------------------------
	// MOVE{

	private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int) PAT.MOVE_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int) PAT.MOVE_D_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int) PAT.MOVE_D_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int) PAT.MOVE_D_3),
	};
	// (frame)
	private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_4;

	/// <summary>
	/// The left walk shows cells 12 to 15 with the same four 0.1-spaced keys as the forward walk,
	/// which uses cells 0 to 3.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int) PAT.MOVE_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int) PAT.MOVE_L_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int) PAT.MOVE_L_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int) PAT.MOVE_L_3),
	};
	// (frame)
	private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_4;

	/// <summary>
	/// The up walk cycles cells 4 to 7. In _animSet the walks appear in the order forward, left,
	/// up, right, not the D, U, R, L order of the enum values.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int) PAT.MOVE_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int) PAT.MOVE_U_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int) PAT.MOVE_U_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int) PAT.MOVE_U_3),
	};
	// (frame)
	private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_4;

	/// <summary>
	/// The right walk cycles cells 8 to 11, closed by the 0.4 duration.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int) PAT.MOVE_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int) PAT.MOVE_R_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int) PAT.MOVE_R_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int) PAT.MOVE_R_3),
	};
	// (frame)
	private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_4;

	// }MOVE

	//---------------------------------------------------------------------------
	// ATTACK{

	private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int) PAT.ATTACK_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_D_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_D_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_D_3, 1),
	};
	// (frame)
	private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_4;

	/// <summary>
	/// The down-left attack resolves to cells 12 to 15. Unlike the walk keys, its final key at 0.3
	/// passes an extra third argument of 1.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int) PAT.ATTACK_LD_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_LD_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_LD_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_LD_3, 1),
	};
	// (frame)
	private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_4;

	/// <summary>
	/// The left attack shows cells 12 to 15, the same cells and timing as the down-left attack.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int) PAT.ATTACK_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_L_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_L_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_L_3, 1),
	};
	// (frame)
	private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_4;

	/// <summary>
	/// The up-left attack shows cells 12 to 15 again, and its last key carries the argument 1.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int) PAT.ATTACK_LU_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_LU_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_LU_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_LU_3, 1),
	};
	// (frame)
	private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_4;

	/// <summary>
	/// The up attack shows cells 4 to 7 and marks its 0.3 key with 1.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int) PAT.ATTACK_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_U_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_U_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_U_3, 1),
	};
	// (frame)
	private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_4;

	/// <summary>
	/// The up-right attack shows cells 8 to 11, the same as the right attack.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int) PAT.ATTACK_RU_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_RU_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_RU_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_RU_3, 1),
	};
	// (frame)
	private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_4;

	/// <summary>
	/// The right attack shows cells 8 to 11, with the extra argument 1 on the final key.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int) PAT.ATTACK_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_R_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_R_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_R_3, 1),
	};
	// (frame)
	private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_4;

	/// <summary>
	/// The down-right attack is the last directional attack and also shows cells 8 to 11. _animSet
	/// lists the attacks in the order F, LD, L, LU, U, RU, R, RD.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int) PAT.ATTACK_RD_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int) PAT.ATTACK_RD_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int) PAT.ATTACK_RD_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int) PAT.ATTACK_RD_3, 1),
	};
	// (frame)
	private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_4;

	// }ATACK

	//---------------------------------------------------------------------------
	// STAND_ATACK{
	private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int) PAT.ATTACK_D_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int) PAT.ATTACK_D_3),
	};
	// (frame)
	private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// Each standing-attack sequence uses only the first and last cells of its direction. For
	/// down-left, that means cell 12 from 0 and cell 15 from 0.5, within a duration of 1.0.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int) PAT.ATTACK_LD_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int) PAT.ATTACK_LD_3),
	};
	// (frame)
	private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// The left standing attack shows cell 12, then cell 15 at 0.5.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int) PAT.ATTACK_L_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int) PAT.ATTACK_L_3),
	};
	// (frame)
	private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// The up-left standing attack resolves to the same cells 12 and 15.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int) PAT.ATTACK_LU_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int) PAT.ATTACK_LU_3),
	};
	// (frame)
	private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// The up standing attack shows cell 4, then cell 7 at 0.5.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int) PAT.ATTACK_U_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int) PAT.ATTACK_U_3),
	};
	// (frame)
	private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// The up-right standing attack shows cell 8, then cell 11.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int) PAT.ATTACK_RU_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int) PAT.ATTACK_RU_3),
	};
	// (frame)
	private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// The right standing attack shows cells 8 and 11, the same as the up-right version.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int) PAT.ATTACK_R_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int) PAT.ATTACK_R_3),
	};
	// (frame)
	private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	/// <summary>
	/// The down-right standing attack shows cells 8 and 11. It is the last standing-attack entry
	/// before the explosion entry in _animSet.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int) PAT.ATTACK_RD_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int) PAT.ATTACK_RD_3),
	};
	// (frame)
	private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

	// }STAND_ATACK

	//---------------------------------------------------------------------------
	// DAMAGE{
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.DAMAGE_R),
	};
	/// <summary>
	/// At 0.5, this is half the length of the standing-damage sequence, which holds the same cell
	/// 18.
	/// </summary>
	private static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;

	/// <summary>
	/// The left damage sequence is a single key on cell 19.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.DAMAGE_L),
	};
	/// <summary>
	/// This takes the same 0.5 duration as the right damage sequence.
	/// </summary>
	private static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_1;
	// }DAMAGE

	//---------------------------------------------------------------------------
	// DEAD{
	private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.STAND_0),
	};
	// (frame)
	private static float DEAD_ANIM_DURALATION = 1.2f;

	// }DEAD

	//---------------------------------------------------------------------------
	// WIN{
	private static Anim.SPRITE_KEYFRAME[] WIN_ANIM =
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.STAND_0),
        };
	// (frame)
	private static float WIN_ANIM_DURALATION = ANIM_FRAME_0 + ANIM_FRAME_3 + ANIM_FRAME_3;

	// }WIN

	//---------------------------------------------------------------------------
	// SKIL{
	private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.STAND_0),
	};
	// (frame)
	private static float SKIL_ANIM_DURALATION = ANIM_FRAME_1;
	// }SKIL

	//---------------------------------------------------------------------------
	// 爆発する前のアニメーション(１度だけ再生)
	// EXPLOSION{
	private static Anim.SPRITE_KEYFRAME[] EXPLOSION_ANIM =
	{
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.EXPLOSION_0),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 + 0.05f, (int) PAT.EXPLOSION_1),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 + 0.10f, (int) PAT.EXPLOSION_2),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 + 0.15f, (int) PAT.EXPLOSION_3),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 + 0.20f, (int) PAT.EXPLOSION_4),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 + 0.25f, (int) PAT.EXPLOSION_5),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 + 0.30f, (int) PAT.EXPLOSION_6, 1),
	};
	// (frame)
	private static float EXPLOSION_ANIM_DURALATION = 1.0f / 3;
	// }EXPLOSION

	//---------------------------------------------------------------------------
	// propotion setting
	/* タイムトラップボムのアニメーション設定 */
	public static Anim.SPRITE_ANIMATION[] _animSet =
	{
		new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true), // 選択

		new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true), // 通常(右)
		new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true), // 通常(左)
		new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true), // 通常ダメージ(右)
		new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true), // 通常ダメージ(左)

		new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true), // 移動(正面)
		new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true), // 移動(左)
		new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true), // 移動(後ろ)
		new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true), // 移動(右)

		new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false), // 攻撃(正面)
		new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false), // 攻撃(左下)
		new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false), // 攻撃(左)
		new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false), // 攻撃(左上)
		new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false), // 攻撃(後ろ)
		new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false), // 攻撃(右上)
		new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false), // 攻撃(右)
		new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false), // 攻撃(右下)

		new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false), // ダメージ(右)
		new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false), // ダメージ(左)

		new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false), // 死亡
		new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false), // 勝利
		new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false), // スキル

		new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true), // 通常攻撃(正面)
		new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true), // 通常攻撃(左下)
		new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true), // 通常攻撃(左)
		new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true), // 通常攻撃(左上)
		new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true), // 通常攻撃(後ろ)
		new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true), // 通常攻撃(右上)
		new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true), // 通常攻撃(右)
		new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true), // 通常攻撃(右下)

		new Anim.SPRITE_ANIMATION(EXPLOSION_ANIM, EXPLOSION_ANIM_DURALATION, false), // 爆発前通知用アニメーション

	};
}
