/*
 * Defines the keyframe lists and lengths of every action for one unit type and packs them into the
 * public static _animSet array, which other code indexes to pick sheet cells over time. Each
 * keyframe pairs a time in seconds with a cell index from PAT. Each _animSet entry pairs a key
 * list with its total length and a flag. All members are static and built once when the type is
 * first used. Static field initializers run in textual order, so the key arrays and length fields
 * must stay above _animSet, or it would capture nulls and zero lengths.
 */
using System;

/// <summary>
/// Animation table of the drifting dark cloud, a free-roaming flyer like the raptores. The sheet
/// has rows of four cells (cell = column * Anim.X + row * Anim.Y): walk D, U, R, L in rows 0-3,
/// attack D, U, R, L, RU, RD, LU, LD in rows 4-11, and damage D, U, R, L in row 12. _animSet is
/// read by position (see ResUnitSprite.EAnim), so its order is part of the contract.
/// </summary>
public class ResUnitSprite_darkcloudsdrifting
{
    /// <summary>
    /// Key times of one-cell and two-cell actions: single-cell entries use only STAND_0, and the
    /// ready stances switch to their second cell at STAND_1, halfway through their 1 s length.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0f;
    private const float ANIM_FRAME_STAND_1 = 0.5f;

    /// <summary>
    /// Walk keys are 0.1 s apart; MOV_4 is never a key time but serves as the walk length, so the
    /// fourth cell, keyed at 0.3, also shows for 0.1 s before the cycle ends.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0f;
    private const float ANIM_FRAME_MOV_1 = 0.1f;
    private const float ANIM_FRAME_MOV_2 = 0.2f;
    private const float ANIM_FRAME_MOV_3 = 0.3f;
    private const float ANIM_FRAME_MOV_4 = 0.4f;

    /// <summary>
    /// Attack keys follow the same 0.1 s step, and ATK_4 is the attack length: four cells at 0,
    /// 0.1, 0.2 and 0.3 over 0.4 s.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0f;
    private const float ANIM_FRAME_ATK_1 = 0.1f;
    private const float ANIM_FRAME_ATK_2 = 0.2f;
    private const float ANIM_FRAME_ATK_3 = 0.3f;
    private const float ANIM_FRAME_ATK_4 = 0.4f;

