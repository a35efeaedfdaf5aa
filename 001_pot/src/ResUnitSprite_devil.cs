/// <summary>
/// Defines the timing and frame data for one unit's sprite animations and publishes it through the
/// public static _animSet array. The PAT enum gives each pose an integer pattern index. Each
/// keyframe table pairs times from the ANIM_FRAME_* constants with those indices, and a _DURALATION
/// field sits beside each table. _animSet wraps every table, its duration and a boolean into an
/// Anim.SPRITE_ANIMATION, 38 entries in all. There are no methods; C# runs static field
/// initializers in text order, so _animSet has to stay below every table and duration field it
/// reads, or it would capture null arrays and zero durations.
/// </summary>
public class ResUnitSprite_devil
{
    /// <summary>
    /// General keyframe times. ANIM_FRAME_0 starts every table that uses these constants, and
    /// ANIM_FRAME_1 (0.5) places the second pose of each two-keyframe ready-stance table half way
    /// into its 1.0 duration.
    /// </summary>
    private const float ANIM_FRAME_0 = 0;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1.0f;

    private const float ANIM_FRAME_STAND_0 = 0;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1.0f;

    private const float ANIM_FRAME_MOV_RATE = 2.5f;
    /// <summary>
    /// Walk keyframe times are spaced 0.175 apart from 0 to 0.875 inside a 1.0 walk duration. The
    /// first five steps are therefore 0.175 long, and the gap from the sixth keyframe to the end of
    /// the duration is only 0.125.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0;
    private const float ANIM_FRAME_MOV_1 = 0.175f;
    private const float ANIM_FRAME_MOV_2 = 0.35f;
    private const float ANIM_FRAME_MOV_3 = 0.525f;
    private const float ANIM_FRAME_MOV_4 = 0.7f;
    private const float ANIM_FRAME_MOV_5 = 0.875f;
    private const float ANIM_FRAME_MOV_6 = 1.0f;

    /// <summary>
    /// Attack keyframe times are spaced 0.05 apart. The attack durations are 8 * ANIM_FRAME_ATK_1 =
    /// 0.4, which leaves the same 0.05 gap after the eighth keyframe at 0.35 as between all the
    /// others.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0;
    private const float ANIM_FRAME_ATK_1 = 0.05f;
    private const float ANIM_FRAME_ATK_2 = 0.1f;
    private const float ANIM_FRAME_ATK_3 = 0.15f;
    private const float ANIM_FRAME_ATK_4 = 0.2f;
    private const float ANIM_FRAME_ATK_5 = 0.25f;
    private const float ANIM_FRAME_ATK_6 = 0.3f;
    private const float ANIM_FRAME_ATK_7 = 0.35f;
    private const float ANIM_FRAME_ATK_8 = 0.4f;

    private const float ANIM_FRAME_ATK2_0 = 0;
    private const float ANIM_FRAME_ATK2_1 = 0.08f;
    private const float ANIM_FRAME_ATK2_2 = 0.16f;
    private const float ANIM_FRAME_ATK2_3 = 0.24f;
    private const float ANIM_FRAME_ATK2_4 = 0.32f;
    private const float ANIM_FRAME_ATK2_5 = 0.40f;

    /// <summary>
    /// Death keyframe times are spaced 0.12 apart. The directional death tables use
    /// ANIM_FRAME_DEAD_7 (0.84) as their duration, which leaves 0.12 after the seventh keyframe at
    /// 0.72, matching the spacing.
    /// </summary>
    private const float ANIM_FRAME_DEAD_0 = 0;
    private const float ANIM_FRAME_DEAD_1 = 0.12f;
    private const float ANIM_FRAME_DEAD_2 = 0.24f;
    private const float ANIM_FRAME_DEAD_3 = 0.36f;
    private const float ANIM_FRAME_DEAD_4 = 0.48f;
    private const float ANIM_FRAME_DEAD_5 = 0.60f;
    private const float ANIM_FRAME_DEAD_6 = 0.72f;
    private const float ANIM_FRAME_DEAD_7 = 0.84f;

    /// <summary>
    /// Maps each pose to the integer pattern index that the keyframe tables receive through an
    /// (int) cast. A member with an explicit value fixes the start of a block, and each following
    /// member is one higher. Changing a block's starting value therefore moves the whole block, and
    /// it can make the block overlap a neighbouring one without any compiler error.
    /// </summary>
    private enum PAT
    {
        /// <summary>
        /// STAND_0 shares index 0 with MOVE_D_0, so every table built on STAND_0 shows the same
        /// pattern as the first down-walk keyframe.
        /// </summary>
        STAND_0 = 0,

