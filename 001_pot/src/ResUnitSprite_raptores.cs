/*
 * Defines fixed animation data for one sprite sheet as static tables. Each table is a list of
 * keyframes, where each keyframe pairs a time with a cell index taken from the private PAT enum.
 * Each table is then bundled with a duration and a boolean into the public _animSet array. Nothing
 * is computed beyond static initialisation, and every table is reached through _animSet by
 * position. C# runs static field initialisers in declaration order, so the tables and their
 * durations must stay declared above _animSet.
 */
using System;

/// <summary>
/// Has only static members and no instance state, so all access goes through the static _animSet
/// field.
/// </summary>
public class ResUnitSprite_raptores
{
    private const float ANIM_FRAME_0 = 0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1f;
    /// <summary>
    /// ANIM_FRAME_STAND_0 is the start time of every single-keyframe table and the first keyframe
    /// of each ASTAND table. ANIM_FRAME_STAND_1 (0.5) is the second ASTAND keyframe, the midpoint
    /// of their 1.0 duration. The literal 0 is converted implicitly from int to float.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1f;
    private const float ANIM_FRAME_MOV_RATE = 1f;

    /// <summary>
    /// Walk timing: the walk tables use the first four constants as keyframe times, 0.1 apart.
    /// ANIM_FRAME_MOV_4 is used as the duration instead, so the span after the last keyframe (0.4 −
    /// 0.3 = 0.1) matches the spacing between keyframes.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0f;
    private const float ANIM_FRAME_MOV_1 = 0.1f;
    private const float ANIM_FRAME_MOV_2 = 0.2f;
    private const float ANIM_FRAME_MOV_3 = 0.3f;
    private const float ANIM_FRAME_MOV_4 = 0.4f;

    /// <summary>
    /// Attack timing follows the same scheme as walk timing: keyframes at 0, 0.1, 0.2 and 0.3, with
    /// ANIM_FRAME_ATK_4 (0.4) taken as the duration of every attack table.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0f;
    private const float ANIM_FRAME_ATK_1 = 0.1f;
    private const float ANIM_FRAME_ATK_2 = 0.2f;
    private const float ANIM_FRAME_ATK_3 = 0.3f;
    private const float ANIM_FRAME_ATK_4 = 0.4f;

    private const float ANIM_FRAME_ATK2_0 = 0f;
    private const float ANIM_FRAME_ATK2_1 = 0.08f;
    private const float ANIM_FRAME_ATK2_2 = 0.16f;
    private const float ANIM_FRAME_ATK2_3 = 0.24f;
    private const float ANIM_FRAME_ATK2_4 = 0.32f;
    private const float ANIM_FRAME_ATK2_5 = 0.4f;

    /// <summary>
    /// Cell indices into the sheet, cast to int when building keyframes. Walk and attack cells come
    /// in blocks of four consecutive values, one block per direction, so block n starts at 4 * n.
    /// For example, ATTACK_RU is the ninth block (n = 8), giving ATTACK_RU_0 = 4 * 8 = 32.
    /// </summary>
    private enum PAT : Int32
    {
        /// <summary>
        /// STAND_0 has the same value as MOVE_D_0, which C# allows in an enum. Every table built
        /// from STAND_0 therefore shows the first down-walk cell, and changing one value without
        /// the other separates them.
        /// </summary>
        STAND_0 = 0,

        MOVE_D_0 = 0,
        MOVE_D_1 = 1,
        MOVE_D_2 = 2,
        MOVE_D_3 = 3,

        MOVE_U_0 = 4,
        MOVE_U_1 = 5,
        MOVE_U_2 = 6,
        MOVE_U_3 = 7,

        MOVE_R_0 = 8,
        MOVE_R_1 = 9,
        MOVE_R_2 = 10,
        MOVE_R_3 = 11,

        MOVE_L_0 = 12,
        MOVE_L_1 = 13,
        MOVE_L_2 = 14,
        MOVE_L_3 = 15,

