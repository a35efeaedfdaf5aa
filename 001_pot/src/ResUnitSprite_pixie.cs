using UnityEngine;
/// <summary>
/// Each animation is a keyframe array with a separate duration, collected in _animSet, whose array
/// index is the ViewID quoted above each sequence. Keyframe times are in the same unit as the
/// durations, and each sequence's keyframes are listed in ascending time order.
/// </summary>
public class ResUnitSprite_pixie
{
    /// <summary>
    /// ANIM_FRAME_1 and ANIM_FRAME_2 are not used by any sequence here; only ANIM_FRAME_0 serves as
    /// the start time of the single-frame sequences.
    /// </summary>
    private const float ANIM_FRAME_0 = 0.0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1.0f;

    /// <summary>
    /// Stand timings: two frames at 0.0 and 0.5 inside a 1.0 duration, so each frame gets an equal
    /// 0.5 share. Changing STAND_1 also changes the pick and damage durations, which reuse it.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = 0.0f;
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1.0f;

    /// <summary>
    /// ANIM_FRAME_MOV_RATE is not read anywhere in this class.
    /// </summary>
    private const float ANIM_FRAME_MOV_RATE = 1.0f;
    /// <summary>
    /// Walk timings: frames at 0.0 and 0.2 with a 0.4 duration, so both frames show for 0.2.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0.0f;
    private const float ANIM_FRAME_MOV_1 = 0.2f;
    private const float ANIM_FRAME_MOV_2 = 0.4f;

    /// <summary>
    /// Attack timings: the first frame starts at 0.075, not 0, and the last frame starts at 0.25.
    /// With the 0.45 duration, the first two frames show for 0.05 and 0.125 and the last for 0.2.
    /// Every attack direction shares these values, so editing one constant retimes all eight.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = 0.075f;
    private const float ANIM_FRAME_ATK_1 = 0.125f;
    private const float ANIM_FRAME_ATK_2 = 0.25f;
    private const float ANIM_FRAME_ATK_3 = 0.45f;