    /// <summary>
    /// Cell indices into the sheet, computed from column and row. Two names may share a value,
    /// which C# allows, as STAND_0 and MOVE_D_0 do.
    /// </summary>
    private enum PAT : Int32
    {
        /// <summary>
        /// The idle pose is the first walk-down cell, so every stand, pick, win and skill entry
        /// shows that same cell.
        /// </summary>
        STAND_0 = Anim.X * 0 + Anim.Y * 0,
        MOVE_D_0 = Anim.X * 0 + Anim.Y * 0,
        MOVE_D_1 = Anim.X * 1 + Anim.Y * 0,
        MOVE_D_2 = Anim.X * 2 + Anim.Y * 0,
        MOVE_D_3 = Anim.X * 3 + Anim.Y * 0,
        /// <summary>
        /// Up is row 1, right row 2 and left row 3, so the walk rows run D, U, R, L in the sheet.
        /// </summary>
        MOVE_U_0 = Anim.X * 0 + Anim.Y * 1,
        MOVE_U_1 = Anim.X * 1 + Anim.Y * 1,
        MOVE_U_2 = Anim.X * 2 + Anim.Y * 1,
        MOVE_U_3 = Anim.X * 3 + Anim.Y * 1,
        MOVE_R_0 = Anim.X * 0 + Anim.Y * 2,
        MOVE_R_1 = Anim.X * 1 + Anim.Y * 2,
        MOVE_R_2 = Anim.X * 2 + Anim.Y * 2,
        MOVE_R_3 = Anim.X * 3 + Anim.Y * 2,
        MOVE_L_0 = Anim.X * 0 + Anim.Y * 3,
        MOVE_L_1 = Anim.X * 1 + Anim.Y * 3,
        MOVE_L_2 = Anim.X * 2 + Anim.Y * 3,
        MOVE_L_3 = Anim.X * 3 + Anim.Y * 3,
        /// <summary>
        /// Rows 4-7 hold the straight attacks and rows 8-11 the diagonals; ATTACK_RU_2, for
        /// example, points at column 2 of row 8.
        /// </summary>
        ATTACK_D_0 = Anim.X * 0 + Anim.Y * 4,
        ATTACK_D_1 = Anim.X * 1 + Anim.Y * 4,
        ATTACK_D_2 = Anim.X * 2 + Anim.Y * 4,
        ATTACK_D_3 = Anim.X * 3 + Anim.Y * 4,
        ATTACK_U_0 = Anim.X * 0 + Anim.Y * 5,
        ATTACK_U_1 = Anim.X * 1 + Anim.Y * 5,
        ATTACK_U_2 = Anim.X * 2 + Anim.Y * 5,
        ATTACK_U_3 = Anim.X * 3 + Anim.Y * 5,
        ATTACK_R_0 = Anim.X * 0 + Anim.Y * 6,
        ATTACK_R_1 = Anim.X * 1 + Anim.Y * 6,
        ATTACK_R_2 = Anim.X * 2 + Anim.Y * 6,
        ATTACK_R_3 = Anim.X * 3 + Anim.Y * 6,
        ATTACK_L_0 = Anim.X * 0 + Anim.Y * 7,
        ATTACK_L_1 = Anim.X * 1 + Anim.Y * 7,
        ATTACK_L_2 = Anim.X * 2 + Anim.Y * 7,
        ATTACK_L_3 = Anim.X * 3 + Anim.Y * 7,
        ATTACK_RU_0 = Anim.X * 0 + Anim.Y * 8,
        ATTACK_RU_1 = Anim.X * 1 + Anim.Y * 8,
        ATTACK_RU_2 = Anim.X * 2 + Anim.Y * 8,
        ATTACK_RU_3 = Anim.X * 3 + Anim.Y * 8,
        ATTACK_RD_0 = Anim.X * 0 + Anim.Y * 9,
        ATTACK_RD_1 = Anim.X * 1 + Anim.Y * 9,
        ATTACK_RD_2 = Anim.X * 2 + Anim.Y * 9,
        ATTACK_RD_3 = Anim.X * 3 + Anim.Y * 9,
        ATTACK_LU_0 = Anim.X * 0 + Anim.Y * 10,
        ATTACK_LU_1 = Anim.X * 1 + Anim.Y * 10,
        ATTACK_LU_2 = Anim.X * 2 + Anim.Y * 10,
        ATTACK_LU_3 = Anim.X * 3 + Anim.Y * 10,
        ATTACK_LD_0 = Anim.X * 0 + Anim.Y * 11,
        ATTACK_LD_1 = Anim.X * 1 + Anim.Y * 11,
        ATTACK_LD_2 = Anim.X * 2 + Anim.Y * 11,
        ATTACK_LD_3 = Anim.X * 3 + Anim.Y * 11,
        /// <summary>
        /// Damage has one cell per direction, set side by side in row 12 instead of one row per
        /// direction.
        /// </summary>
        DAMAGE_D = Anim.X * 0 + Anim.Y * 12,
        DAMAGE_U = Anim.X * 1 + Anim.Y * 12,
        DAMAGE_R = Anim.X * 2 + Anim.Y * 12,
        DAMAGE_L = Anim.X * 3 + Anim.Y * 12,
    }