        /// <summary>
        /// Attack blocks start at 16, straight after the four walk blocks. Their order is D, U, R,
        /// L, then the diagonals RU, RD, LU, LD.
        /// </summary>
        ATTACK_D_0 = 16,
        ATTACK_D_1 = 17,
        ATTACK_D_2 = 18,
        ATTACK_D_3 = 19,

        ATTACK_U_0 = 20,
        ATTACK_U_1 = 21,
        ATTACK_U_2 = 22,
        ATTACK_U_3 = 23,

        ATTACK_R_0 = 24,
        ATTACK_R_1 = 25,
        ATTACK_R_2 = 26,
        ATTACK_R_3 = 27,

        ATTACK_L_0 = 28,
        ATTACK_L_1 = 29,
        ATTACK_L_2 = 30,
        ATTACK_L_3 = 31,

        ATTACK_RU_0 = 32,
        ATTACK_RU_1 = 33,
        ATTACK_RU_2 = 34,
        ATTACK_RU_3 = 35,

        ATTACK_RD_0 = 36,
        ATTACK_RD_1 = 37,
        ATTACK_RD_2 = 38,
        ATTACK_RD_3 = 39,

        ATTACK_LU_0 = 40,
        ATTACK_LU_1 = 41,
        ATTACK_LU_2 = 42,
        ATTACK_LU_3 = 43,

        ATTACK_LD_0 = 44,
        ATTACK_LD_1 = 45,
        ATTACK_LD_2 = 46,
        ATTACK_LD_3 = 47,