        /// <summary>
        /// Walk blocks hold six indices each: down 0–5, left 6–11, up 12–17 and right 18–23.
        /// </summary>
        MOVE_D_0 = 0,
        MOVE_D_1,
        MOVE_D_2,
        MOVE_D_3,
        MOVE_D_4,
        MOVE_D_5,

        MOVE_U_0 = 12,
        MOVE_U_1,
        MOVE_U_2,
        MOVE_U_3,
        MOVE_U_4,
        MOVE_U_5,

        MOVE_R_0 = 18,
        MOVE_R_1,
        MOVE_R_2,
        MOVE_R_3,
        MOVE_R_4,
        MOVE_R_5,

        /// <summary>
        /// Declared after the up and right blocks, yet numerically second: the explicit 6 gives
        /// MOVE_L_0..MOVE_L_5 the indices 6 to 11, filling the gap between down (0–5) and up
        /// (12–17).
        /// </summary>
        MOVE_L_0 = 6,
        MOVE_L_1,
        MOVE_L_2,
        MOVE_L_3,
        MOVE_L_4,
        MOVE_L_5,

        /// <summary>
        /// Attack blocks hold eight indices each. Numerically they run down 24, left-down 32, left
        /// 40, left-up 48, up 56, right-up 64, right 72 and right-down 80, with ATTACK_RD_7 ending
        /// at 87; the declaration order below does not follow that sequence.
        /// </summary>
        ATTACK_D_0 = 24,
        ATTACK_D_1,
        ATTACK_D_2,
        ATTACK_D_3,
        ATTACK_D_4,
        ATTACK_D_5,
        ATTACK_D_6,
        ATTACK_D_7,

        ATTACK_U_0 = 56,
        ATTACK_U_1,
        ATTACK_U_2,
        ATTACK_U_3,
        ATTACK_U_4,
        ATTACK_U_5,
        ATTACK_U_6,
        ATTACK_U_7,

        ATTACK_R_0 = 72,
        ATTACK_R_1,
        ATTACK_R_2,
        ATTACK_R_3,
        ATTACK_R_4,
        ATTACK_R_5,
        ATTACK_R_6,
        ATTACK_R_7,

        ATTACK_L_0 = 40,
        ATTACK_L_1,
        ATTACK_L_2,
        ATTACK_L_3,
        ATTACK_L_4,
        ATTACK_L_5,
        ATTACK_L_6,
        ATTACK_L_7,

        ATTACK_RU_0 = 64,
        ATTACK_RU_1,
        ATTACK_RU_2,
        ATTACK_RU_3,
        ATTACK_RU_4,
        ATTACK_RU_5,
        ATTACK_RU_6,
        ATTACK_RU_7,

        ATTACK_RD_0 = 80,
        ATTACK_RD_1,
        ATTACK_RD_2,
        ATTACK_RD_3,
        ATTACK_RD_4,
        ATTACK_RD_5,
        ATTACK_RD_6,
        ATTACK_RD_7,

        ATTACK_LU_0 = 48,
        ATTACK_LU_1,
        ATTACK_LU_2,
        ATTACK_LU_3,
        ATTACK_LU_4,
        ATTACK_LU_5,
        ATTACK_LU_6,
        ATTACK_LU_7,

        ATTACK_LD_0 = 32,
        ATTACK_LD_1,
        ATTACK_LD_2,
        ATTACK_LD_3,
        ATTACK_LD_4,
        ATTACK_LD_5,
        ATTACK_LD_6,
        ATTACK_LD_7,

        /// <summary>
        /// Damaged-walk blocks of six follow directly after the attacks: down 88, left 94, up 100
        /// and right 106, ending at 111.
        /// </summary>
        MOVE_DMG_D_0 = 88,
        MOVE_DMG_D_1,
        MOVE_DMG_D_2,
        MOVE_DMG_D_3,
        MOVE_DMG_D_4,
        MOVE_DMG_D_5,

        MOVE_DMG_L_0 = 94,
        MOVE_DMG_L_1,
        MOVE_DMG_L_2,
        MOVE_DMG_L_3,
        MOVE_DMG_L_4,
        MOVE_DMG_L_5,