    /// ViewID=0 : "PickAnim" <ATLAS=play_anims, SPRITE=00>
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
    };
    /// <summary>
    /// A single keyframe held for 0.5. This value is borrowed from the stand constants rather than
    /// given its own.
    /// </summary>
    private static float PICK_ANIM_DURALATION = ANIM_FRAME_STAND_1;

    /// ViewID=1 : "StandAnimR" <ATLAS=play_anims, SPRITE=01>
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 1), // <ATLAS=play_anims, SPRITE=01>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 2), // <ATLAS=play_anims, SPRITE=02>
    };
    private static float STAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=2 : "StandAnimL" <ATLAS=play_anims, SPRITE=03>
    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 3), // <ATLAS=play_anims, SPRITE=03>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 4), // <ATLAS=play_anims, SPRITE=04>
    };
    private static float STAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=3 : "StandDmgAnimR" <ATLAS=play_anims, SPRITE=2f>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 47), // <ATLAS=play_anims, SPRITE=2f>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 48), // <ATLAS=play_anims, SPRITE=30>
    };
    /// <summary>
    /// The hurt stand variants use the same stand timing as the normal stance, only with different
    /// sprite indices.
    /// </summary>
    private static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=4 : "StandDmgAnimL" <ATLAS=play_anims, SPRITE=31>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 49), // <ATLAS=play_anims, SPRITE=31>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 50), // <ATLAS=play_anims, SPRITE=32>
    };
    private static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=5 : "WalkAnimF" <ATLAS=play_anims, SPRITE=05>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5), // <ATLAS=play_anims, SPRITE=05>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6), // <ATLAS=play_anims, SPRITE=06>
    };
    private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    /// ViewID=6 : "WalkAnimL" <ATLAS=play_anims, SPRITE=07>
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7), // <ATLAS=play_anims, SPRITE=07>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8), // <ATLAS=play_anims, SPRITE=08>
    };
    private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    /// ViewID=7 : "WalkAnimU" <ATLAS=play_anims, SPRITE=09>
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9), // <ATLAS=play_anims, SPRITE=09>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10), // <ATLAS=play_anims, SPRITE=0a>
    };
    private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    /// ViewID=8 : "WalkAnimR" <ATLAS=play_anims, SPRITE=0b>
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11), // <ATLAS=play_anims, SPRITE=0b>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12), // <ATLAS=play_anims, SPRITE=0c>
    };
    private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_2;

    /// ViewID=9 : "AtackAnimF" <ATLAS=play_anims, SPRITE=0d>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13), // <ATLAS=play_anims, SPRITE=0d>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14), // <ATLAS=play_anims, SPRITE=0e>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1), // <ATLAS=play_anims, SPRITE=0f>
    };
    /// <summary>
    /// The third keyframe of each attack passes an extra argument that the other attack frames do
    /// not. Every direction repeats this on the same last frame, so it should stay on that frame
    /// when frames are added or reordered.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    /// ViewID=10 : "AtackAnimLD" <ATLAS=play_anims, SPRITE=10>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16), // <ATLAS=play_anims, SPRITE=10>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17), // <ATLAS=play_anims, SPRITE=11>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, 1), // <ATLAS=play_anims, SPRITE=12>
    };
    private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    /// ViewID=11 : "AtackAnimL" <ATLAS=play_anims, SPRITE=13>
    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19), // <ATLAS=play_anims, SPRITE=13>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20), // <ATLAS=play_anims, SPRITE=14>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1), // <ATLAS=play_anims, SPRITE=15>
    };
    private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    /// ViewID=12 : "AtackAnimLU" <ATLAS=play_anims, SPRITE=16>
    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22), // <ATLAS=play_anims, SPRITE=16>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23), // <ATLAS=play_anims, SPRITE=17>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24, 1), // <ATLAS=play_anims, SPRITE=18>
    };
    private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    /// ViewID=13 : "AtackAnimU" <ATLAS=play_anims, SPRITE=19>
    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25), // <ATLAS=play_anims, SPRITE=19>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26), // <ATLAS=play_anims, SPRITE=1a>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1), // <ATLAS=play_anims, SPRITE=1b>
    };
    private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    /// ViewID=14 : "AtackAnimRU" <ATLAS=play_anims, SPRITE=1c>
    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28), // <ATLAS=play_anims, SPRITE=1c>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29), // <ATLAS=play_anims, SPRITE=1d>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, 1), // <ATLAS=play_anims, SPRITE=1e>
    };
    private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    /// ViewID=15 : "AtackAnimR" <ATLAS=play_anims, SPRITE=1f>
    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31), // <ATLAS=play_anims, SPRITE=1f>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32), // <ATLAS=play_anims, SPRITE=20>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, 1), // <ATLAS=play_anims, SPRITE=21>
    };
    private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    /// ViewID=16 : "AtackAnimRD" <ATLAS=play_anims, SPRITE=22>
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34), // <ATLAS=play_anims, SPRITE=22>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35), // <ATLAS=play_anims, SPRITE=23>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, 1), // <ATLAS=play_anims, SPRITE=24>
    };
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;

    /// ViewID=22 : "AStandF" <ATLAS=play_anims, SPRITE=0d>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 13), // <ATLAS=play_anims, SPRITE=0d>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15), // <ATLAS=play_anims, SPRITE=0f>
    };
    /// <summary>
    /// The ready stances reuse the first and last sprites of the attack sequence for the same
    /// direction, and skip the middle one. For example, F uses 13 and 15 from ATACK_F's 13, 14 and
    /// 15. Renumbering attack sprites therefore requires updating these stances too.
    /// </summary>
    private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=23 : "AStandLD" <ATLAS=play_anims, SPRITE=10>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 16), // <ATLAS=play_anims, SPRITE=10>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18), // <ATLAS=play_anims, SPRITE=12>
    };
    private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=24 : "AStandL"   <ATLAS=play_anims, SPRITE=13>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 19), // <ATLAS=play_anims, SPRITE=13>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21), // <ATLAS=play_anims, SPRITE=15>
    };
    private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=25 : "AStandLU"  <ATLAS=play_anims, SPRITE=16>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 22), // <ATLAS=play_anims, SPRITE=16>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24), // <ATLAS=play_anims, SPRITE=18>
    };
    private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=26 : "AStandU"   <ATLAS=play_anims, SPRITE=19>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 25), // <ATLAS=play_anims, SPRITE=19>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27), // <ATLAS=play_anims, SPRITE=1b>
    };
    private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=27 : "AStandRU"  <ATLAS=play_anims, SPRITE=1c>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 28), // <ATLAS=play_anims, SPRITE=1c>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30), // <ATLAS=play_anims, SPRITE=1e>
    };
    private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=28 : "AStandR"   <ATLAS=play_anims, SPRITE=1f>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 31), // <ATLAS=play_anims, SPRITE=1f>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33), // <ATLAS=play_anims, SPRITE=21>
    };
    private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=29 : "AStandRD"  <ATLAS=play_anims, SPRITE=22>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 34), // <ATLAS=play_anims, SPRITE=22>
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36), // <ATLAS=play_anims, SPRITE=24>
    };
    private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// ViewID=17 : "DamageAnimR" <ATLAS=play_anims, SPRITE=25>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37), // <ATLAS=play_anims, SPRITE=25>
    };
    /// <summary>
    /// The damage sequences last 0.5 and are one-shot in _animSet, so each shows its single sprite
    /// once.
    /// </summary>
    private static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_STAND_1;

    /// ViewID=18 : "DamageAnimL" <ATLAS=play_anims, SPRITE=26>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 38), // <ATLAS=play_anims, SPRITE=26>
    };
    private static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_STAND_1;

    /// ViewID=19 : "DeadAnim" <ATLAS=play_anims, SPRITE=00>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(0.0f, 0), // <ATLAS=play_anims, SPRITE=00>
        new Anim.SPRITE_KEYFRAME(0.1f, 1), // <ATLAS=play_anims, SPRITE=01>
        new Anim.SPRITE_KEYFRAME(0.2f, 2), // <ATLAS=play_anims, SPRITE=02>
        new Anim.SPRITE_KEYFRAME(0.30000001f, 3), // <ATLAS=play_anims, SPRITE=03>
        new Anim.SPRITE_KEYFRAME(0.4f, 4), // <ATLAS=play_anims, SPRITE=04>
        new Anim.SPRITE_KEYFRAME(0.5f, 5), // <ATLAS=play_anims, SPRITE=05>
        new Anim.SPRITE_KEYFRAME(0.60000002f, 6), // <ATLAS=play_anims, SPRITE=06>
        new Anim.SPRITE_KEYFRAME(0.7f, 7), // <ATLAS=play_anims, SPRITE=07>
        new Anim.SPRITE_KEYFRAME(0.8f, 8), // <ATLAS=play_anims, SPRITE=08>
        new Anim.SPRITE_KEYFRAME(0.9f, 9), // <ATLAS=play_anims, SPRITE=09>
        new Anim.SPRITE_KEYFRAME(1.0f, 10), // <ATLAS=play_anims, SPRITE=0a>
        new Anim.SPRITE_KEYFRAME(1.1f, 11), // <ATLAS=play_anims, SPRITE=0b>
        new Anim.SPRITE_KEYFRAME(1.2f, 12), // <ATLAS=play_anims, SPRITE=0c>
        new Anim.SPRITE_KEYFRAME(1.3f, 13), // <ATLAS=play_anims, SPRITE=0d>
        new Anim.SPRITE_KEYFRAME(1.4f, 14), // <ATLAS=play_anims, SPRITE=0e>
        new Anim.SPRITE_KEYFRAME(1.5f, 15), // <ATLAS=play_anims, SPRITE=0f>
        new Anim.SPRITE_KEYFRAME(1.6f, 16), // <ATLAS=play_anims, SPRITE=10>
        new Anim.SPRITE_KEYFRAME(1.7f, 17), // <ATLAS=play_anims, SPRITE=11>
    };
    /// <summary>
    /// Death keyframes step by 0.1 from 0.0 to 1.7, and the duration of 1.8 gives the last frame a
    /// full 0.1 step. Sprite indices 0 to 17 here are counted in the same numbering as the other
    /// sequences.
    /// </summary>
    private static float DEAD_ANIM_DURALATION = 1.8f;

    /// ViewID=20 : "WinAnim"   <ATLAS=play_anims, SPRITE=05>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(0.0f, 5), // <ATLAS=play_anims, SPRITE=05>
        new Anim.SPRITE_KEYFRAME(0.033333335f, 3), // <ATLAS=play_anims, SPRITE=03>
        new Anim.SPRITE_KEYFRAME(0.06666667f, 7), // <ATLAS=play_anims, SPRITE=07>
        new Anim.SPRITE_KEYFRAME(0.10000001f, 22), // <ATLAS=play_anims, SPRITE=16>
        new Anim.SPRITE_KEYFRAME(0.13333334f, 9), // <ATLAS=play_anims, SPRITE=09>
        new Anim.SPRITE_KEYFRAME(0.16666667f, 28), // <ATLAS=play_anims, SPRITE=1c>
        new Anim.SPRITE_KEYFRAME(0.20000002f, 11), // <ATLAS=play_anims, SPRITE=0b>
        new Anim.SPRITE_KEYFRAME(0.23333335f, 1), // <ATLAS=play_anims, SPRITE=01>
        new Anim.SPRITE_KEYFRAME(0.26666668f, 5), // <ATLAS=play_anims, SPRITE=05>
        new Anim.SPRITE_KEYFRAME(0.3f, 3), // <ATLAS=play_anims, SPRITE=03>
        new Anim.SPRITE_KEYFRAME(0.33333334f, 7), // <ATLAS=play_anims, SPRITE=07>
        new Anim.SPRITE_KEYFRAME(0.36666667f, 22), // <ATLAS=play_anims, SPRITE=16>
        new Anim.SPRITE_KEYFRAME(0.40000004f, 9), // <ATLAS=play_anims, SPRITE=09>
        new Anim.SPRITE_KEYFRAME(0.43333337f, 28), // <ATLAS=play_anims, SPRITE=1c>
        new Anim.SPRITE_KEYFRAME(0.4666667f, 11), // <ATLAS=play_anims, SPRITE=0b>
        new Anim.SPRITE_KEYFRAME(0.5f, 1), // <ATLAS=play_anims, SPRITE=01>
        new Anim.SPRITE_KEYFRAME(0.53333336f, 5, 0.25f), // <ATLAS=play_anims, SPRITE=05>
        new Anim.SPRITE_KEYFRAME(0.6333334f, 5), // <ATLAS=play_anims, SPRITE=05>
        new Anim.SPRITE_KEYFRAME(0.73333335f, 13), // <ATLAS=play_anims, SPRITE=0d>
        new Anim.SPRITE_KEYFRAME(0.9333334f, 14), // <ATLAS=play_anims, SPRITE=0e>
        new Anim.SPRITE_KEYFRAME(0.9666667f, 15), // <ATLAS=play_anims, SPRITE=0f>
        new Anim.SPRITE_KEYFRAME(1.0f, 5), // <ATLAS=play_anims, SPRITE=05>
    };
    /// <summary>
    /// Win keyframes up to 0.5 step by 1/30, cycling through the same eight sprites twice. Later
    /// frames are spaced wider, and the last keyframe sits at 1.0 against a 2.0 duration, so sprite
    /// 5 is held for the final 1.0.
    /// </summary>
    private static float WIN_ANIM_DURALATION = 2.0f;

    /// ViewID=21 : "SkilAnim"  <ATLAS=play_anims, SPRITE=0f>
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(0.0f, 15), // <ATLAS=play_anims, SPRITE=0f>
        new Anim.SPRITE_KEYFRAME(0.033333335f, 13), // <ATLAS=play_anims, SPRITE=0d>
        new Anim.SPRITE_KEYFRAME(0.06666667f, 16), // <ATLAS=play_anims, SPRITE=10>
        new Anim.SPRITE_KEYFRAME(0.10000001f, 20), // <ATLAS=play_anims, SPRITE=14>
        new Anim.SPRITE_KEYFRAME(0.13333334f, 23), // <ATLAS=play_anims, SPRITE=17>
        new Anim.SPRITE_KEYFRAME(0.16666667f, 30), // <ATLAS=play_anims, SPRITE=1e>
        new Anim.SPRITE_KEYFRAME(0.20000002f, 33), // <ATLAS=play_anims, SPRITE=21>
        new Anim.SPRITE_KEYFRAME(0.23333335f, 36), // <ATLAS=play_anims, SPRITE=24>
        new Anim.SPRITE_KEYFRAME(0.26666668f, 5), // <ATLAS=play_anims, SPRITE=05>
        new Anim.SPRITE_KEYFRAME(0.3f, 5, 0.25f), // <ATLAS=play_anims, SPRITE=05>
        new Anim.SPRITE_KEYFRAME(0.36666667f, 15), // <ATLAS=play_anims, SPRITE=0f>
    };
    /// <summary>
    /// The skill sequence's last keyframe starts at about 0.367, so with the 0.5 duration sprite 15
    /// is held for the remaining ~0.133. The frame at 0.3 carries the same extra 0.25 argument as
    /// the win frame at about 0.533.
    /// </summary>
    private static float SKIL_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// This field must stay below every keyframe array and duration it references. Static fields
    /// initialise in textual order, so moving it above them would capture null arrays and zero
    /// durations. The entry order fixes each ViewID. The ready stances are declared before the
    /// damage sequences but sit at indices 22 to 29 here. Inserting or removing an entry shifts
    /// every later index. The boolean marks looping: stand, walk and ready stances loop, while
    /// attack, damage, death, win and skill play once.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = new Anim.SPRITE_ANIMATION[]{
        ///@0		[ Pick_anim ]
        new Anim.SPRITE_ANIMATION(PICK_ANIM, PICK_ANIM_DURALATION, true),

        ///@1		[ Stand_anim_r ]
        new Anim.SPRITE_ANIMATION(STAND_R_ANIM, STAND_R_ANIM_DURALATION, true),

        ///@2		[ Stand_anim_l ]
        new Anim.SPRITE_ANIMATION(STAND_L_ANIM, STAND_L_ANIM_DURALATION, true),
        ///@3		[ Stand_anim_dmg_r ]
        new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true),

        ///@4		[ Stand_anim_dmg_l ]
        new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true),

        ///@5		[ Walk_anim_f ]
        new Anim.SPRITE_ANIMATION(WALK_F_ANIM, WALK_F_ANIM_DURALATION, true),

        ///@6		[ Walk_anim_l ]
        new Anim.SPRITE_ANIMATION(WALK_L_ANIM, WALK_L_ANIM_DURALATION, true),

        ///@7		[ Walk_anim_u ]
        new Anim.SPRITE_ANIMATION(WALK_U_ANIM, WALK_U_ANIM_DURALATION, true),

        ///@8		[ Walk_anim_r ]
        new Anim.SPRITE_ANIMATION(WALK_R_ANIM, WALK_R_ANIM_DURALATION, true),

        ///@9		[ Atack_anim_f ]
        new Anim.SPRITE_ANIMATION(ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),
        ///@10		[ Atack_anim_ld ]
        new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),

        ///@11		[ Atack_anim_l ]
        new Anim.SPRITE_ANIMATION(ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),

        ///@12		[ Atack_anim_lu ]
        new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),

        ///@13		[ Atack_anim_u ]
        new Anim.SPRITE_ANIMATION(ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),

        ///@14		[ Atack_anim_ru ]
        new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),

        ///@15		[ Atack_anim_r ]
        new Anim.SPRITE_ANIMATION(ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),

        ///@16		[ Atack_anim_rd ]
        new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),

        ///@17		[ Damage_anim_r ]
        new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false),

        ///@18		[ Damage_anim_l ]
        new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false),

        ///@19		[ Dead_anim ]
        new Anim.SPRITE_ANIMATION(DEAD_ANIM, DEAD_ANIM_DURALATION, false),

        ///@20		[ Win_anim ]
        new Anim.SPRITE_ANIMATION(WIN_ANIM, WIN_ANIM_DURALATION, false),

        ///@21		[ Skil_anim ]
        new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION, false),

        ///@22		[ AStandF ]
        new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true),
        ///@23		[ AStandLD ]
        new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true),

        ///@24		[ AStandL ]
        new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true),

        ///@25		[ AStandLU ]
        new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true),

        ///@26		[ AStandU ]
        new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true),

        ///@27		[ AStandRU ]
        new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true),

        ///@28		[ AStandR ]
        new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true),

        ///@29		[ AStandRD ]
        new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true),
    };
}
