/*
 * Holds the sprite animation data for one unit type as static tables. Each animation is an array
 * of Anim.SPRITE_KEYFRAME entries, each pairing a time value with a sprite frame number and
 * sometimes a third argument, plus a separate duration field. The public _animSet array wraps
 * every keyframe array, its duration and a boolean flag into Anim.SPRITE_ANIMATION entries in a
 * fixed order, and it is the only member visible outside the class. There are no methods: every
 * value is built by static field initializers, which C# runs in the order they appear, so each
 * table must be declared above _animSet. Several sets reuse frame numbers that belong to other
 * sets instead of having frames of their own.
 */
using UnityEngine;

public class ResUnitSprite_hunter 
{
  #region ANIMATE_DATA
    //
    // pick animation.
    // count : 1
    // time  : 0 ~ 0.5
    //
    private const float ANIM_FRAME_0 = 0.0f;
    /// <summary>
    /// This is the shared timing for the pick and damage sets. Each of those sets has a single
    /// keyframe at ANIM_FRAME_0 and takes ANIM_FRAME_1 as its duration, so its only keyframe sits
    /// at 0 with nothing after it before the 0.5 end.
    /// </summary>
    private const float ANIM_FRAME_1 = 0.5f;                    // DURALATION 
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1.0f;

    /// <summary>
    /// Pick uses frame 0 alone. The damage sets further down use the same one-keyframe layout with
    /// frames 37 and 38.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM  = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
    };
    private static float PICK_ANIM_DURALATION       = (ANIM_FRAME_1);       // 0.5f

    //
    // stand animation.
    // count : 2
    // time  : 0 ~ 1.0
    //
    private const float ANIM_FRAME_STAND_0 = 0.0f;
    /// <summary>
    /// Both the stand sets and the attack-stand sets key at these two times. With the 1.0 duration,
    /// the keyframes at 0 and 0.5 split the cycle into two equal 0.5 spans.
    /// </summary>
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1.0f;              // DURATION

    /// <summary>
    /// Right- and left-facing idle use consecutive frame pairs, 1-2 for right and 3-4 for left.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 2),
    };
    private static float STAND_R_ANIM_DURALATION = (ANIM_FRAME_STAND_2);       // 1.0f


    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 4),
    };
    private static float STAND_L_ANIM_DURALATION = (ANIM_FRAME_STAND_2);       // 1.0f


    /// <summary>
    /// The damaged-stand pairs use frames 47-48 for right and 49-50 for left. No other set in this
    /// class uses a frame number above 38.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 47),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 48),
    };
    private static float STAND_DMG_R_ANIM_DURALATION = (ANIM_FRAME_STAND_2);       // 1.0f

    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 49),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 50),
    };
    private static float STAND_DMG_L_ANIM_DURALATION = (ANIM_FRAME_STAND_2);       // 1.0f

    //
    // walk animation
    // count : 2
    // time  : 0 ~ 0.4
    //
    private const float ANIM_FRAME_MOV_RATE      = 1.0f;
    private const float ANIM_FRAME_MOV_0         = 0.0f;
    /// <summary>
    /// Walk keys switch at 0.2 within the 0.4 duration. That gives two 0.2 spans, each half the
    /// length of a stand span.
    /// </summary>
    private const float ANIM_FRAME_MOV_1         = 0.2f;
    private const float ANIM_FRAME_MOV_2         = 0.4f;      // duration

    /// <summary>
    /// Walk frames come in consecutive pairs by facing: F 5-6, L 7-8, U 9-10 and R 11-12. Walking
    /// has only these four facings, while attacks have eight.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,  5), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,  6),
    };
    private static float WALK_F_ANIM_DURALATION     = (ANIM_FRAME_MOV_2);       // 0.4f


    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,  7), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1,  8),
    };
    private static float WALK_L_ANIM_DURALATION     = (ANIM_FRAME_MOV_2);       // 0.4f

    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,  9), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10),
    };
    private static float WALK_U_ANIM_DURALATION     = (ANIM_FRAME_MOV_2);       // 0.4f

    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM  = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12), 
    };
    private static float WALK_R_ANIM_DURALATION     = (ANIM_FRAME_MOV_2);       // 0.4f

    //
    // attack animation
    // count : 3
    // time  : 0.06 ~ 0.3
    //
    private const float ANIM_FRAME_ATK_0          = 0.06f;
    /// <summary>
    /// The first attack keyframe is at 0.06 rather than 0, so nothing is keyed between 0 and 0.06.
    /// The three keyed spans are 0.06 to 0.08 (0.02), 0.08 to 0.16 (0.08) and 0.16 to 0.3 (0.14).
    /// </summary>
    private const float ANIM_FRAME_ATK_1          = 0.08f;
    private const float ANIM_FRAME_ATK_2          = 0.16f;
    private const float ANIM_FRAME_ATK_3          = 0.3f;

    /// <summary>
    /// Each attack facing owns three consecutive frames. F uses 13-15, then LD, L, LU, U, RU, R and
    /// RD each step up by three, ending at 34-36. In every facing, only the third keyframe gets the
    /// extra argument 1.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM                   = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1),    //< DAMAGE
    };
    /// <summary>
    /// All eight attack durations come from ANIM_FRAME_ATK_3, so changing that constant retimes
    /// every facing at once.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION                    = (ANIM_FRAME_ATK_3);

    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM                   = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,  16), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,  17), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,  18, 1),    //< DAMAGE
    };
    private static float ATACK_LD_ANIM_DURALATION                  = (ANIM_FRAME_ATK_3);

    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM                   = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1),    //< DAMAGE
    };
    private static float ATACK_L_ANIM_DURALATION                    = (ANIM_FRAME_ATK_3);

    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM                   = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,  22), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,  23), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,  24, 1),    //< DAMAGE
    };
    private static float ATACK_LU_ANIM_DURALATION                  = (ANIM_FRAME_ATK_3);

    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM                   = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1),    //< DAMAGE
    };
    private static float ATACK_U_ANIM_DURALATION                    = (ANIM_FRAME_ATK_3);

    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM                   = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   28), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   29), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   30, 1),    //< DAMAGE
    };
    private static float ATACK_RU_ANIM_DURALATION                  = (ANIM_FRAME_ATK_3);

    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM                 = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   31), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   32), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   33, 1),    //< DAMAGE
    };
    private static float ATACK_R_ANIM_DURALATION                    = (ANIM_FRAME_ATK_3);

    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,   34), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1,   35), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2,   36, 1),    //< DAMAGE
    };
    private static float ATACK_RD_ANIM_DURALATION                  = (ANIM_FRAME_ATK_3);

    //
    // attack stand animation
    // count : 2
    // time  : 0 ~ 1.0
    //
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,  13), 
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,  15)
    };
    /// <summary>
    /// Each attack-stand set reuses the first and last frame of the matching attack facing on the
    /// two-keyframe stand timing. For example, ASTAND_F_ANIM above takes 13 and 15 from
    /// ATACK_F_ANIM's 13, 14, 15 and skips the middle frame.
    /// </summary>
    private static float ASTAND_F_ANIM_DURALATION                   = (ANIM_FRAME_STAND_2);       // 1.0f


    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM                 = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,  16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,  18),
    };
    /// <summary>
    /// LD follows the same pattern: it pairs 16 and 18 from ATACK_LD_ANIM and leaves out 17.
    /// </summary>
    private static float ASTAND_LD_ANIM_DURALATION                  = (ANIM_FRAME_STAND_2);       // 1.0f

    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,  19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,  21),
    };
    private static float ASTAND_L_ANIM_DURALATION                   = (ANIM_FRAME_STAND_2);       // 1.0f
    
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM                 = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,  22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,  24),
    };
    private static float ASTAND_LU_ANIM_DURALATION                  = (ANIM_FRAME_STAND_2);       // 1.0f
    
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,  25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,  27),
    };
    private static float ASTAND_U_ANIM_DURALATION                   = (ANIM_FRAME_STAND_2);       // 1.0f
    
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM                 = new Anim.SPRITE_KEYFRAME[] 
    {   
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,  28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,  30),
    };
    private static float ASTAND_RU_ANIM_DURALATION                   = (ANIM_FRAME_STAND_2);       // 1.0f
    
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {   
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,  31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,  33),
    };
    private static float ASTAND_R_ANIM_DURALATION                   = (ANIM_FRAME_STAND_2);       // 1.0f
    
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM                 = new Anim.SPRITE_KEYFRAME[] 
    {   
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0,  34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1,  36),
    };
    private static float ASTAND_RD_ANIM_DURALATION                   = (ANIM_FRAME_STAND_2);       // 1.0f

    //
    // damage animation
    // count : 1
    // time  : 0 ~ 0.5
    //
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {   
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,  37),
    };
    /// <summary>
    /// The damage sets are single keyframes, 37 for right and 38 for left. They share ANIM_FRAME_1
    /// as their duration with the pick set, so retuning that constant changes all three.
    /// </summary>
    private static float DAMAGE_R_ANIM_DURALATION                    = (ANIM_FRAME_1);       // 0.5f

    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM                 = new Anim.SPRITE_KEYFRAME[] 
    {   
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,  38),
    };
    private static float DAMAGE_L_ANIM_DURALATION                    = (ANIM_FRAME_1);       // 0.5f

    //
    // dead animation
    // count : 18
    // time  : 0 ~ 1.8
    //
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {   
        new Anim.SPRITE_KEYFRAME(0.0f,  0),
        new Anim.SPRITE_KEYFRAME(0.1f,  1),
        new Anim.SPRITE_KEYFRAME(0.2f,  2),
        new Anim.SPRITE_KEYFRAME(0.3f,  3),
        new Anim.SPRITE_KEYFRAME(0.4f,  4),
        new Anim.SPRITE_KEYFRAME(0.5f,  5),
        new Anim.SPRITE_KEYFRAME(0.6f,  6),
        new Anim.SPRITE_KEYFRAME(0.7f,  7),
        new Anim.SPRITE_KEYFRAME(0.8f,  8),
        new Anim.SPRITE_KEYFRAME(0.9f,  9),
        new Anim.SPRITE_KEYFRAME(1.0f, 10),
        new Anim.SPRITE_KEYFRAME(1.1f, 11),
        new Anim.SPRITE_KEYFRAME(1.2f, 12),
        new Anim.SPRITE_KEYFRAME(1.3f, 13),
        new Anim.SPRITE_KEYFRAME(1.4f, 14),
        new Anim.SPRITE_KEYFRAME(1.5f, 15),
        new Anim.SPRITE_KEYFRAME(1.6f, 16),
        new Anim.SPRITE_KEYFRAME(1.7f, 17),
    };
    /// <summary>
    /// Dead keyframes step by 0.1, and each frame number equals its position, 0 through 17. The 1.8
    /// duration gives the final keyframe at 1.7 the same 0.1 span as the others. The numbers 0 to
    /// 17 are also used by the pick, stand, walk and attack sets.
    /// </summary>
    private static float DEAD_ANIM_DURALATION        = (1.8f);

    //
    // win animation
    // count : 22
    // time  : 0 ~ 2.0
    //
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {   
        new Anim.SPRITE_KEYFRAME(0.0f,         5),
        new Anim.SPRITE_KEYFRAME(0.033333335f, 3),
        new Anim.SPRITE_KEYFRAME(0.06666667f,  7),

        new Anim.SPRITE_KEYFRAME(0.10000001f, 22),
        new Anim.SPRITE_KEYFRAME(0.13333334f,  9),
        new Anim.SPRITE_KEYFRAME(0.16666667f, 28),
        new Anim.SPRITE_KEYFRAME(0.20000002f, 11),
        new Anim.SPRITE_KEYFRAME(0.23333335f,  1),
        new Anim.SPRITE_KEYFRAME(0.26666668f,  5),
        new Anim.SPRITE_KEYFRAME(0.3f,         3),

        new Anim.SPRITE_KEYFRAME(0.33333334f,  7),
        new Anim.SPRITE_KEYFRAME(0.36666667f, 22),
        new Anim.SPRITE_KEYFRAME(0.40000004f,  9),
        new Anim.SPRITE_KEYFRAME(0.43333337f, 28),
        new Anim.SPRITE_KEYFRAME(0.4666667f,  11),

        new Anim.SPRITE_KEYFRAME(0.5f,         1),
        new Anim.SPRITE_KEYFRAME(0.53333336f,  5,  0.25f),
        new Anim.SPRITE_KEYFRAME(0.6333334f,   5),
        new Anim.SPRITE_KEYFRAME(0.73333335f, 13),
        new Anim.SPRITE_KEYFRAME(0.9333334f,  14),
        new Anim.SPRITE_KEYFRAME(0.9666667f,  15),
        new Anim.SPRITE_KEYFRAME(1.0f,         5),
    };
    /// <summary>
    /// Win keyframes step by about 1/30 from 0 to 0.5333. In that stretch they cycle twice through
    /// frames 5, 3, 7, 22, 9, 28, 11, 1, each the first frame of a walk, stand or attack set. The
    /// steps then widen to 0.1 and 0.2 over frames 5, 13, 14 and 15 (the ATACK_F_ANIM frames) and
    /// return to 5. The last keyframe is at 1.0, but the duration is 2.0, which leaves a 1.0 span
    /// after it.
    /// </summary>
    private static float WIN_ANIM_DURALATION        = (2.0f);       // 2.0f


    //
    // skil animation
    // count : 11
    // time  : 0 ~ 0.5
    //
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM                  = new Anim.SPRITE_KEYFRAME[] 
    {   
        new Anim.SPRITE_KEYFRAME(0.0f,        15),
        new Anim.SPRITE_KEYFRAME(0.033333335f, 13),
        new Anim.SPRITE_KEYFRAME(0.06666667f, 16),
        new Anim.SPRITE_KEYFRAME(0.10000001f, 20),
        new Anim.SPRITE_KEYFRAME(0.13333334f, 23),
        new Anim.SPRITE_KEYFRAME(0.16666667f, 30),
        new Anim.SPRITE_KEYFRAME(0.20000002f, 33),
        new Anim.SPRITE_KEYFRAME(0.23333335f, 36),
        new Anim.SPRITE_KEYFRAME(0.26666668f,  5),
        new Anim.SPRITE_KEYFRAME(0.3f,         5, 0.25f),
        new Anim.SPRITE_KEYFRAME(0.36666667f, 15),
    };
    /// <summary>
    /// Skill keyframes mostly step by about 1/30 up to 0.3. The frames are 15 and 13 from
    /// ATACK_F_ANIM, then 16, 20, 23, 30, 33 and 36 from the LD, L, LU, RU, R and RD attack sets,
    /// then 5 twice. Like the win keyframe at 0.5333, the one at 0.3 carries the 0.25 extra value.
    /// The final 15 at 0.3667 leaves 0.1333 before the 0.5 end.
    /// </summary>
    private static float SKIL_ANIM_DURALATION        = (0.5f);       // 0.5f

    #endregion // ANIMATE_DATA