        MOVE_DMG_U_0 = 100,
        MOVE_DMG_U_1,
        MOVE_DMG_U_2,
        MOVE_DMG_U_3,
        MOVE_DMG_U_4,
        MOVE_DMG_U_5,

        MOVE_DMG_R_0 = 106,
        MOVE_DMG_R_1,
        MOVE_DMG_R_2,
        MOVE_DMG_R_3,
        MOVE_DMG_R_4,
        MOVE_DMG_R_5,

        /// <summary>
        /// These are aliases, not new patterns. DAMAGE_R equals MOVE_DMG_R_0 (106) and DAMAGE_L
        /// equals MOVE_DMG_L_0 (94), so the damage and stand-damage tables show the first
        /// damaged-walk pattern for that side.
        /// </summary>
        DAMAGE_R = 106,
        DAMAGE_L = 94,

        /// <summary>
        /// Death blocks hold seven indices each: down 112–118, left 119–125, up 126–132 and right
        /// 133–139. DEAD_R_6 at 139 is the highest value in the enum.
        /// </summary>
        DEAD_D_0 = 112,
        DEAD_D_1,
        DEAD_D_2,
        DEAD_D_3,
        DEAD_D_4,
        DEAD_D_5,
        DEAD_D_6,

        DEAD_L_0 = 119,
        DEAD_L_1,
        DEAD_L_2,
        DEAD_L_3,
        DEAD_L_4,
        DEAD_L_5,
        DEAD_L_6,

        DEAD_U_0 = 126,
        DEAD_U_1,
        DEAD_U_2,
        DEAD_U_3,
        DEAD_U_4,
        DEAD_U_5,
        DEAD_U_6,

        DEAD_R_0 = 133,
        DEAD_R_1,
        DEAD_R_2,
        DEAD_R_3,
        DEAD_R_4,
        DEAD_R_5,
        DEAD_R_6,
    };

