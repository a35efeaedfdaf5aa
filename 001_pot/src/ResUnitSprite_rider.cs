/*
 * Holds one unit type's whole sprite animation data as static tables that are built once, when the
 * class is first used. Each animation is a keyframe array paired with a float length taken from
 * the shared timing constants. The arrays are then gathered into the public _animSet array, and an
 * entry's position in that array is the only index the table gives it. The class has no methods
 * and no instance state, so _animSet carries everything this code supplies.
 */
using UnityEngine;

public class ResUnitSprite_rider
{
    /// <summary>
    /// ANIM_FRAME_0 gives the first key time for the pick, attack-stand and damage animations.
    /// </summary>
    private const float ANIM_FRAME_0 = 0.0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1.0f;

    /// <summary>
    /// Standing loops put keys at 0.0 and 0.5 and run for 1.0, so each of the two images holds for
    /// 0.5.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0.0f;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1.0f;
    private const float ANIM_FRAME_MOV_RATE = 1.0f;
    /// <summary>
    /// Walk keys sit at 0.0 and 0.2 with a length of 0.4, so each image holds for 0.2.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0.0f;
    private const float ANIM_FRAME_MOV_1 = 0.2f;
    private const float ANIM_FRAME_MOV_2 = 0.4f;
    /// <summary>
    /// For attacks the keys fall at 0.06, 0.08 and 0.154 within a 0.294 length, which leaves gaps
    /// of 0.02 and 0.074 between keys and 0.14 after the last one. The first key starts at 0.06,
    /// not at 0.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.06f;
    private const float ANIM_FRAME_ATK_1 = 0.08f;
    private const float ANIM_FRAME_ATK_2 = 0.154f;
    private const float ANIM_FRAME_ATK_3 = 0.294f;

    /// <summary>
    /// The pick animation has a single key on image index 0 and a length of 0.5.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0) }; private static float PICK_ANIM_DURALATION = ANIM_FRAME_STAND_1;