#region GLOBAL_DATA
    /// <summary>
    /// This one public static array is shared by every user, and each entry is reached by its
    /// position. The layout is 0 pick, 1-2 stand R/L, 3-4 damaged stand R/L, 5-8 walk F/L/U/R, 9-16
    /// attack F/LD/L/LU/U/RU/R/RD, 17-18 damage R/L, 19 dead, 20 win, 21 skill, and 22-29 attack
    /// stand in the same facing order, for 30 entries. Inserting an entry shifts every later index.
    /// The array must stay below every table it reads, or those tables would still be null and
    /// their durations 0 here. The flag is true for the pick, stand, walk and attack-stand entries.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[] 
    {
        new Anim.SPRITE_ANIMATION(PICK_ANIM,          PICK_ANIM_DURALATION,         true),  // pick idle

        new Anim.SPRITE_ANIMATION(STAND_R_ANIM,       STAND_R_ANIM_DURALATION,      true),  // stand idle. (right)
        new Anim.SPRITE_ANIMATION(STAND_L_ANIM,       STAND_L_ANIM_DURALATION,      true),  // stand idle. (left)
        new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM,   STAND_DMG_R_ANIM_DURALATION,  true),  // standing dmg   
        new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM,   STAND_DMG_L_ANIM_DURALATION,  true),  // standing dmg  
        new Anim.SPRITE_ANIMATION(WALK_F_ANIM,        WALK_F_ANIM_DURALATION,       true),  // walk
        new Anim.SPRITE_ANIMATION(WALK_L_ANIM,        WALK_L_ANIM_DURALATION,       true),  // walk
        new Anim.SPRITE_ANIMATION(WALK_U_ANIM,        WALK_U_ANIM_DURALATION,       true),  // walk
        new Anim.SPRITE_ANIMATION(WALK_R_ANIM,        WALK_R_ANIM_DURALATION,       true),  // walk

        new Anim.SPRITE_ANIMATION(ATACK_F_ANIM,       ATACK_F_ANIM_DURALATION,     false),  // attack
        new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM,      ATACK_LD_ANIM_DURALATION,     false),  // attack
        new Anim.SPRITE_ANIMATION(ATACK_L_ANIM,       ATACK_L_ANIM_DURALATION,      false),  // attack
        new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM,      ATACK_LU_ANIM_DURALATION,     false),  // attack
        new Anim.SPRITE_ANIMATION(ATACK_U_ANIM,       ATACK_U_ANIM_DURALATION,      false),  // attack
        new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM,      ATACK_RU_ANIM_DURALATION,     false),  // attack
        new Anim.SPRITE_ANIMATION(ATACK_R_ANIM,       ATACK_R_ANIM_DURALATION,      false),  // attack
        new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM,      ATACK_RD_ANIM_DURALATION,     false),  // attack

        new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM,      DAMAGE_R_ANIM_DURALATION,     false),  // damage it
        new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM,      DAMAGE_L_ANIM_DURALATION,     false),  // damage it

        new Anim.SPRITE_ANIMATION(DEAD_ANIM,          DEAD_ANIM_DURALATION,         false),  // dead

        new Anim.SPRITE_ANIMATION(WIN_ANIM,           WIN_ANIM_DURALATION,          false),  // win
        
        new Anim.SPRITE_ANIMATION(SKIL_ANIM,          SKIL_ANIM_DURALATION,         false),  // skill

        new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM,      ASTAND_F_ANIM_DURALATION,     true),  // attack standing 
        new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM,     ASTAND_LD_ANIM_DURALATION,    true),  // attack standing 
        new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM,      ASTAND_L_ANIM_DURALATION,     true),  // attack standing 
        new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM,     ASTAND_LU_ANIM_DURALATION,    true),  // attack standing 
        new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM,      ASTAND_U_ANIM_DURALATION,     true),  // attack standing 
        new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM,     ASTAND_RU_ANIM_DURALATION,    true),  // attack standing 
        new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM,      ASTAND_R_ANIM_DURALATION,     true),  // attack standing 
        new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM,     ASTAND_RD_ANIM_DURALATION,    true)   // attack standing 
    };
#endregion // GLOBAL_DATA
}