    /// <summary>
    /// Each keyframe table below is paired with a _DURALATION field of the same prefix, and
    /// _animSet references both. Renaming or removing one side needs the matching change in
    /// _animSet. PICK_ANIM shows index 0 with a 0.5 duration in slot 0.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
    };
    private static float PICK_ANIM_DURALATION = 0.5f;


    /// <summary>
    /// STAND_R_ANIM and STAND_L_ANIM hold an identical single keyframe at index 0. They differ only
    /// in the _animSet slot they occupy, 1 and 2.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
    };
    private static float STAND_R_ANIM_DURALATION = 1.0f;

    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
    };
    private static float STAND_L_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Uses the same pattern as DAMAGE_R_ANIM (106), but with a 1.0 duration and a true flag in
    /// _animSet. DAMAGE_R_ANIM has 0.5 and false.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R),
    };
    private static float STAND_DMG_R_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Left-side counterpart of STAND_DMG_R_ANIM, at index 94, also with a 1.0 duration and a true
    /// flag.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L),
    };
    private static float STAND_DMG_L_ANIM_DURALATION = 1.0f;
    
    /// <summary>
    /// The F tables draw on the down-facing (D) pattern blocks. WALK_F_ANIM steps through indices 0
    /// to 5 at the walk times.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_D_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_D_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_D_5),
    };
    private static float WALK_F_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// The left, up and right walks use blocks 6–11, 12–17 and 18–23 with the same six times and
    /// the same 1.0 duration, so all four walk tables step in unison.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_L_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_L_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_L_5),
    };
    private static float WALK_L_ANIM_DURALATION = 1.0f;

    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_U_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_U_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_U_5),
    };
    private static float WALK_U_ANIM_DURALATION = 1.0f;

    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_R_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_R_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_R_5),
    };
    private static float WALK_R_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Only the eighth keyframe of each attack table passes a third argument of 1. If frames are
    /// added or removed, that argument stays on whichever entry it is written on, so it has to be
    /// moved by hand to keep it on the final frame.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_D_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_D_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_D_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_D_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_D_7, 1),
    };
    /// <summary>
    /// 8.0f * 0.05 = 0.4, the same value as ANIM_FRAME_ATK_8. The duration therefore ends exactly
    /// one step after the last keyframe at 0.35.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION = 8.0f * ANIM_FRAME_ATK_1;
    /// <summary>
    /// Matches ATACK_F_ANIM keyframe for keyframe, using block 32–39. The remaining six direction
    /// tables below differ from it only in their PAT block.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_LD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LD_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LD_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_LD_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_LD_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_LD_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_LD_7, 1),
    };
    private static float ATACK_LD_ANIM_DURALATION = 8.0f * ANIM_FRAME_ATK_1;

    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_L_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_L_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_L_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_L_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_L_7, 1),
    };
    private static float ATACK_L_ANIM_DURALATION = 8.0f * ANIM_FRAME_ATK_1;
    
    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_LU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LU_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LU_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_LU_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_LU_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_LU_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_LU_7, 1),
    };
    private static float ATACK_LU_ANIM_DURALATION = 8.0f * ANIM_FRAME_ATK_1;

    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_U_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_U_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_U_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_U_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_U_7, 1),
    };
    private static float ATACK_U_ANIM_DURALATION = 8.0f * ANIM_FRAME_ATK_1;
    
    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RU_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RU_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_RU_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_RU_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_RU_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_RU_7, 1),
    };
    private static float ATACK_RU_ANIM_DURALATION = 8.0f * ANIM_FRAME_ATK_1;
    
    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_R_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_R_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_R_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_R_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_R_7, 1),
    };
    private static float ATACK_R_ANIM_DURALATION = 8.0f * ANIM_FRAME_ATK_1;
    
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RD_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RD_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_4, (int)PAT.ATTACK_RD_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_5, (int)PAT.ATTACK_RD_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_6, (int)PAT.ATTACK_RD_6),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_7, (int)PAT.ATTACK_RD_7, 1),
    };
    private static float ATACK_RD_ANIM_DURALATION = 8.0f * ANIM_FRAME_ATK_1;
    
    /// <summary>
    /// Ready-stance tables alternate between the first and last attack pose of one direction. For F
    /// this is ATTACK_D_0 (24) at time 0 and ATTACK_D_7 (31) at 0.5, within a 1.0 duration.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int) PAT.ATTACK_D_7),
    };
    private static float ASTAND_F_ANIM_DURALATION = 1.0f;
    
    /// <summary>
    /// Same two-keyframe pattern on the left-down block, indices 32 and 39. The L, LU, U, RU, R and
    /// RD stances below use 40/47, 48/55, 56/63, 64/71, 72/79 and 80/87.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_LD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int) PAT.ATTACK_LD_7),
    };
    private static float ASTAND_LD_ANIM_DURALATION = 1.0f;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int) PAT.ATTACK_L_7),
    };
    private static float ASTAND_L_ANIM_DURALATION = 1.0f;
    
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_LU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int) PAT.ATTACK_LU_7),
    };
    private static float ASTAND_LU_ANIM_DURALATION = 1.0f;
    
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int) PAT.ATTACK_U_7),
    };
    private static float ASTAND_U_ANIM_DURALATION = 1.0f;
    
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_RU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int) PAT.ATTACK_RU_7),
    };
    private static float ASTAND_RU_ANIM_DURALATION = 1.0f;
    
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int) PAT.ATTACK_R_7),
    };
    private static float ASTAND_R_ANIM_DURALATION = 1.0f;
    
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int) PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, (int) PAT.ATTACK_RD_7),
    };
    private static float ASTAND_RD_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Single-keyframe hit poses with a 0.5 duration. DAMAGE_R_ANIM shows 106 and DAMAGE_L_ANIM
    /// shows 94, and both carry a false flag in _animSet.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_R),
    };
    private static float DAMAGE_R_ANIM_DURALATION = 0.5f;

    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.DAMAGE_L),
    };
    private static float DAMAGE_L_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Unlike the directional death tables, this one uses literal times 0.1 apart and names
    /// DEAD_D_0 at both 0.0 and 0.1. DEAD_D_1 therefore does not appear until 0.2, and only six of
    /// the seven down-death indices are shown (DEAD_D_0..DEAD_D_6 across eight keyframes). Its 0.8
    /// duration sits 0.1 after the last keyframe at 0.7, and no keyframe passes a third argument.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(0.0f, (int) PAT.DEAD_D_0),
        new Anim.SPRITE_KEYFRAME(0.1f, (int) PAT.DEAD_D_0),
        new Anim.SPRITE_KEYFRAME(0.2f, (int) PAT.DEAD_D_1),
        new Anim.SPRITE_KEYFRAME(0.3f, (int) PAT.DEAD_D_2),
        new Anim.SPRITE_KEYFRAME(0.4f, (int) PAT.DEAD_D_3),
        new Anim.SPRITE_KEYFRAME(0.5f, (int) PAT.DEAD_D_4),
        new Anim.SPRITE_KEYFRAME(0.6f, (int) PAT.DEAD_D_5),
        new Anim.SPRITE_KEYFRAME(0.7f, (int) PAT.DEAD_D_6),
    };
    private static float DEAD_ANIM_DURALATION = 0.8f;

    /// <summary>
    /// WIN_ANIM and SKIL_ANIM both show only index 0, the same pose as the stand and pick tables,
    /// with durations of 2.0 and 0.5 respectively.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
    };
    private static float WIN_ANIM_DURALATION = 2.0f;

    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0),
    };
    private static float SKIL_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Damaged walks reuse the walk times and the 1.0 duration with blocks 88, 94, 100 and 106. As
    /// with the other F tables, WALK_DMG_F_ANIM takes the down block.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_DMG_F_ANIM = 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_DMG_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_DMG_D_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_D_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_D_5),
    };
    private static float WALK_DMG_F_ANIM_DURALATION = 1.0f;


    private static Anim.SPRITE_KEYFRAME[] WALK_DMG_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_DMG_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_DMG_L_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_L_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_L_5),
    };
    private static float WALK_DMG_L_ANIM_DURALATION = 1.0f;


    private static Anim.SPRITE_KEYFRAME[] WALK_DMG_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_DMG_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_DMG_U_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_U_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_U_5),
    };
    private static float WALK_DMG_U_ANIM_DURALATION = 1.0f;


    private static Anim.SPRITE_KEYFRAME[] WALK_DMG_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_DMG_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_DMG_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_DMG_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_DMG_R_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_4, (int)PAT.MOVE_DMG_R_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_5, (int)PAT.MOVE_DMG_R_5),
    };
    private static float WALK_DMG_R_ANIM_DURALATION = 1.0f;

    /// <summary>
    /// Directional death tables step through a seven-index block at 0.12 spacing. Their seventh
    /// keyframe carries a third argument of 1, just as the eighth attack keyframe does.
    /// ANIM_FRAME_DEAD_7 (0.84) as the duration leaves one full 0.12 step after that last keyframe.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_F_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_D_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_D_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_D_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_D_6, 1),
    };
    private static float DEAD_F_ANIM_DURALATION = ANIM_FRAME_DEAD_7;

    /// <summary>
    /// Left death uses block 119–125. The up and right tables below use 126–132 and 133–139 with
    /// identical times, flag placement and duration.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_L_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_L_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_L_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_L_6, 1),
    };
    private static float DEAD_L_ANIM_DURALATION = ANIM_FRAME_DEAD_7;

    private static Anim.SPRITE_KEYFRAME[] DEAD_U_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_U_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_U_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_U_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_U_6, 1),
    };
    private static float DEAD_U_ANIM_DURALATION = ANIM_FRAME_DEAD_7;

    private static Anim.SPRITE_KEYFRAME[] DEAD_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_0, (int)PAT.DEAD_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_1, (int)PAT.DEAD_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_2, (int)PAT.DEAD_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_3, (int)PAT.DEAD_R_3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_4, (int)PAT.DEAD_R_4),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_5, (int)PAT.DEAD_R_5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_DEAD_6, (int)PAT.DEAD_R_6, 1),
    };
    private static float DEAD_R_ANIM_DURALATION = ANIM_FRAME_DEAD_7;

    /// <summary>
    /// The public set holds 38 entries, indices 0–37, in this order: pick 0, stands 1–2,
    /// stand-damage 3–4, walks 5–8, attacks 9–16, damage 17–18, DEAD_ANIM 19, win 20, skill 21,
    /// ready-stances 22–29, damaged walks 30–33 and directional deaths 34–37. Within each
    /// directional group the entries follow ascending PAT block order. The boolean is true for
    /// pick, stand, stand-damage, walk, ready-stance and damaged-walk entries, and false for all
    /// others. Code that picks entries by position depends on this order, so inserting an entry
    /// renumbers every later one.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = 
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
        new Anim.SPRITE_ANIMATION(WALK_DMG_F_ANIM, WALK_DMG_F_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(WALK_DMG_L_ANIM, WALK_DMG_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(WALK_DMG_U_ANIM, WALK_DMG_U_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(WALK_DMG_R_ANIM, WALK_DMG_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(DEAD_F_ANIM, DEAD_F_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(DEAD_L_ANIM, DEAD_L_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(DEAD_U_ANIM, DEAD_U_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(DEAD_R_ANIM, DEAD_R_ANIM_DURALATION, false),
    };
}
