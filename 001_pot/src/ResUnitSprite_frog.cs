/*
 * Holds the static animation data for the frog unit's sprite. The private PAT enum gives names to
 * sprite pattern indices, and each keyframe array pairs a time with one of those indices cast to
 * int. A float duration goes with each array, and the public _animSet bundles every array, its
 * duration and a flag into Anim.SPRITE_ANIMATION entries. The class has no methods and no instance
 * state; everything lives in static fields that the whole program shares.
 */
using UnityEngine;

public class ResUnitSprite_frog
{
    /// <summary>
    /// These general-purpose times serve the single-frame tables. ANIM_FRAME_0 is the start time of
    /// every one-keyframe table, and ANIM_FRAME_1 (0.5) is the duration for pick and damage.
    /// </summary>
    const float ANIM_FRAME_0 = 0.0f;
    const float ANIM_FRAME_1 = 0.5f;
    const float ANIM_FRAME_2 = 0.8f;
    const float ANIM_FRAME_3 = 1.0f;
    /// <summary>
    /// These are the times for the two-keyframe ASTAND tables. Keyframes sit at 0.0 and 0.5 inside
    /// a 1.0 duration, so each of the two frames gets an equal 0.5 share.
    /// </summary>
    const float ANIM_FRAME_STAND_0 = 0.0f;
    const float ANIM_FRAME_STAND_1 = 0.5f;
    const float ANIM_FRAME_STAND_2 = 1.0f;
    /// <summary>
    /// This is used as the duration of the single-keyframe stand tables, not as a keyframe time.
    /// </summary>
    const float ANIM_FRAME_MOV_RATE = 1.0f;
    /// <summary>
    /// Walk keyframes are 0.1 apart, at 0.0 through 0.3. ANIM_FRAME_MOV_4 (0.4) is the duration,
    /// which leaves the fourth frame the same 0.1 gap before the end as the others.
    /// </summary>
    const float ANIM_FRAME_MOV_0 = 0.0f;
    const float ANIM_FRAME_MOV_1 = 0.1f;
    const float ANIM_FRAME_MOV_2 = 0.2f;
    const float ANIM_FRAME_MOV_3 = 0.3f;
    const float ANIM_FRAME_MOV_4 = 0.4f;
    /// <summary>
    /// The attack timing matches the walk timing: four keyframes 0.1 apart inside a 0.4 duration.
    /// Changing one set of values does not change the other.
    /// </summary>
    const float ANIM_FRAME_ATK_0 = 0.0f;
    const float ANIM_FRAME_ATK_1 = 0.1f;
    const float ANIM_FRAME_ATK_2 = 0.2f;
    const float ANIM_FRAME_ATK_3 = 0.3f;
    const float ANIM_FRAME_ATK_4 = 0.4f;
    /// <summary>
    /// The second attack uses five keyframes 0.08 apart, at 0.0 through 0.32. Its duration is
    /// ANIM_FRAME_ATK2_5 (0.4), so each of the five frames gets 0.08 and the total length equals
    /// the four-frame attack.
    /// </summary>
    const float ANIM_FRAME_ATK2_0 = 0.0f;
    const float ANIM_FRAME_ATK2_1 = 0.08f;
    const float ANIM_FRAME_ATK2_2 = 0.16f;
    const float ANIM_FRAME_ATK2_3 = 0.24f;
    const float ANIM_FRAME_ATK2_4 = 0.32f;
    const float ANIM_FRAME_ATK2_5 = 0.4f;

    /// <summary>
    /// These are sprite pattern indices, not animation ids. The numbering is laid out by hand in
    /// fixed-size blocks per direction, so inserting or removing a frame means shifting every
    /// explicit start value after it.
    /// </summary>
    private enum PAT
    {

        /// <summary>
        /// STAND_0 and MOVE_D_0 both equal 0. Every table that shows STAND_0 therefore draws the
        /// same pattern as the first frame of the downward walk.
        /// </summary>
        STAND_0 = 0,