    /// <summary>
    /// Standing still uses image pairs 1/2 for the right-facing animation and 3/4 for the
    /// left-facing one, both on the shared stand timing.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 1), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 2) };
    private static float STAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 3), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 4) };
    private static float STAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// The damaged standing variants use their own image pairs, 47/48 and 49/50, but keep the same
    /// 0.0/0.5 keys and 1.0 length as normal standing.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 47), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 48) };
    private static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 49), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 50) };
    private static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// The four walk directions take consecutive image pairs 5/6, 7/8, 9/10 and 11/12.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6) };
    private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_2;
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8) };
    private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_2;
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0,  9), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10) };
    private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_2;
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12) };
    private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    /// <summary>
    /// The eight attack directions take consecutive image triples from 13 to 36. Only the third key
    /// of each attack is built with the extra integer argument 1.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1) };
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0,  16), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, 1) };
    private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20) ,new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1) };
    private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24, 1) };
    private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26) , new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1)   };
    private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, 1) };
    private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, 1)  };
    private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35) ,new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, 1) };
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    /// <summary>
    /// Each attack-stand animation reuses the first and third image of the attack triple for the
    /// same direction, so this one alternates images 13 and 15 from ATACK_F. The length is 0.5 * 2
    /// = 1.0, which holds each image for 0.5. If the attack image indices change, these pairs must
    /// change with them.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 13), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15) };
    private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_1 * 2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 16), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18) };
    private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_1 * 2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 19), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21) };
    private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_1 * 2;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 22), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24) };
    private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_1 * 2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 25), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27)   };
    private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_1 * 2;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 28), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30) };
    private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_1 * 2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 31), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33)  };
    private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_1 * 2;

    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 34), new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36) };
    private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_1 * 2;

    /// <summary>
    /// Each damage animation is one key, image 37 for the right side and image 38 for the left,
    /// held for 0.5.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37) };
    private static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_STAND_1;

    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38) };
    private static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_STAND_1;

    /// <summary>
    /// The death animation steps through images 0 to 17 at 0.1 intervals across 18 keys. Its length
    /// is 0.5 * 3.6 = 1.8, so the last key at 1.7 also gets 0.1, the same as every earlier key.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[] {
                    new Anim.SPRITE_KEYFRAME(0.0f, 0 ),
                    new Anim.SPRITE_KEYFRAME(0.1f, 1 ),
                    new Anim.SPRITE_KEYFRAME(0.2f, 2 ),
                    new Anim.SPRITE_KEYFRAME(0.3f, 3 ),
                    new Anim.SPRITE_KEYFRAME(0.4f, 4 ),
                    new Anim.SPRITE_KEYFRAME(0.5f, 5 ),
                    new Anim.SPRITE_KEYFRAME(0.6f, 6 ),
                    new Anim.SPRITE_KEYFRAME(0.7f, 7 ),
                    new Anim.SPRITE_KEYFRAME(0.8f, 8 ),
                    new Anim.SPRITE_KEYFRAME(0.9f, 9 ),
                    new Anim.SPRITE_KEYFRAME(1.0f, 10 ),
                    new Anim.SPRITE_KEYFRAME(1.1f, 11 ),
                    new Anim.SPRITE_KEYFRAME(1.2f, 12 ),
                    new Anim.SPRITE_KEYFRAME(1.3f, 13 ),
                    new Anim.SPRITE_KEYFRAME(1.4f, 14 ),
                    new Anim.SPRITE_KEYFRAME(1.5f, 15 ),
                    new Anim.SPRITE_KEYFRAME(1.6f, 16 ),
                    new Anim.SPRITE_KEYFRAME(1.7f, 17 ),
    };
    private static float DEAD_ANIM_DURALATION = ANIM_FRAME_STAND_1 * 3.6f;


    /// <summary>
    /// The first 16 keys advance in steps of 1/30 and cycle twice through images 5, 3, 7, 22, 9,
    /// 28, 11 and 1. The key at 0.5333 is the only one in this animation with the extra float
    /// argument 0.25f. Later keys are spaced more widely, with gaps of 0.1, 0.2 and about 0.033.
    /// The last key is at 1.0, while the length is 0.5 * 4 = 2.0. Key times are listed in ascending
    /// order.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[] {
                new Anim.SPRITE_KEYFRAME(0.0f ,5),
                new Anim.SPRITE_KEYFRAME(0.0333333351f ,3),
                new Anim.SPRITE_KEYFRAME(0.0666666701f ,7),
                new Anim.SPRITE_KEYFRAME(0.10000001f ,22),
                new Anim.SPRITE_KEYFRAME(0.133333340f ,9),
                new Anim.SPRITE_KEYFRAME(0.166666672f ,28),
                new Anim.SPRITE_KEYFRAME(0.20000002f ,11),
                new Anim.SPRITE_KEYFRAME(0.233333352f ,1),
                new Anim.SPRITE_KEYFRAME(0.266666681f ,5),
                new Anim.SPRITE_KEYFRAME(0.300000012f ,3),
                new Anim.SPRITE_KEYFRAME(0.333333343f ,7),
                new Anim.SPRITE_KEYFRAME(0.366666675f ,22),
                new Anim.SPRITE_KEYFRAME(0.400000036f ,9),
                new Anim.SPRITE_KEYFRAME(0.433333367f ,28),
                new Anim.SPRITE_KEYFRAME(0.466666698f ,11),
                new Anim.SPRITE_KEYFRAME(0.500000000f ,1),
                new Anim.SPRITE_KEYFRAME(0.533333361f ,5, 0.25f),
                new Anim.SPRITE_KEYFRAME(0.633333385f ,5),
                new Anim.SPRITE_KEYFRAME(0.733333349f ,13),
                new Anim.SPRITE_KEYFRAME(0.933333397f ,14),
                new Anim.SPRITE_KEYFRAME(0.9666667f ,15),
                new Anim.SPRITE_KEYFRAME(1.000000000f ,5),
    };
    private static float WIN_ANIM_DURALATION = ANIM_FRAME_STAND_1 * 4.0f;

    /// <summary>
    /// The skill animation runs through images 15, 13, 16, 20, 23, 30, 33 and 36, all taken from
    /// the attack triples, in 1/30 steps. It then moves to image 5, and the key at 0.3 carries the
    /// 0.25f argument. Its length is 0.5, and the last key falls at 0.3667.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[] {
                new Anim.SPRITE_KEYFRAME(0.0f ,15),
                new Anim.SPRITE_KEYFRAME(0.0333333351f ,13),
                new Anim.SPRITE_KEYFRAME(0.0666666701f ,16),
                new Anim.SPRITE_KEYFRAME(0.10000001f ,20),
                new Anim.SPRITE_KEYFRAME(0.133333340f ,23),
                new Anim.SPRITE_KEYFRAME(0.166666672f ,30),
                new Anim.SPRITE_KEYFRAME(0.20000002f ,33),
                new Anim.SPRITE_KEYFRAME(0.233333352f ,36),
                new Anim.SPRITE_KEYFRAME(0.266666681f ,5),
                new Anim.SPRITE_KEYFRAME(0.300000012f ,5, 0.25f),
                new Anim.SPRITE_KEYFRAME(0.366666675f ,15),
    };
    private static float SKIL_ANIM_DURALATION = ANIM_FRAME_STAND_1;

    /// <summary>
    /// The array holds 30 entries in this order: pick at 0, standing at 1 to 4, walking at 5 to 8,
    /// attacks at 9 to 16, damage at 17 and 18, death at 19, win at 20, skill at 21 and
    /// attack-stand at 22 to 29. Inserting an entry shifts every index after it. The third argument
    /// is true only for the stand, walk and attack-stand entries. Static initializers run in
    /// textual order, so every array and length used here must be declared above this field, or it
    /// would still be null or 0 when read.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[] {
        new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),

        new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),

        new Anim.SPRITE_ANIMATION(WALK_F_ANIM,  WALK_F_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(WALK_L_ANIM,  WALK_L_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(WALK_U_ANIM,  WALK_U_ANIM_DURALATION, true),
        new Anim.SPRITE_ANIMATION(WALK_R_ANIM,  WALK_R_ANIM_DURALATION, true),

        new Anim.SPRITE_ANIMATION(ATACK_F_ANIM,     ATACK_F_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM,    ATACK_LD_ANIM_DURALATION,   false),
        new Anim.SPRITE_ANIMATION(ATACK_L_ANIM,     ATACK_L_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM,    ATACK_LU_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_U_ANIM,     ATACK_U_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM,    ATACK_RU_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION,    false),
        new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM,    ATACK_RD_ANIM_DURALATION,   false),

        new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),

        new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false),
        new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false ),

        new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false ),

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
