/// <summary>
/// Holds fixed sprite animation data for one unit. Each private keyframe array pairs a time with a
/// sprite frame number, and each matching float gives that set's duration. The public _animSet
/// bundles every array with its duration and a flag into one table that is read by position. C#
/// runs these static initialisers in textual order, so _animSet must stay below every array and
/// duration it names; moved above them, it would capture null arrays and zero durations. Several
/// sets reuse the same frame numbers, so one sprite frame can appear in standing, attack, win and
/// skill sequences.
/// </summary>
public class ResUnitSprite_r_knight
{
    // Animation frame---------------------------------------------------------
    // -none
    // -0.00 -> 1.00
    // -rate
    private const float ANIM_FRAME_0 = 0f;
    private const float ANIM_FRAME_1 = 0.50f;
    private const float ANIM_FRAME_2 = 0.80f;
    private const float ANIM_FRAME_3 = 1.0f;
    /// <summary>
    /// Start time for both keyframes' first entry in the four standing and damaged-standing sets.
    /// The attack-standby sets take their start from ANIM_FRAME_MOV_0 instead, which has the same
    /// value 0.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0f;
    /// <summary>
    /// Second keyframe time for the four standing sets and also for all eight attack-standby sets,
    /// so changing it moves the switch point of twelve animations at once.
    /// </summary>
    private const float ANIM_FRAME_STAND_1 = 0.50f;
    private const float ANIM_FRAME_STAND_2 = 1.0f;
    private const float ANIM_FRAME_MOV_RATE = 1f;
    /// <summary>
    /// Start time shared by the four walking sets and the eight attack-standby sets.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0f;
    /// <summary>
    /// Second walking keyframe, used only by the four walking sets; 0.2 is half of their 0.4
    /// duration.
    /// </summary>
    private const float ANIM_FRAME_MOV_1 = 0.2f;
    private const float ANIM_FRAME_MOV_2 = 0.4f;
    /// <summary>
    /// The three attack times are used by all eight attack directions, so every attack set switches
    /// frames at 0.06, 0.08 and 0.16 against a 0.30 duration; unlike the other sets, none of them
    /// has a keyframe at 0.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.06f;
    private const float ANIM_FRAME_ATK_1 = 0.08f;
    /// <summary>
    /// In every attack set, only the keyframe at this time carries the extra third argument 1.
    /// </summary>
    private const float ANIM_FRAME_ATK_2 = 0.16f;
    private const float ANIM_FRAME_ATK_3 = 0.3f;
    //-------------------------------------------------------------------------

