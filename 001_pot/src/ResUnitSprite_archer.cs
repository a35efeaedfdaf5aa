/*
 * Holds the fixed sprite animation tables for one unit as static data: each table pairs keyframe
 * position values with sprite indices and has its own duration value. PICK, STAND, STAND_DMG,
 * WALK, ATACK, ASTAND, DAMAGE, DEAD, WIN and SKIL tables are built first, then gathered into the
 * public _animSet array. The class has no methods and no instance state. C# runs static field
 * initializers from top to bottom, so every table and duration must stay declared above _animSet.
 */
using UnityEngine;

public class ResUnitSprite_archer  {
    /// <summary>
    /// Shared position values for the pick, stand and damage tables; ANIM_FRAME_1 (0.5) is the
    /// second stand keyframe and is also used as the whole duration of the single-keyframe PICK and
    /// DAMAGE tables.
    /// </summary>
    private const float ANIM_FRAME_0 = 0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1f;
    /// <summary>
    /// Stand-family positions: keyframes at 0 and 0.5 with a duration of 1, so the two sprites
    /// split the cycle into equal halves. The ASTAND tables use these too.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0f;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1f;
    private const float ANIM_FRAME_MOV_RATE = 1f;
    /// <summary>
    /// Walk positions: two keyframes at 0 and 0.2 against a 0.4 duration, again an even split, only
    /// faster than standing.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0f;
    private const float ANIM_FRAME_MOV_1 = 0.2f;
    private const float ANIM_FRAME_MOV_2 = 0.4f;
    /// <summary>
    /// Attack positions: three keyframes at 0.075, 0.125 and 0.25 with a 0.45 duration. Unlike
    /// every other table, the first keyframe is not at 0. The gaps are 0.05, then 0.125, then 0.2
    /// from the last keyframe to the end.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.075f;
    private const float ANIM_FRAME_ATK_1 = 0.125f;
    private const float ANIM_FRAME_ATK_2 = 0.25f;
    private const float ANIM_FRAME_ATK_3 = 0.45f;