        /// <summary>
        /// Each four-frame block starts at a multiple of 4. For example, MOVE_R_2 resolves to 8 + 2
        /// = 10.
        /// </summary>
        MOVE_D_0 = 0, MOVE_D_1, MOVE_D_2, MOVE_D_3,
        MOVE_U_0 = 4, MOVE_U_1, MOVE_U_2, MOVE_U_3,
        MOVE_R_0 = 8, MOVE_R_1, MOVE_R_2, MOVE_R_3,
        MOVE_L_0 = 12, MOVE_L_1, MOVE_L_2, MOVE_L_3,

        /// <summary>
        /// The attack blocks continue the stride of 4 directly after the move blocks. ATTACK_D_0 is
        /// 16, so ATTACK_L_3 ends at 31.
        /// </summary>
        ATTACK_D_0 = 16, ATTACK_D_1, ATTACK_D_2, ATTACK_D_3,
        ATTACK_U_0 = 20, ATTACK_U_1, ATTACK_U_2, ATTACK_U_3,
        ATTACK_R_0 = 24, ATTACK_R_1, ATTACK_R_2, ATTACK_R_3,
        ATTACK_L_0 = 28, ATTACK_L_1, ATTACK_L_2, ATTACK_L_3,

        /// <summary>
        /// The diagonal attack blocks keep the stride of 4 and end at ATTACK_LD_3 = 47. The second
        /// attack's blocks start right after that value.
        /// </summary>
        ATTACK_RU_0 = 32, ATTACK_RU_1, ATTACK_RU_2, ATTACK_RU_3,
        ATTACK_RD_0 = 36, ATTACK_RD_1, ATTACK_RD_2, ATTACK_RD_3,
        ATTACK_LU_0 = 40, ATTACK_LU_1, ATTACK_LU_2, ATTACK_LU_3,
        ATTACK_LD_0 = 44, ATTACK_LD_1, ATTACK_LD_2, ATTACK_LD_3,

        /// <summary>
        /// The second attack's blocks have five frames, so their starts step by 5 instead of 4. For
        /// example, ATTACK2_U_0 = 53 and ATTACK2_U_4 = 57; the last block ends at ATTACK2_LD_4 =
        /// 87.
        /// </summary>
        ATTACK2_D_0 = 48, ATTACK2_D_1, ATTACK2_D_2, ATTACK2_D_3, ATTACK2_D_4,
        ATTACK2_U_0 = 53, ATTACK2_U_1, ATTACK2_U_2, ATTACK2_U_3, ATTACK2_U_4,
        ATTACK2_R_0 = 58, ATTACK2_R_1, ATTACK2_R_2, ATTACK2_R_3, ATTACK2_R_4,
        ATTACK2_L_0 = 63, ATTACK2_L_1, ATTACK2_L_2, ATTACK2_L_3, ATTACK2_L_4,

        ATTACK2_RU_0 = 68, ATTACK2_RU_1, ATTACK2_RU_2, ATTACK2_RU_3, ATTACK2_RU_4,
        ATTACK2_RD_0 = 73, ATTACK2_RD_1, ATTACK2_RD_2, ATTACK2_RD_3, ATTACK2_RD_4,
        ATTACK2_LU_0 = 78, ATTACK2_LU_1, ATTACK2_LU_2, ATTACK2_LU_3, ATTACK2_LU_4,
        ATTACK2_LD_0 = 83, ATTACK2_LD_1, ATTACK2_LD_2, ATTACK2_LD_3, ATTACK2_LD_4,

        /// <summary>
        /// The damage patterns follow immediately after the last second-attack frame (87). There is
        /// one pattern per direction, with no frame sequence.
        /// </summary>
        DAMAGE_D = 88,
        DAMAGE_U = 89,
        DAMAGE_R = 90,
        DAMAGE_L = 91,

    };