    // Base animation ---------------------------------------------------------
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),//0-0f / 0-t
        };
    /// <summary>
    /// PICK_ANIM has one keyframe, at time 0 showing frame 0; this 0.5 duration is paired with it
    /// in slot 0 of _animSet.
    /// </summary>
    private static float PICK_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// The R standing set alternates frames 1 and 2, switching at ANIM_FRAME_STAND_1 (0.5), and
    /// fills slot 1.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 1),//0-1f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 2),//0-1f / 3-t
        };
    private static float STAND_R_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// Same timing as the R set but with frames 3 and 4; fills slot 2.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 3),//0-1f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 4),//0-1f / 3-t
        };
    private static float STAND_L_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// The damaged standing pairs use frames 47–48 here and 49–50 in the L set, the highest frame
	/// numbers referenced in this class; they fill slots 3 and 4.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 47),//0-47f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 48),//0-49f / 3-t
        };
    private static float STAND_DMG_R_ANIM_DURALATION = 1.0f;
	
	private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 49),//49-47f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 50),//49-49f / 3-t
        };
    private static float STAND_DMG_L_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Walking sets take consecutive frame pairs 5–6, 7–8, 9–10 and 11–12 in the order F, L, U, R,
    /// and sit in slots 5–8 of _animSet in that same order.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5),//0-1f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6),//0-1f / 3-t
        };
    /// <summary>
    /// All four walking durations are 0.4, against 1.0 for the standing sets.
    /// </summary>
    private static float WALK_F_ANIM_DURALATION = 0.4f;
	
	/// <summary>
	/// L walk uses frames 7 and 8 and fills slot 6.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7),//0-1f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8),//0-1f / 3-t
        };
    private static float WALK_L_ANIM_DURALATION = 0.4f;
	
	/// <summary>
	/// U walk uses frames 9 and 10 and fills slot 7.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9),//0-1f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10),//0-1f / 3-t
        };
    private static float WALK_U_ANIM_DURALATION = 0.4f;
	
	/// <summary>
	/// R walk uses frames 11 and 12 and fills slot 8.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11),//0-1f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12),//0-1f / 3-t
        };
    private static float WALK_R_ANIM_DURALATION = 0.4f;
	
    /// <summary>
    /// Each attack direction takes three consecutive frames, from 13–15 here up to 34–36 for RD, in
    /// the order F, LD, L, LU, U, RU, R, RD. This is also their slot order, 9–16, in _animSet.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),//0-13f / 1-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),//0-14f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1),//0-15f / 3-t
        };
    /// <summary>
    /// All eight attack durations are 0.30, so the last keyframe at 0.16 is a little past the
    /// midpoint of each.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION = 0.30f;
	
	/// <summary>
	/// LD attack uses frames 16–18 and fills slot 10.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),//0-16f / 1-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),//0-17f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, 1),//0-18f / 3-t
        };
    private static float ATACK_LD_ANIM_DURALATION = 0.30f;
	
	/// <summary>
	/// L attack uses frames 19–21 and fills slot 11.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),//0-19f / 1-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),//0-20f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1),//0-21f / 3-t
        };
    private static float ATACK_L_ANIM_DURALATION = 0.30f;
	
	/// <summary>
	/// LU attack uses frames 22–24 and fills slot 12.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),//0-22f / 1-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),//0-23f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24, 1),//0-24f / 3-t
        };
    private static float ATACK_LU_ANIM_DURALATION = 0.30f;
	
	/// <summary>
	/// U attack uses frames 25–27 and fills slot 13.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),//0-25f / 1-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),//0-26f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1),//0-27f / 3-t
        };
    private static float ATACK_U_ANIM_DURALATION = 0.30f;
	
	/// <summary>
	/// RU attack uses frames 28–30 and fills slot 14.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),//0-28f / 1-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),//0-29f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, 1),//0-30f / 3-t
        };
    private static float ATACK_RU_ANIM_DURALATION = 0.30f;
	
	/// <summary>
	/// R attack uses frames 31–33 and fills slot 15.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),//0-31f / 1-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),//0-32f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, 1),//0-33f / 3-t
        };
    private static float ATACK_R_ANIM_DURALATION = 0.30f;
	
	/// <summary>
	/// RD attack uses frames 34–36 and fills slot 16.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),//0-34f / 1-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),//0-35f / 2-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, 1),//0-36f / 3-t
        };
    private static float ATACK_RD_ANIM_DURALATION = 0.30f;
    //-------------------------------------------------------------------------

    // Animation attack standby------------------------------------------------
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 13),//0-13f / 0-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15),//0-15f / 1-t
        };
    /// <summary>
    /// ASTAND_F_ANIM shows the first and last frame of the matching attack set, 13 and 15, and
    /// skips the middle frame 14. Its times come from ANIM_FRAME_MOV_0 and ANIM_FRAME_STAND_1, that
    /// is 0 and 0.5, against a 1.0 duration. The eight standby sets fill slots 22–29 of _animSet,
    /// after SKIL_ANIM, in the same direction order as the attacks.
    /// </summary>
    private static float ASTAND_F_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// LD standby reuses attack frames 16 and 18; slot 23.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 16),//0-16f / 0-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18),//0-18f / 1-t
        };
    private static float ASTAND_LD_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// L standby reuses attack frames 19 and 21; slot 24.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 19),//0-19f / 0-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21),//0-21f / 1-t
        };
    private static float ASTAND_L_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// LU standby reuses attack frames 22 and 24; slot 25.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 22),//0-22f / 0-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24),//0-24f / 1-t
        };
    private static float ASTAND_LU_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// U standby reuses attack frames 25 and 27; slot 26.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 25),//0-25f / 0-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27),//0-27f / 1-t
        };
    private static float ASTAND_U_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// RU standby reuses attack frames 28 and 30; slot 27.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 28),//0-28f / 0-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30),//0-30f / 1-t
        };
    private static float ASTAND_RU_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// R standby reuses attack frames 31 and 33; slot 28.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 31),//0-31f / 0-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33),//0-33f / 1-t
        };
    private static float ASTAND_R_ANIM_DURALATION = 1.0f;
	
	/// <summary>
	/// RD standby reuses attack frames 34 and 36; slot 29.
	/// </summary>
	private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 34),//0-34f / 0-t
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36),//0-36f / 1-t
        };
    private static float ASTAND_RD_ANIM_DURALATION = 1.0f;
    //-------------------------------------------------------------------------

    // Animation OverDrive----------------------------------------------------
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37),//0-37f / 0-t
        };
    /// <summary>
    /// DAMAGE_R_ANIM is a single keyframe at time 0 showing frame 37, paired with this 0.5 duration
    /// in slot 17.
    /// </summary>
    private static float DAMAGE_R_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Single keyframe showing frame 38; fills slot 18 with a 0.5 duration.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38),//0-38f / 0-t
        };
    private static float DAMAGE_L_ANIM_DURALATION = 0.5f;
    //-------------------------------------------------------------------------

    // Animation Dead----------------------------------------------------------
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),//0-0f / 0-t
            new Anim.SPRITE_KEYFRAME(0.100f, 1),//1-1f / 1-t
            new Anim.SPRITE_KEYFRAME(0.200f, 2),//2-2f / 2-t
			
            new Anim.SPRITE_KEYFRAME(0.300f, 3),//3-3f / 0-t
            new Anim.SPRITE_KEYFRAME(0.400f, 4),//4-4f / 1-t
            new Anim.SPRITE_KEYFRAME(0.500f, 5),//5-5f / 2-t
			
            new Anim.SPRITE_KEYFRAME(0.600f, 6),//6-6f / 0-t
            new Anim.SPRITE_KEYFRAME(0.700f, 7),//7-7f / 1-t
            new Anim.SPRITE_KEYFRAME(0.800f, 8),//8-8f / 2-t
			
            new Anim.SPRITE_KEYFRAME(0.900f, 9),//9-9f / 0-t
            new Anim.SPRITE_KEYFRAME(1.000f, 10),//10-10f / 1-t
            new Anim.SPRITE_KEYFRAME(1.100f, 11),//11-11f / 2-t
			
            new Anim.SPRITE_KEYFRAME(1.200f, 12),//12-12f / 0-t
            new Anim.SPRITE_KEYFRAME(1.300f, 13),//13-13f / 1-t
            new Anim.SPRITE_KEYFRAME(1.400f, 14),//0-14f / 2-t
			
            new Anim.SPRITE_KEYFRAME(1.500f, 15),//15-15f / 0-t
            new Anim.SPRITE_KEYFRAME(1.600f, 16),//16-16f / 1-t
            new Anim.SPRITE_KEYFRAME(1.700f, 17),//17-17f / 2-t
        };
    /// <summary>
    /// DEAD_ANIM steps through frames in 0.1 increments, so keyframe k sits at k × 0.1 and shows
    /// frame k, up to frame 17 at 1.7. The 1.8 duration leaves one more 0.1 step after the last
    /// keyframe. Its frame numbers 0–17 are the same numbers the stand, walk and attack sets use.
    /// It fills slot 19.
    /// </summary>
    private static float DEAD_ANIM_DURALATION = 1.8f;
    //-------------------------------------------------------------------------

    // Animation Win-----------------------------------------------------------
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(0x00 * 1F / 30, 5),
			new Anim.SPRITE_KEYFRAME(0x01 * 1F / 30, 3),
			new Anim.SPRITE_KEYFRAME(0x02 * 1F / 30, 7),
			new Anim.SPRITE_KEYFRAME(0x03 * 1F / 30, 22),
			new Anim.SPRITE_KEYFRAME(0x04 * 1F / 30, 9),
			new Anim.SPRITE_KEYFRAME(0x05 * 1F / 30, 28),
			new Anim.SPRITE_KEYFRAME(0x06 * 1F / 30, 11),
			new Anim.SPRITE_KEYFRAME(0x07 * 1F / 30, 1),
			
			new Anim.SPRITE_KEYFRAME(0x08 * 1F / 30, 5),
			new Anim.SPRITE_KEYFRAME(0x09 * 1F / 30, 3),
			new Anim.SPRITE_KEYFRAME(0x0A * 1F / 30, 7),
			new Anim.SPRITE_KEYFRAME(0x0B * 1F / 30, 22),
			new Anim.SPRITE_KEYFRAME(0x0C * 1F / 30, 9),
			new Anim.SPRITE_KEYFRAME(0x0D * 1F / 30, 28),
			new Anim.SPRITE_KEYFRAME(0x0E * 1F / 30, 11),
			new Anim.SPRITE_KEYFRAME(0x0F * 1F / 30, 1),
			
			new Anim.SPRITE_KEYFRAME(0x10 * 1F / 30, 5, 1f / 4),
			new Anim.SPRITE_KEYFRAME(0x13 * 1F / 30, 5),
			
			new Anim.SPRITE_KEYFRAME(0x16 * 1F / 30, 13),
			new Anim.SPRITE_KEYFRAME(0x1C * 1F / 30, 14),
			new Anim.SPRITE_KEYFRAME(0x1D * 1F / 30, 15),
			new Anim.SPRITE_KEYFRAME(0x1E * 1F / 30, 5),
        };
    /// <summary>
    /// WIN_ANIM times are hex counts divided by 30. For example, 0x10 gives 16/30 ≈ 0.533 and 0x1E
    /// gives 30/30 = 1.0, so the last keyframe sits at half of this 2.0 duration. The first sixteen
    /// keyframes run twice through frames 5, 3, 7, 22, 9, 28, 11, 1 at one step each. After that
    /// the gaps widen: 0x16 to 0x1C is 6/30 = 0.2 on frame 13. Only the 0x10 keyframe passes a
    /// third argument, 1f/4 = 0.25. This set fills slot 20.
    /// </summary>
    private static float WIN_ANIM_DURALATION = 2.0f;
    //-------------------------------------------------------------------------

    // -Skil Orgre------------------------------------------------------------
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM =
        new Anim.SPRITE_KEYFRAME[]
        {
            new Anim.SPRITE_KEYFRAME(0x00 * 1F / 30, 15),
			new Anim.SPRITE_KEYFRAME(0x01 * 1F / 30, 13),
			new Anim.SPRITE_KEYFRAME(0x02 * 1F / 30, 16),
			new Anim.SPRITE_KEYFRAME(0x03 * 1F / 30, 20),
			new Anim.SPRITE_KEYFRAME(0x04 * 1F / 30, 23),
			new Anim.SPRITE_KEYFRAME(0x05 * 1F / 30, 30),
			new Anim.SPRITE_KEYFRAME(0x06 * 1F / 30, 33),
			new Anim.SPRITE_KEYFRAME(0x07 * 1F / 30, 36),
			
			new Anim.SPRITE_KEYFRAME(0x08 * 1F / 30, 5),
			new Anim.SPRITE_KEYFRAME(0x09 * 1F / 30, 5, 1f / 4),
			
			new Anim.SPRITE_KEYFRAME(0x0B * 1F / 30, 15),
        };
    /// <summary>
    /// SKIL_ANIM uses the same n/30 timing. Eight one-step keyframes run through attack frames 15,
    /// 13, 16, 20, 23, 30, 33, 36. Then come frame 5 at 0x08, frame 5 again at 0x09 with a third
    /// argument of 0.25, and frame 15 at 0x0B = 11/30 ≈ 0.367, all inside the 0.5 duration. It
    /// fills slot 21. Its flag is false, as for every attack, damage, dead and win entry; the PICK,
    /// stand, walk and attack-standby entries pass true.
    /// </summary>
    private static float SKIL_ANIM_DURALATION = 0.5f;
    //-------------------------------------------------------------------------

    public static Anim.SPRITE_ANIMATION[] _animSet =
        new Anim.SPRITE_ANIMATION[]
        {
            new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),/*0*/
            new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),/*1*/
            new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),/*2*/
			
			new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),/*3*/
            new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),/*4*/
			
            new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),/*5*/
            new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),/*6*/
            new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),/*7*/
            new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),/*8*/
			
            new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),/*9*/
            new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),/*10*/
            new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),/*11*/
            new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),/*12*/
            new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),/*13*/
            new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),/*14*/
            new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),/*15*/
            new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),/*16*/
			
            new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),/*17*/
            new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),/*18*/
			
            new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false),/*19*/
            new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false),/*WIN_ANIM*/
			
            new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false),/*21*/
			
            new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
            new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
            new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),
            new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
            new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),
            new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
            new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),
            new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),
        };
}