    #region frame of pick
    /// <summary>
    /// Only one keyframe, sprite 0, with a duration of 0.5, so the sprite index never changes
    /// during this table.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
        };
    private static float PICK_ANIM_DURALATION = ANIM_FRAME_1;

    #endregion

    #region frame of stand
    /// <summary>
    /// The R and L stand tables each alternate two neighbouring sprites: 1 and 2 for R, 3 and 4 for
    /// L. STAND_R's first sprite (1) reappears in the WIN table.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 1),
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 2),
        };
    private static float STAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 3),
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 4),
        };
    private static float STAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Same timing as the plain stand tables, but with sprites 47/48 and 49/50. Those indices sit
    /// outside the 1–38 range used by the other per-direction tables.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 47),
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 48),
        };
    private static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 49),
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 50),
        };
    private static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    #endregion

    #region frame of walk 
    /// <summary>
    /// Four walk tables (F, L, U, R) each use two consecutive sprites, covering indices 5 through
    /// 12 in that order. Their first sprites (5, 7, 9, 11) are reused by WIN and SKIL.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6),
    };
    private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_2;


    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8),
    };
    private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9),
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10),
        };
    private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11),
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12),
        };
    private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    #endregion
    #region frame of attack
    /// <summary>
    /// Eight attack tables (F, LD, L, LU, U, RU, R, RD) each take three consecutive sprites,
    /// covering 13 through 36. Only the last keyframe of each table gets the extra third argument
    /// 1. The ASTAND and SKIL tables borrow these same indices, so renumbering them means editing
    /// those tables as well.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15,1),
    };
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;


    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18,1),
    };
    private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21,1),
    };
    private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24,1),
    };
    private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27,1),
    };
    private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30,1),
    };
    private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33,1),
    };
    private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;

        
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36,1),
    };
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    #endregion

    #region frame of attack stand
    /// <summary>
    /// Each ASTAND table reuses the first and last sprite of the matching ATACK table and skips the
    /// middle one. For example, ATACK_F has 13, 14, 15 and ASTAND_F has 13, 15. The timing is the
    /// 0/0.5 stand timing with a duration of 1.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15),
    };
    private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;


    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18),
    };
    private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21),
    };
    private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24),
    };
    private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27),
    };
    private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30),
    };
    private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33),
    };
    private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

        
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36),
    };
    private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    #endregion
     

    #region frame of damage
    /// <summary>
    /// One keyframe per side (37 for R, 38 for L) held for 0.5. In _animSet these tables are
    /// labelled RUN_DMG, while the two-keyframe standing variants are STAND_DMG.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37),
        };
    private static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;
        
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
            new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38),
        };
    private static float DAMAGE_L_ANIM_DURALATION =ANIM_FRAME_1;
    #endregion
      
    #region frame of dead
    /// <summary>
    /// Eighteen keyframes at steps of 0.1 advance the sprite index by one each time, from 0 to 17.
    /// A keyframe's position is always its index times 0.1. These indices overlap the pick, stand
    /// and walk numbers.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(0.0f, 0),      new Anim.SPRITE_KEYFRAME(0.1f, 1),
        new Anim.SPRITE_KEYFRAME(0.2f, 2),      new Anim.SPRITE_KEYFRAME(0.3f, 3),
        new Anim.SPRITE_KEYFRAME(0.4f, 4),      new Anim.SPRITE_KEYFRAME(0.5f, 5),
        new Anim.SPRITE_KEYFRAME(0.6f, 6),      new Anim.SPRITE_KEYFRAME(0.7f, 7),
        new Anim.SPRITE_KEYFRAME(0.8f, 8),      new Anim.SPRITE_KEYFRAME(0.9f, 9),
        new Anim.SPRITE_KEYFRAME(1f, 10),       new Anim.SPRITE_KEYFRAME(1.1f, 11),
        new Anim.SPRITE_KEYFRAME(1.2f, 12),     new Anim.SPRITE_KEYFRAME(1.3f, 13),
        new Anim.SPRITE_KEYFRAME(1.4f, 14),     new Anim.SPRITE_KEYFRAME(1.5f, 15),
        new Anim.SPRITE_KEYFRAME(1.6f, 16),     new Anim.SPRITE_KEYFRAME(1.7f, 17),
    };
    /// <summary>
    /// Set to 1.8 so that the last keyframe at 1.7 gets the same 0.1 span as every earlier one.
    /// </summary>
    private static float DEAD_ANIM_DURALATION = 1.8f;
    #endregion

    #region frame of win
    /// <summary>
    /// Keyframes sit about 0.0333 apart. The sprite sequence 5, 3, 7, 22, 9, 28, 11, 1 runs twice.
    /// These are the first sprites of WALK_F, STAND_L, WALK_L, ATACK_LU, WALK_U, ATACK_RU, WALK_R
    /// and STAND_R. Next comes sprite 5 with the third argument 0.25f, then 5, 13, 14 and 15 at
    /// wider gaps, ending on 5 at 1.0.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(0.0f, 5),      new Anim.SPRITE_KEYFRAME(0.0333333351f, 3),
        new Anim.SPRITE_KEYFRAME(0.06666667f, 7),      new Anim.SPRITE_KEYFRAME(0.10000001f, 22),
        new Anim.SPRITE_KEYFRAME(0.13333334f, 9),      new Anim.SPRITE_KEYFRAME(0.16666667f, 28),
        new Anim.SPRITE_KEYFRAME(0.20000002f, 11),      new Anim.SPRITE_KEYFRAME(0.23333335f, 1),
        new Anim.SPRITE_KEYFRAME(0.26666668f, 5),      new Anim.SPRITE_KEYFRAME(0.3f, 3),
        new Anim.SPRITE_KEYFRAME(0.33333334f, 7),      new Anim.SPRITE_KEYFRAME(0.36666667f, 22),
        new Anim.SPRITE_KEYFRAME(0.40000004f,      9 ),      new Anim.SPRITE_KEYFRAME(0.43333337f, 28),
        new Anim.SPRITE_KEYFRAME(0.4666667f, 11),      new Anim.SPRITE_KEYFRAME(0.5f, 1),
        new Anim.SPRITE_KEYFRAME(0.53333336f, 5,0.25f), new Anim.SPRITE_KEYFRAME(0.6333334f, 5),
        new Anim.SPRITE_KEYFRAME(0.73333335f, 13),      new Anim.SPRITE_KEYFRAME(0.9333334f, 14),
        new Anim.SPRITE_KEYFRAME(0.9666667f, 15),      new Anim.SPRITE_KEYFRAME(1.0f, 5),
    }; 
    /// <summary>
    /// The duration is 2 while the last keyframe is at 1.0, so the final keyframe (sprite 5) covers
    /// the whole second half of the table.
    /// </summary>
    private static float WIN_ANIM_DURALATION = 2f;
    #endregion

    #region frame of skill

    /// <summary>
    /// Runs through sprites taken from the ATACK tables about 0.0333 apart: 15, 13, 16, 20, 23, 30,
    /// 33, 36. It then shows 5 at 0.2667, 5 again with the third argument 0.25f at 0.3, and 15 at
    /// 0.3667.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(0.0f,15),	new Anim.SPRITE_KEYFRAME(0.033333335f,13),
        new Anim.SPRITE_KEYFRAME(0.06666667f,16), new Anim.SPRITE_KEYFRAME(0.10000001f,20),
        new Anim.SPRITE_KEYFRAME(0.13333334f,23), new Anim.SPRITE_KEYFRAME(0.16666667f,30),
        new Anim.SPRITE_KEYFRAME(0.20000002f,33),	new Anim.SPRITE_KEYFRAME(0.23333335f,36),
        new Anim.SPRITE_KEYFRAME(0.26666668f,5), new Anim.SPRITE_KEYFRAME(0.3f,5,0.25f),
        new Anim.SPRITE_KEYFRAME(0.36666667f,15), 
    };
    /// <summary>
    /// The last keyframe, sprite 15 at 0.3667, covers the remaining 0.1333 up to this 0.5 duration.
    /// </summary>
    private static float SKIL_ANIM_DURALATION = 0.5f;

	#endregion

    #region frame of animation
    /// <summary>
    /// Public static array of 30 animations. Each entry's trailing comment names its slot: 0 PICK,
    /// 1–4 stand, 5–8 walk, 9–16 attack, 17–18 damage, 19 DIE, 20 WIN, 21 SKIL, 22–29 ASTAND. The
    /// ASTAND entries come after SKIL, not next to the attacks. Any code that reads this array by
    /// index depends on this order, so add new entries at the end. The third argument is true for
    /// stand, STAND_DMG, walk and ASTAND entries, and false for attack, damage, DIE, WIN and SKIL.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]
    {
        new Anim.SPRITE_ANIMATION(PICK_ANIM,PICK_ANIM_DURALATION,true),//PICK
        new Anim.SPRITE_ANIMATION(STAND_R_ANIM,STAND_R_ANIM_DURALATION,true),//STAND_R
        new Anim.SPRITE_ANIMATION(STAND_L_ANIM,STAND_L_ANIM_DURALATION,true),//STAND_L
        new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM,STAND_DMG_R_ANIM_DURALATION,true),//STAND_DMG_R
        new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM,STAND_DMG_L_ANIM_DURALATION,true),//STAND_DMG_L
        new Anim.SPRITE_ANIMATION(WALK_F_ANIM,WALK_F_ANIM_DURALATION,true),//WALK_F
        new Anim.SPRITE_ANIMATION(WALK_L_ANIM,WALK_L_ANIM_DURALATION,true),//WALK_L
        new Anim.SPRITE_ANIMATION(WALK_U_ANIM,WALK_U_ANIM_DURALATION,true),//WALK_U
        new Anim.SPRITE_ANIMATION(WALK_R_ANIM,WALK_R_ANIM_DURALATION,true),//WALK_R
        new Anim.SPRITE_ANIMATION(ATACK_F_ANIM,ATACK_F_ANIM_DURALATION,false),//ATAC_F
        new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM,ATACK_LD_ANIM_DURALATION,false),//ATAC_LD
        new Anim.SPRITE_ANIMATION(ATACK_L_ANIM,ATACK_L_ANIM_DURALATION,false),//ATAC_L
        new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM,ATACK_LU_ANIM_DURALATION,false),//ATAC_LU
        new Anim.SPRITE_ANIMATION(ATACK_U_ANIM,ATACK_U_ANIM_DURALATION,false),//ATAC_U
        new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM,ATACK_RU_ANIM_DURALATION,false),//ATAC_RU
        new Anim.SPRITE_ANIMATION(ATACK_R_ANIM,ATACK_R_ANIM_DURALATION,false),//ATAC_R
        new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM,ATACK_RD_ANIM_DURALATION,false),//ATAC_RD
        new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM,DAMAGE_R_ANIM_DURALATION,false),//RUN_DMG_R
        new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM,DAMAGE_L_ANIM_DURALATION,false),//RUN_DMG_L
        new Anim.SPRITE_ANIMATION(DEAD_ANIM,DEAD_ANIM_DURALATION,false),//DIE
        new Anim.SPRITE_ANIMATION(WIN_ANIM,WIN_ANIM_DURALATION,false),//WIN
        new Anim.SPRITE_ANIMATION(SKIL_ANIM,SKIL_ANIM_DURALATION,false),//SKIL
        new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM,ASTAND_F_ANIM_DURALATION,true),//ASTAND_F
        new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM,ASTAND_LD_ANIM_DURALATION,true),//ASTAND_LD
        new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM,ASTAND_L_ANIM_DURALATION,true),//ASTAND_L
        new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM,ASTAND_LU_ANIM_DURALATION,true),//ASTAND_LU
        new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM,ASTAND_U_ANIM_DURALATION,true),//ASTAND_U
        new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM,ASTAND_RU_ANIM_DURALATION,true),//ASTAND_RU
        new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM,ASTAND_R_ANIM_DURALATION,true),//ASTAND_R
        new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM,ASTAND_RD_ANIM_DURALATION,true),//ASTAND_RD
    };
	#endregion
}