    /// <summary>
    /// Each SPRITE_KEYFRAME takes a time first and then a PAT value cast to int. A single keyframe
    /// at time 0 means the table shows one fixed pattern for its whole duration.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] PICK_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 ,(int)PAT.STAND_0 ),
    };

    /// <summary>
    /// The duration is ANIM_FRAME_1, 0.5.
    /// </summary>
    static float PICK_ANIM_DURALATION = ANIM_FRAME_1;

    static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 ,(int)PAT.STAND_0 ),
    };

    /// <summary>
    /// ANIM_FRAME_MOV_RATE gives this single-frame table a duration of 1.0.
    /// </summary>
    static float STAND_R_ANIM_DURALATION = ANIM_FRAME_MOV_RATE;

    static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM =
    {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 ,(int)PAT.STAND_0 ),
    };

    static float STAND_L_ANIM_DURALATION = ANIM_FRAME_MOV_RATE;

    /// <summary>
    /// The damaged stand shows the same STAND_0 pattern as the normal stand. Only its position in
    /// _animSet tells the two apart.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM =
    { //待機状態
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 ,(int)PAT.STAND_0) ,
    };

    static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_MOV_RATE;

    static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM =
    {   //待機状態
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 ,(int)PAT.STAND_0) ,
    };

    static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_MOV_RATE;


    /// <summary>
    /// The front walk uses the MOVE_D patterns. Across the four walk tables, the table's direction
    /// suffix and the pattern's direction suffix differ only here, where F goes with D.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM =
    { //歩行アニメーション前
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0 ,(int)PAT.MOVE_D_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1 ,(int)PAT.MOVE_D_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2 ,(int)PAT.MOVE_D_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3 ,(int)PAT.MOVE_D_3) ,
    };

    /// <summary>
    /// The duration is 0.4, which is one 0.1 step past the last keyframe time.
    /// </summary>
    static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_4;

    static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM =
    {   //歩行アニメーション左
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0 ,(int)PAT.MOVE_L_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1 ,(int)PAT.MOVE_L_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2 ,(int)PAT.MOVE_L_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3 ,(int)PAT.MOVE_L_3) ,
    };

    static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_4;

    /// <summary>
    /// The back walk uses the MOVE_U patterns 4 to 7.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM =
    { //歩行アニメーション後

        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0 ,(int)PAT.MOVE_U_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1 ,(int)PAT.MOVE_U_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2 ,(int)PAT.MOVE_U_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3 ,(int)PAT.MOVE_U_3) ,

    };

    static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_4;

    static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM =
    {   //歩行アニメーション右
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0 ,(int)PAT.MOVE_R_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1 ,(int)PAT.MOVE_R_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2 ,(int)PAT.MOVE_R_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_3 ,(int)PAT.MOVE_R_3) ,
    };

    static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_4;

    /// <summary>
    /// Only the last keyframe of each attack table passes a third argument, 1. The earlier
    /// keyframes use the two-argument form.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM =
    { //攻撃アニメーション前
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 ,(int)PAT.ATTACK_D_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 ,(int)PAT.ATTACK_D_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,(int)PAT.ATTACK_D_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3 ,(int)PAT.ATTACK_D_3, 1) ,
    };

    /// <summary>
    /// The duration is 0.4, so the final attack frame shows from 0.3 until the end.
    /// </summary>
    static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    /// <summary>
    /// The eight attack tables share the same times and differ only in their pattern block. In
    /// _animSet they are listed in the order F, LD, L, LU, U, RU, R, RD.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM =
    { //攻撃アニメーション左下
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 ,(int)PAT.ATTACK_LD_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 ,(int)PAT.ATTACK_LD_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,(int)PAT.ATTACK_LD_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3 ,(int)PAT.ATTACK_LD_3, 1) ,
    };

    static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM =
    { //攻撃アニメーション左
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 ,(int)PAT.ATTACK_L_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 ,(int)PAT.ATTACK_L_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,(int)PAT.ATTACK_L_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3 ,(int)PAT.ATTACK_L_3, 1) ,
    };

    static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM =
    { //攻撃アニメーション左上
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 ,(int)PAT.ATTACK_LU_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 ,(int)PAT.ATTACK_LU_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,(int)PAT.ATTACK_LU_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3 ,(int)PAT.ATTACK_LU_3, 1) ,
    };

    static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM =
    { //攻撃アニメーション後
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 ,(int)PAT.ATTACK_U_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 ,(int)PAT.ATTACK_U_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,(int)PAT.ATTACK_U_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3 ,(int)PAT.ATTACK_U_3, 1) ,

    };

    static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM =
    { //攻撃アニメーション右上
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 ,(int)PAT.ATTACK_RU_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 ,(int)PAT.ATTACK_RU_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,(int)PAT.ATTACK_RU_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3 ,(int)PAT.ATTACK_RU_3, 1) ,
    };

    static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM =
    { //攻撃アニメーション右
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 ,(int)PAT.ATTACK_R_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 ,(int)PAT.ATTACK_R_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,(int)PAT.ATTACK_R_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3 ,(int)PAT.ATTACK_R_3, 1) ,
    };

    static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM =
    { //攻撃アニメーション右下
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0 ,(int)PAT.ATTACK_RD_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1 ,(int)PAT.ATTACK_RD_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2 ,(int)PAT.ATTACK_RD_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_3 ,(int)PAT.ATTACK_RD_3, 1) ,
    };

    static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    /// <summary>
    /// This idle pose alternates between the first and the last frame of the front attack
    /// (ATTACK_D_0 and ATTACK_D_3). It skips the two middle frames.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM =
    { //待機状態アニメーション前
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0 ,(int)PAT.ATTACK_D_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 ,(int)PAT.ATTACK_D_3) ,
    };

    /// <summary>
    /// The duration is 1.0, so each of the two poses gets 0.5.
    /// </summary>
    static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM =
    { //待機状態アニメーション左下
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0 ,(int)PAT.ATTACK_LD_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 ,(int)PAT.ATTACK_LD_3) ,
    };

    static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM =
    { //待機状態アニメーション左
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0 ,(int)PAT.ATTACK_L_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 ,(int)PAT.ATTACK_L_3) ,
    };

    static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM =
    { //待機状態アニメーション左上
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0 ,(int)PAT.ATTACK_LU_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 ,(int)PAT.ATTACK_LU_3) ,
    };

    static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// As with the other ASTAND tables, this one takes frames 0 and 3 of its direction's attack
    /// block, here 20 and 23.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM =
    { //待機状態アニメーション後
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0 ,(int)PAT.ATTACK_U_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 ,(int)PAT.ATTACK_U_3) ,
    };

    static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM =
    { //待機状態アニメーション右上
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0 ,(int)PAT.ATTACK_RU_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 ,(int)PAT.ATTACK_RU_3) ,
    };

    static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM =
    { //待機状態アニメーション右
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0 ,(int)PAT.ATTACK_R_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 ,(int)PAT.ATTACK_R_3) ,
    };

    static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM =
    { //待機状態アニメーション右下
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0 ,(int)PAT.ATTACK_RD_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1 ,(int)PAT.ATTACK_RD_3) ,
    };

    static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    /// <summary>
    /// Each damage table has one keyframe showing the right- or left-facing damage pattern. The
    /// duration is ANIM_FRAME_1 (0.5).
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM =
{ //ダメージアニメーション右
     new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 ,(int)PAT.DAMAGE_R) ,
    };

    static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;

    static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM =
{ //ダメージアニメーション左
     new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 ,(int)PAT.DAMAGE_L) ,
    };

    static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_1;

    /// <summary>
    /// The death table shows the standing pattern only.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] DEAD_ANIM =
    { //死亡アニメーション
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 ,(int)PAT.STAND_0) ,
    };

    /// <summary>
    /// The death duration is a literal 1.2 rather than one of the named constants.
    /// </summary>
    static float DEAD_ANIM_DURALATION = 1.2f;

    static Anim.SPRITE_KEYFRAME[] WIN_ANIM =
    { //勝利アニメーション
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 ,(int)PAT.STAND_0) ,
    };

    /// <summary>
    /// The win duration is ANIM_FRAME_STAND_2 doubled, 1.0 × 2 = 2.0.
    /// </summary>
    static float WIN_ANIM_DURALATION = ANIM_FRAME_STAND_2 * 2;

    static Anim.SPRITE_KEYFRAME[] SKIL_ANIM =
    { //技アニメーション
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0 ,(int)PAT.STAND_0) ,
    };

    /// <summary>
    /// The skill table reuses ANIM_FRAME_STAND_1 as its duration, giving 0.5.
    /// </summary>
    static float SKIL_ANIM_DURALATION = ANIM_FRAME_STAND_1;


    /// <summary>
    /// The second attack's front table uses patterns 48 to 52. Its fifth keyframe carries the extra
    /// argument 1, as the last attack keyframe does.
    /// </summary>
    static Anim.SPRITE_KEYFRAME[] ATACK2_F_ANIM =
    { //攻撃アニメーション前
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_0 ,(int)PAT.ATTACK2_D_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_1 ,(int)PAT.ATTACK2_D_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_2 ,(int)PAT.ATTACK2_D_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_3 ,(int)PAT.ATTACK2_D_3) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_4 ,(int)PAT.ATTACK2_D_4, 1) ,
    };

    /// <summary>
    /// The duration is 0.4, so the fifth frame shows from 0.32 to 0.4.
    /// </summary>
    static float ATACK2_F_ANIM_DURALATION = ANIM_FRAME_ATK2_5;

    static Anim.SPRITE_KEYFRAME[] ATACK2_LD_ANIM =
    { //攻撃アニメーション左下
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_0 ,(int)PAT.ATTACK2_LD_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_1 ,(int)PAT.ATTACK2_LD_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_2 ,(int)PAT.ATTACK2_LD_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_3 ,(int)PAT.ATTACK2_LD_3) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_4 ,(int)PAT.ATTACK2_LD_4, 1) ,
    };

    static float ATACK2_LD_ANIM_DURALATION = ANIM_FRAME_ATK2_5;

    static Anim.SPRITE_KEYFRAME[] ATACK2_L_ANIM =
    { //攻撃アニメーション左
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_0 ,(int)PAT.ATTACK2_L_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_1 ,(int)PAT.ATTACK2_L_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_2 ,(int)PAT.ATTACK2_L_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_3 ,(int)PAT.ATTACK2_L_3) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_4 ,(int)PAT.ATTACK2_L_4, 1) ,
    };

    static float ATACK2_L_ANIM_DURALATION = ANIM_FRAME_ATK2_5;

    static Anim.SPRITE_KEYFRAME[] ATACK2_LU_ANIM =
    { //攻撃アニメーション左上
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_0 ,(int)PAT.ATTACK2_LU_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_1 ,(int)PAT.ATTACK2_LU_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_2 ,(int)PAT.ATTACK2_LU_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_3 ,(int)PAT.ATTACK2_LU_3) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_4 ,(int)PAT.ATTACK2_LU_4, 1) ,
    };

    static float ATACK2_LU_ANIM_DURALATION = ANIM_FRAME_ATK2_5;

    static Anim.SPRITE_KEYFRAME[] ATACK2_U_ANIM =
    { //攻撃アニメーション後
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_0 ,(int)PAT.ATTACK2_U_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_1 ,(int)PAT.ATTACK2_U_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_2 ,(int)PAT.ATTACK2_U_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_3 ,(int)PAT.ATTACK2_U_3) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_4 ,(int)PAT.ATTACK2_U_4, 1) ,

    };

    static float ATACK2_U_ANIM_DURALATION = ANIM_FRAME_ATK2_5;

    static Anim.SPRITE_KEYFRAME[] ATACK2_RU_ANIM =
    { //攻撃アニメーション右上
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_0 ,(int)PAT.ATTACK2_RU_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_1 ,(int)PAT.ATTACK2_RU_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_2 ,(int)PAT.ATTACK2_RU_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_3 ,(int)PAT.ATTACK2_RU_3) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_4 ,(int)PAT.ATTACK2_RU_4, 1) ,
    };

    static float ATACK2_RU_ANIM_DURALATION = ANIM_FRAME_ATK2_5;

    static Anim.SPRITE_KEYFRAME[] ATACK2_R_ANIM =
    { //攻撃アニメーション右
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_0 ,(int)PAT.ATTACK2_R_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_1 ,(int)PAT.ATTACK2_R_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_2 ,(int)PAT.ATTACK2_R_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_3 ,(int)PAT.ATTACK2_R_3) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_4 ,(int)PAT.ATTACK2_R_4, 1) ,
    };

    static float ATACK2_R_ANIM_DURALATION = ANIM_FRAME_ATK2_5;

    static Anim.SPRITE_KEYFRAME[] ATACK2_RD_ANIM =
    { //攻撃アニメーション右下
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_0 ,(int)PAT.ATTACK2_RD_0) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_1 ,(int)PAT.ATTACK2_RD_1) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_2 ,(int)PAT.ATTACK2_RD_2) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_3 ,(int)PAT.ATTACK2_RD_3) ,
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK2_4 ,(int)PAT.ATTACK2_RD_4, 1) ,
    };

    static float ATACK2_RD_ANIM_DURALATION = ANIM_FRAME_ATK2_5;


    /// <summary>
    /// This array must stay after every table and duration it references. C# runs static field
    /// initializers in textual order, so placing it earlier would capture null arrays and zero
    /// durations. It holds 38 entries: pick, four stand variants, four walks, eight attacks, two
    /// damage, dead, win, skill, eight ASTAND and eight second attacks. Each entry's position is
    /// its only identity, so reordering entries changes which animation any index yields. The third
    /// argument is true for the pick, stand, damaged-stand and ASTAND entries, and false for all
    /// the rest.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = {


        new Anim.SPRITE_ANIMATION( PICK_ANIM,PICK_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( STAND_R_ANIM,STAND_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( STAND_L_ANIM,STAND_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( STAND_DMG_R_ANIM,STAND_DMG_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( STAND_DMG_L_ANIM,STAND_DMG_L_ANIM_DURALATION,true),

        new Anim.SPRITE_ANIMATION( WALK_F_ANIM,WALK_F_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( WALK_L_ANIM,WALK_L_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( WALK_U_ANIM,WALK_U_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( WALK_R_ANIM,WALK_R_ANIM_DURALATION,false),

        new Anim.SPRITE_ANIMATION( ATACK_F_ANIM,ATACK_F_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK_LD_ANIM,ATACK_LD_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK_L_ANIM,ATACK_L_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK_LU_ANIM,ATACK_LU_ANIM_DURALATION,false),


        new Anim.SPRITE_ANIMATION( ATACK_U_ANIM,ATACK_U_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK_RU_ANIM,ATACK_RU_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK_R_ANIM,ATACK_R_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK_RD_ANIM,ATACK_RD_ANIM_DURALATION,false),


        new Anim.SPRITE_ANIMATION( DAMAGE_R_ANIM,DAMAGE_R_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( DAMAGE_L_ANIM,DAMAGE_L_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( DEAD_ANIM,DEAD_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( WIN_ANIM,WIN_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( SKIL_ANIM,SKIL_ANIM_DURALATION,false),


        new Anim.SPRITE_ANIMATION( ASTAND_F_ANIM,ASTAND_F_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( ASTAND_LD_ANIM,ASTAND_LD_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( ASTAND_L_ANIM,ASTAND_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( ASTAND_LU_ANIM,ASTAND_LU_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( ASTAND_U_ANIM,ASTAND_U_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( ASTAND_RU_ANIM,ASTAND_RU_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( ASTAND_R_ANIM,ASTAND_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION( ASTAND_RD_ANIM,ASTAND_RD_ANIM_DURALATION,true),


        new Anim.SPRITE_ANIMATION( ATACK2_F_ANIM,ATACK2_F_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK2_LD_ANIM,ATACK2_LD_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK2_L_ANIM,ATACK2_L_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK2_LU_ANIM,ATACK2_LU_ANIM_DURALATION ,false),

        new Anim.SPRITE_ANIMATION( ATACK2_U_ANIM,ATACK2_U_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK2_RU_ANIM,ATACK2_RU_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK2_R_ANIM,ATACK2_R_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION( ATACK2_RD_ANIM,ATACK2_RD_ANIM_DURALATION,false),

    };


}