    /// <summary>
    /// Pick shows the idle cell only, for 0.5 s.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    private static float PICK_ANIM_DURALATION = 0.5F;
    /// <summary>
    /// Right and left idle both point at STAND_0; nothing in this table tells the two facings
    /// apart.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    private static float STAND_R_ANIM_DURALATION = 1F;
    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    private static float STAND_L_ANIM_DURALATION = 1F;
    /// <summary>
    /// Stand-while-damaged holds the side damage cell for a 1 s length, while the DAMAGE entries
    /// further down use the same cells for 0.5 s.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_R), };
    private static float STAND_DMG_R_ANIM_DURALATION = 1F;
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_L), };
    private static float STAND_DMG_L_ANIM_DURALATION = 1F;
    /// <summary>
    /// F walks use the down row. Walk entries appear in _animSet as F, L, U, R, not in the sheet's
    /// D, U, R, L row order, so F is index 5 and L is index 6.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_D_3),
    };
    /// <summary>
    /// A length of 0.4 s makes one walk cycle four cells of 0.1 s each.
    /// </summary>
    private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_4;
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_L_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_L_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_L_3),
    };
    private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_4;
    /// <summary>
    /// Up walk uses row 1 and sits at index 7 in _animSet.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_U_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_U_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_U_3),
    };
    private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_4;
    /// <summary>
    /// Right walk uses row 2 and is the last walk entry, at index 8.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, (int)PAT.MOVE_R_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, (int)PAT.MOVE_R_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3, (int)PAT.MOVE_R_3),
    };
    private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_4;
    /// <summary>
    /// The last key of every attack carries the trigger 1: the hit lands there.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_D_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_D_3, 1),
    };
    /// <summary>
    /// The trigger key sits at 0.3, so it comes 0.1 s before the 0.4 s length runs out.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_4;
    /// <summary>
    /// Attack entries run F, LD, L, LU, U, RU, R, RD, a turn around the compass that starts
    /// downward. The ready stances below keep the same order, both here and in _animSet.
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
    /// <summary>
    /// RD closes the attack ring at index 16, just before DAMAGE_R at 17.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[] {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, (int)PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RD_2),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RD_3, 1),
    };
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_4;
    /// <summary>
    /// Damage holds one cell for 0.5 s, shorter than the 1 s stand-damage entries above.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_R), };
    private static float DAMAGE_R_ANIM_DURALATION = 0.5F;
    /// <summary>
    /// Left damage sits at index 18; the death entry after it reuses the same cell.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_L), };
    private static float DAMAGE_L_ANIM_DURALATION = 0.5F;
    /// <summary>
    /// Death has no cell of its own: it shows the left damage cell for 1.2 s.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.DAMAGE_L), };
    private static float DEAD_ANIM_DURALATION = 1.2F;
    /// <summary>
    /// Win shows the idle cell for 2 s, the longest length in the table.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    private static float WIN_ANIM_DURALATION = 2.0F;
    /// <summary>
    /// Skill shows the idle cell for 0.5 s.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.STAND_0), };
    private static float SKIL_ANIM_DURALATION = 0.5F;
    /// <summary>
    /// Ready stance: first and last attack cell of the direction, 0.5 s each.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_D_0), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_D_3), };
    /// <summary>
    /// One second per ready cycle: ATTACK_D_0 from 0 to 0.5 s, then ATTACK_D_3 until 1 s.
    /// </summary>
    private static float ASTAND_F_ANIM_DURALATION = 1F;
    /// <summary>
    /// Each diagonal stance takes both cells from its own attack row; LD, for example, uses row 11.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_LD_0), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_LD_3), };
    private static float ASTAND_LD_ANIM_DURALATION = 1F;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_L_0), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_L_3), };
    private static float ASTAND_L_ANIM_DURALATION = 1F;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_LU_0), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_LU_3), };
    private static float ASTAND_LU_ANIM_DURALATION = 1F;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_U_0), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_U_3), };
    private static float ASTAND_U_ANIM_DURALATION = 1F;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_RU_0), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_RU_3), };
    private static float ASTAND_RU_ANIM_DURALATION = 1F;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_R_0), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_R_3), };
    private static float ASTAND_R_ANIM_DURALATION = 1F;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[] { new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, (int)PAT.ATTACK_RD_0), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, (int)PAT.ATTACK_RD_3), };
    /// <summary>
    /// The RD ready stance is the last entry, index 29.
    /// </summary>
    private static float ASTAND_RD_ANIM_DURALATION = 1F;

    /// <summary>
    /// Thirty entries with fixed positions: 0 pick, 1-2 stand R/L, 3-4 stand damage R/L, 5-8 walk,
    /// 9-16 attacks, 17-18 damage R/L, 19 dead, 20 win, 21 skill, 22-29 ready stances. The third
    /// argument is true for stand, walk and ready entries and false for attack, damage, dead, win
    /// and skill. Adding or moving an entry shifts every later index.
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