        /// <summary>
        /// Damage cells are single cells, one per direction, placed directly after the last attack
        /// block. This makes 51 the highest index in this layout.
        /// </summary>
        DAMAGE_D = 48,
        DAMAGE_U = 49,
        DAMAGE_R = 50,
        DAMAGE_L = 51,
    }
    /// <summary>
    /// One keyframe showing cell 0 from time 0, run for 0.5. With a single keyframe the duration
    /// changes only how long the table runs, not what is shown.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    private static float PICK_ANIM_DURALATION = 0.5F;
    /// <summary>
    /// The right and left stand tables are identical, both cell 0 at time 0. Only their slots in
    /// _animSet tell them apart.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    /// <summary>
    /// 1 * (1.0F / 1.0F) evaluates to 1.0, the same value used by every stand, stand-damage and
    /// ASTAND duration.
    /// </summary>
    private static float STAND_R_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    private static float STAND_L_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    /// <summary>
    /// Uses the same DAMAGE_R cell as DAMAGE_R_ANIM, but with duration 1.0 and a true flag in
    /// _animSet. DAMAGE_R_ANIM has 0.5 and false.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_R), };
    private static float STAND_DMG_R_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_L), };
    private static float STAND_DMG_L_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    /// <summary>
    /// The F walk uses the MOVE_D cells 0 to 3, at times 0, 0.1, 0.2 and 0.3 respectively.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_D_3),
    };
    /// <summary>
    /// Taken from ANIM_FRAME_MOV_4 (0.4), one 0.1 step past the last keyframe.
    /// </summary>
    private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_4;
    /// <summary>
    /// The left walk uses cells 12 to 15. _animSet lists the walk tables in the order F, L, U, R,
    /// while the PAT blocks run D, U, R, L, so cell blocks and array slots do not line up.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_L_3),
    };
    private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_4;
    /// <summary>
    /// The up walk uses cells 4 to 7 with the same 0.1 spacing as the other walk tables.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_U_3),
    };
    private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_4;
    /// <summary>
    /// The right walk uses cells 8 to 11. It sits last among the walk tables in _animSet (slot 8)
    /// even though its PAT block comes third.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_R_3),
    };
    private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_4;
    /// <summary>
    /// The F attack uses ATTACK_D cells 16 to 19. In every attack table the last keyframe passes a
    /// third argument of 1, which no other keyframe in this class passes.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_D_3, 1),
    };
    /// <summary>
    /// Taken from ANIM_FRAME_ATK_4 (0.4), one 0.1 step past the final attack keyframe at 0.3.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_4;
    /// <summary>
    /// Attack tables are declared, and placed in _animSet, in compass order: down, down-left, left,
    /// up-left, up, up-right, right, down-right. This order differs from the PAT block order, so
    /// each table names its own block explicitly; for example, LD uses 44 to 47.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_LD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LD_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LD_3, 1),
    };
    private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_4;
    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_L_3, 1),
    };
    private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_4;
    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_LU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LU_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LU_3, 1),
    };
    private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_4;
    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_U_3, 1),
    };
    private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_4;
    /// <summary>
    /// The up-right attack uses cells 32 to 35, the ninth PAT block.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RU_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RU_3, 1),
    };
    private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_4;
    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_R_3, 1),
    };
    private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_4;
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RD_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RD_3, 1),
    };
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_4;
    /// <summary>
    /// Two keyframes: the first front attack cell (16) at time 0 and the last (19) at 0.5, within a
    /// 1.0 duration. Each ASTAND table repeats this pattern with its own direction's first and last
    /// attack cells.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_D_3),
    };
    private static float ASTAND_F_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    /// <summary>
    /// Down-left variant: cell 44 at 0, cell 47 at 0.5.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_LD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_LD_3),
    };
    private static float ASTAND_LD_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_L_3),
    };
    private static float ASTAND_L_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_LU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_LU_3),
    };
    private static float ASTAND_LU_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_U_3),
    };
    private static float ASTAND_U_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_RU_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_RU_3),
    };
    private static float ASTAND_RU_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    /// <summary>
    /// Right variant: cell 24 at 0, cell 27 at 0.5.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_R_3),
    };
    private static float ASTAND_R_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_RD_3),
    };
    private static float ASTAND_RD_ANIM_DURALATION = 1 * (1.0F / 1.0F);
    /// <summary>
    /// A single keyframe on the right damage cell (50).
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_R), };
    /// <summary>
    /// The 0.5 duration is half that of STAND_DMG_R_ANIM, which shows the same cell.
    /// </summary>
    private static float DAMAGE_R_ANIM_DURALATION = 0.5F;
    /// <summary>
    /// A single keyframe on the left damage cell (51), with the same 0.5 duration as the right one.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_L), };
    private static float DAMAGE_L_ANIM_DURALATION = 0.5F;
    /// <summary>
    /// The DEAD, WIN and SKIL tables all show cell 0 only. They differ from each other and from
    /// PICK only in duration and position.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    /// <summary>
    /// 1.2 is the only duration above 1.0 apart from WIN's 2.0.
    /// </summary>
    private static float DEAD_ANIM_DURALATION = 1.2F;
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    private static float WIN_ANIM_DURALATION = 2.0F;
    /// <summary>
    /// Same single cell as PICK and with the same 0.5 duration, but its flag in _animSet is false
    /// where PICK's is true.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    private static float SKIL_ANIM_DURALATION = 0.5F;
    /// <summary>
    /// Thirty entries, addressed by position: 0 pick; 1–2 stand R/L; 3–4 stand-damage R/L; 5–8 walk
    /// F/L/U/R; 9–16 attack in compass order; 17–18 damage R/L; 19 dead; 20 win; 21 skill; 22–29
    /// attack-stand in the same compass order as 9–16. The third argument is true for pick, stand,
    /// stand-damage, walk and attack-stand, and false for the rest. Inserting or reordering entries
    /// shifts every later index. Declaring this field above the tables would make its initialiser
    /// read them before they are assigned, capturing null.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
    {
        new Anim.SPRITE_ANIMATION( PICK_ANIM, PICK_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( DEAD_ANIM, DEAD_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( WIN_ANIM, WIN_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( SKIL_ANIM, SKIL_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION( ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION( ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),
    };
}
