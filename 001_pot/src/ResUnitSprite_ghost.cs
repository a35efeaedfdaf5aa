/// <summary>
/// Holds the sprite animation table for one unit type. A private enum numbers the sprite patterns.
/// Private static keyframe arrays pair start times with those pattern numbers, and a float field
/// beside each array gives that animation's total length. The public static _animSet wraps each
/// array and its length into an Anim.SPRITE_ANIMATION with a true or false flag, and callers select
/// an animation by its position in _animSet. C# runs static field initializers in textual order, so
/// _animSet must stay below every array and length it reads; moved above them, it would capture
/// null arrays and zero lengths.
/// </summary>
public class ResUnitSprite_ghost {
    /// <summary>
    /// General time values, used for keyframe starts and animation lengths. Being const, they are
    /// fixed at compile time and can be read from any static initializer regardless of declaration
    /// order.
    /// </summary>
    private const float ANIM_FRAME_0 = (float)0;
    private const float ANIM_FRAME_1 = (float)0.5;
    private const float ANIM_FRAME_2 = (float)0.8;
    private const float ANIM_FRAME_3 = (float)1.0;
    /// <summary>
    /// Times for the attack-stand animations: STAND_1 is when they switch to the second keyframe
    /// and STAND_2 is their length.
    /// </summary>
    private const float ANIM_FRAME_STAND_0 = (float)0;
    private const float ANIM_FRAME_STAND_1 = (float)0.5;
    private const float ANIM_FRAME_STAND_2 = (float)1.0;
    private const float ANIM_FRAME_MOV_RATE = (float)1.0;
    /// <summary>
    /// Walk timing uses 0.13 steps. Keyframes start at 0, 0.13 and 0.26 against a length of 0.4
    /// (MOV_3), so the last pattern has 0.14 before the end while the first two get 0.13 each.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = (float)0.0;
    private const float ANIM_FRAME_MOV_1 = (float)0.13;
    private const float ANIM_FRAME_MOV_2 = (float)0.26;
    private const float ANIM_FRAME_MOV_3 = (float)0.4;
    /// <summary>
    /// Attack timing uses 0.1 steps. Four keyframes start at 0, 0.1, 0.2 and 0.3, and ATK_4 (0.4)
    /// is the length, so each pattern gets an equal 0.1.
    /// </summary>
    private const float ANIM_FRAME_ATK_0 = (float)0.0;
    private const float ANIM_FRAME_ATK_1 = (float)0.1;
    private const float ANIM_FRAME_ATK_2 = (float)0.2;
    private const float ANIM_FRAME_ATK_3 = (float)0.3;
    private const float ANIM_FRAME_ATK_4 = (float)0.4;

    /// <summary>
    /// Through timing uses 0.05 steps. THROUGH_0 to THROUGH_13 are the starts of 14 keyframes and
    /// THROUGH_14 (0.7) is the length, so each of the 14 patterns gets 0.05.
    /// </summary>
    private const float ANIM_FRAME_THROUGH_0 = (float)0.0;
    private const float ANIM_FRAME_THROUGH_1 = (float)0.05;
    private const float ANIM_FRAME_THROUGH_2 = (float)0.1;
    private const float ANIM_FRAME_THROUGH_3 = (float)0.15;
    private const float ANIM_FRAME_THROUGH_4 = (float)0.2;
    private const float ANIM_FRAME_THROUGH_5 = (float)0.25;
    private const float ANIM_FRAME_THROUGH_6 = (float)0.3;
    private const float ANIM_FRAME_THROUGH_7 = (float)0.35;
    private const float ANIM_FRAME_THROUGH_8 = (float)0.4;
    private const float ANIM_FRAME_THROUGH_9 = (float)0.45;
    private const float ANIM_FRAME_THROUGH_10 = (float)0.5;
    private const float ANIM_FRAME_THROUGH_11 = (float)0.55;
    private const float ANIM_FRAME_THROUGH_12 = (float)0.6;
    private const float ANIM_FRAME_THROUGH_13 = (float)0.65;
    private const float ANIM_FRAME_THROUGH_14 = (float)0.7;

    /// <summary>
    /// Pattern numbers, cast to int in every keyframe. After the explicit zeros, members count up
    /// one at a time, so inserting or removing a member shifts the number of every later member.
    /// </summary>
    private enum PAT
    {
        /// <summary>
        /// STAND_0 and MOVE_D_0 are both set to 0. Every keyframe that names STAND_0 (pick,
        /// standing, dead, win and skill) therefore shows the same pattern as the first walk-down
        /// keyframe.
        /// </summary>
        STAND_0 = 0,

        /// <summary>
        /// Walk patterns take three numbers per direction in the order down, up, right, left: down
        /// 0 to 2, up 3 to 5, right 6 to 8, left 9 to 11. This differs from the down, left, up,
        /// right order of the walk entries in _animSet.
        /// </summary>
        MOVE_D_0 = 0,       // 下
        MOVE_D_1,
        MOVE_D_2,

        MOVE_U_0,           // 上
        MOVE_U_1,
        MOVE_U_2,

        MOVE_R_0,           // 右
        MOVE_R_1,
        MOVE_R_2,

        MOVE_L_0,           // 左
        MOVE_L_1,
        MOVE_L_2,

        /// <summary>
        /// Attack patterns take four numbers per direction, starting at 12: down 12, up 16, right
        /// 20, left 24, right-up 28, right-down 32, left-up 36 and left-down 40.
        /// </summary>
        ATTACK_D_0,         // 下
        ATTACK_D_1,
        ATTACK_D_2,
        ATTACK_D_3,

        ATTACK_U_0,         // 上
        ATTACK_U_1,
        ATTACK_U_2,
        ATTACK_U_3,

        ATTACK_R_0,         // 右
        ATTACK_R_1,
        ATTACK_R_2,
        ATTACK_R_3,

        ATTACK_L_0,         // 左
        ATTACK_L_1,
        ATTACK_L_2,
        ATTACK_L_3,

        ATTACK_RU_0,         // 右上
        ATTACK_RU_1,
        ATTACK_RU_2,
        ATTACK_RU_3,

        ATTACK_RD_0,         // 右下
        ATTACK_RD_1,
        ATTACK_RD_2,
        ATTACK_RD_3,

        ATTACK_LU_0,         // 左上
        ATTACK_LU_1,
        ATTACK_LU_2,
        ATTACK_LU_3,

        ATTACK_LD_0,         // 左下
        ATTACK_LD_1,
        ATTACK_LD_2,
        ATTACK_LD_3,

        /// <summary>
        /// Through patterns run from 44 (THROUGH_0) to 57 (THROUGH_13), one for each keyframe of
        /// THROUGH_ANIM.
        /// </summary>
        THROUGH_0,
        THROUGH_1,
        THROUGH_2,
        THROUGH_3,
        THROUGH_4,
        THROUGH_5,
        THROUGH_6,
        THROUGH_7,
        THROUGH_8,
        THROUGH_9,
        THROUGH_10,
        THROUGH_11,
        THROUGH_12,
        THROUGH_13,

        /// <summary>
        /// Damage patterns follow the through patterns: DAMAGE_D is 58, DAMAGE_U 59, DAMAGE_R 60
        /// and DAMAGE_L 61.
        /// </summary>
        DAMAGE_D,
        DAMAGE_U,
        
        DAMAGE_R,
        DAMAGE_L,
        
    }

    // 待機アニメーション
    // 構え
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.STAND_0)
        
    };
    /// <summary>
    /// The pick animation is a single keyframe on pattern 0, and its length ANIM_FRAME_1 (0.5) is
    /// half the 1.0 used by the standing animations.
    /// </summary>
    private static float PICK_ANIM_DURALATION = ANIM_FRAME_1;

    // 待機 右
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.STAND_0)
        
    };
    /// <summary>
    /// Standing right and standing left both hold the single STAND_0 pattern for 1.0, so their
    /// keyframe content is identical.
    /// </summary>
    private static float STAND_R_ANIM_DURALATION = ANIM_FRAME_3;

    // 待機 左
    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.STAND_0)
        
    };
    private static float STAND_L_ANIM_DURALATION = ANIM_FRAME_3;

    // 待機 右向きダメージ
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.DAMAGE_R)
        
    };
    /// <summary>
    /// Standing damage holds pattern 60 (DAMAGE_R) or 61 (DAMAGE_L) for 1.0. That is twice the 0.5
    /// given to DAMAGE_R_ANIM and DAMAGE_L_ANIM, and these entries are built with true in _animSet
    /// while those two are built with false.
    /// </summary>
    private static float STAND_DMG_R_ANIM_DURALATION = ANIM_FRAME_3;

    // 待機 左向きダメージ
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.DAMAGE_L)
        
    };
    private static float STAND_DMG_L_ANIM_DURALATION = ANIM_FRAME_3;

    // 歩行アニメーション
    // 前進
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.MOVE_D_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1, (int)PAT.MOVE_D_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2, (int)PAT.MOVE_D_2)
    };
    /// <summary>
    /// Walking down cycles patterns 0, 1 and 2. The other walk arrays differ only in their pattern
    /// base: left 9, up 3 and right 6.
    /// </summary>
    private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_3;

    // 左
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.MOVE_L_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1, (int)PAT.MOVE_L_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2, (int)PAT.MOVE_L_2)
    };
    /// <summary>
    /// Walking left cycles patterns 9, 10 and 11 on the shared walk timing.
    /// </summary>
    private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_3;

    // 上
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.MOVE_U_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1, (int)PAT.MOVE_U_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2, (int)PAT.MOVE_U_2)
    };
    /// <summary>
    /// Walking up cycles patterns 3, 4 and 5 on the shared walk timing.
    /// </summary>
    private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_3;

    // 右
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.MOVE_R_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_1, (int)PAT.MOVE_R_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_MOV_2, (int)PAT.MOVE_R_2)
    };
    /// <summary>
    /// Walking right cycles patterns 6, 7 and 8 on the shared walk timing.
    /// </summary>
    private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_3;

    // 攻撃アニメーション
    // 下向き
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1, (int)PAT.ATTACK_D_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2, (int)PAT.ATTACK_D_2),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3, (int)PAT.ATTACK_D_3, 1)
        
    };
    /// <summary>
    /// Attacking down steps through patterns 12 to 15. Its last keyframe passes an extra argument
    /// of 1; the same extra argument appears only on the last keyframe of each attack array and of
    /// THROUGH_ANIM.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    // 左下
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_LD_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LD_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LD_2),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LD_3, 1)
        
    };
    /// <summary>
    /// Attacking left-down steps through patterns 40 to 43. It comes second among the attacks in
    /// _animSet, which orders them down, left-down, left, left-up, up, right-up, right, right-down.
    /// </summary>
    private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    // 左向き
    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_L_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1, (int)PAT.ATTACK_L_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2, (int)PAT.ATTACK_L_2),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3, (int)PAT.ATTACK_L_3, 1)
        
    };
    /// <summary>
    /// Attacking left steps through patterns 24 to 27, with the extra argument of 1 on pattern 27.
    /// </summary>
    private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    // 左上
    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_LU_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1, (int)PAT.ATTACK_LU_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2, (int)PAT.ATTACK_LU_2),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3, (int)PAT.ATTACK_LU_3, 1)
        
    };
    /// <summary>
    /// Attacking left-up steps through patterns 36 to 39, with the extra argument of 1 on pattern
    /// 39.
    /// </summary>
    private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    // 上向き
    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_U_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1, (int)PAT.ATTACK_U_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2, (int)PAT.ATTACK_U_2),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3, (int)PAT.ATTACK_U_3, 1)
        
    };
    /// <summary>
    /// Attacking up steps through patterns 16 to 19, with the extra argument of 1 on pattern 19.
    /// </summary>
    private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    // 右上
    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_RU_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RU_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RU_2),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RU_3, 1)
        
    };
    /// <summary>
    /// Attacking right-up steps through patterns 28 to 31, with the extra argument of 1 on pattern
    /// 31.
    /// </summary>
    private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    // 右向き
    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_R_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1, (int)PAT.ATTACK_R_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2, (int)PAT.ATTACK_R_2),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3, (int)PAT.ATTACK_R_3, 1)
        
    };
    /// <summary>
    /// Attacking right steps through patterns 20 to 23, with the extra argument of 1 on pattern 23.
    /// </summary>
    private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    // 右下
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_1, (int)PAT.ATTACK_RD_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_2, (int)PAT.ATTACK_RD_2),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_ATK_3, (int)PAT.ATTACK_RD_3, 1)
        
    };
    /// <summary>
    /// Attacking right-down steps through patterns 32 to 35, with the extra argument of 1 on
    /// pattern 35. Like every attack, it is built with false in _animSet.
    /// </summary>
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_4;

    // 攻撃待機 下向き

    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_D_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1, (int)PAT.ATTACK_D_3)
    };
    /// <summary>
    /// Attack-stand reuses two cells of the matching attack: the first from 0 and the last from
    /// 0.5, over a length of 1.0. For down, that is pattern 12 then pattern 15.
    /// </summary>
    private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    // 攻撃待機 左下
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_LD_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1, (int)PAT.ATTACK_LD_3)
    };
    /// <summary>
    /// Attack-stand left-down shows pattern 40, then pattern 43 from 0.5.
    /// </summary>
    private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    // 攻撃待機 左向き
    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_L_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1, (int)PAT.ATTACK_L_3)
    };
    /// <summary>
    /// Attack-stand left shows pattern 24, then pattern 27 from 0.5.
    /// </summary>
    private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    
    // 攻撃待機 左上
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_LU_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1, (int)PAT.ATTACK_LU_3)
    };
    /// <summary>
    /// Attack-stand left-up shows pattern 36, then pattern 39 from 0.5.
    /// </summary>
    private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    
    // 攻撃待機 上向き
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_U_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1, (int)PAT.ATTACK_U_3)
    };
    /// <summary>
    /// Attack-stand up shows pattern 16, then pattern 19 from 0.5.
    /// </summary>
    private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    
    // 攻撃待機 右上
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_RU_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1, (int)PAT.ATTACK_RU_3)
    };
    /// <summary>
    /// Attack-stand right-up shows pattern 28, then pattern 31 from 0.5.
    /// </summary>
    private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    // 攻撃待機 右向き
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_R_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1, (int)PAT.ATTACK_R_3)
    };
    /// <summary>
    /// Attack-stand right shows pattern 20, then pattern 23 from 0.5.
    /// </summary>
    private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    // 攻撃待機 右下
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.ATTACK_RD_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_STAND_1, (int)PAT.ATTACK_RD_3)
    };
    /// <summary>
    /// Attack-stand right-down shows pattern 32, then pattern 35 from 0.5. The eight attack-stand
    /// entries are built with true in _animSet and follow the same direction order as the attacks.
    /// </summary>
    private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;

    
    // 被ダメージアニメーション
    // 右
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.DAMAGE_R)
    };
    /// <summary>
    /// Damage right holds pattern 60 for 0.5 and is built with false in _animSet.
    /// </summary>
    private static float DAMAGE_R_ANIM_DURALATION = ANIM_FRAME_1;

    // 左
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.DAMAGE_L)
    };
    /// <summary>
    /// Damage left holds pattern 61 for 0.5, matching the right-facing version.
    /// </summary>
    private static float DAMAGE_L_ANIM_DURALATION = ANIM_FRAME_1;

    // 死亡アニメーション
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_0, (int)PAT.STAND_0)
    };
    /// <summary>
    /// Dead holds pattern 0, and its length of 1.2 is a literal rather than one of the shared time
    /// constants.
    /// </summary>
    private static float DEAD_ANIM_DURALATION = 1.2f;

    // 勝利アニメーション
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0)
    };

    /// <summary>
    /// Win holds pattern 0 for a literal 2.0, the longest length in the table.
    /// </summary>
    private static float WIN_ANIM_DURALATION = 2.0F;

    // スキルアニメーション
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, (int)PAT.STAND_0)
    
    };
    /// <summary>
    /// Skill holds pattern 0 for a literal 0.5.
    /// </summary>
    private static float SKIL_ANIM_DURALATION = 0.5f;

    // スルーアニメーション
    private static Anim.SPRITE_KEYFRAME[] THROUGH_ANIM = new Anim.SPRITE_KEYFRAME[]{
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_0, (int)PAT.THROUGH_0),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_1, (int)PAT.THROUGH_1),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_2, (int)PAT.THROUGH_2),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_3, (int)PAT.THROUGH_3),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_4, (int)PAT.THROUGH_4),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_5, (int)PAT.THROUGH_5),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_6, (int)PAT.THROUGH_6),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_7, (int)PAT.THROUGH_7),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_8, (int)PAT.THROUGH_8),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_9, (int)PAT.THROUGH_9),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_10, (int)PAT.THROUGH_10),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_11, (int)PAT.THROUGH_11),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_12, (int)PAT.THROUGH_12),
        new Anim.SPRITE_KEYFRAME( ANIM_FRAME_THROUGH_13, (int)PAT.THROUGH_13, 1)

    };
    /// <summary>
    /// Through lasts 0.7 and is the last of the 31 entries in _animSet. Counting from 0, the
    /// entries are pick 0, standing 1 to 2, standing damage 3 to 4, walks 5 to 8, attacks 9 to 16,
    /// damage 17 to 18, dead 19, win 20, skill 21, attack-stands 22 to 29 and through 30.
    /// Reordering any entry changes the index callers must use.
    /// </summary>
    private static float THROUGH_ANIM_DURALATION = ANIM_FRAME_THROUGH_14;


// ************************************************************
    public static Anim.SPRITE_ANIMATION[] _animSet = 
    {
    
         new Anim.SPRITE_ANIMATION(  PICK_ANIM, PICK_ANIM_DURALATION, true ),            // 構え
         new Anim.SPRITE_ANIMATION(  STAND_R_ANIM, STAND_R_ANIM_DURALATION, true ),      // 待機 右
         new Anim.SPRITE_ANIMATION(  STAND_L_ANIM, STAND_L_ANIM_DURALATION, true ),      // 待機 左
         new Anim.SPRITE_ANIMATION(  STAND_DMG_R_ANIM, STAND_DMG_R_ANIM_DURALATION, true ),  // 待機 右向きダメージ
         new Anim.SPRITE_ANIMATION(  STAND_DMG_L_ANIM, STAND_DMG_L_ANIM_DURALATION, true ),  // 待機 左向きダメージ

         new Anim.SPRITE_ANIMATION(  WALK_F_ANIM, WALK_F_ANIM_DURALATION, true ),        // 歩行 下
         new Anim.SPRITE_ANIMATION(  WALK_L_ANIM, WALK_L_ANIM_DURALATION, true ),        // 歩行 左
         new Anim.SPRITE_ANIMATION(  WALK_U_ANIM, WALK_U_ANIM_DURALATION, true ),        // 歩行 上
         new Anim.SPRITE_ANIMATION(  WALK_R_ANIM, WALK_R_ANIM_DURALATION, true ),        // 歩行 右

         new Anim.SPRITE_ANIMATION(  ATACK_F_ANIM, ATACK_F_ANIM_DURALATION, false),      // 攻撃 下向き
         new Anim.SPRITE_ANIMATION(  ATACK_LD_ANIM, ATACK_LD_ANIM_DURALATION, false),    // 攻撃 左下
         new Anim.SPRITE_ANIMATION(  ATACK_L_ANIM, ATACK_L_ANIM_DURALATION, false),      // 攻撃 左向き
         new Anim.SPRITE_ANIMATION(  ATACK_LU_ANIM, ATACK_LU_ANIM_DURALATION, false),    // 攻撃 左上
         new Anim.SPRITE_ANIMATION(  ATACK_U_ANIM, ATACK_U_ANIM_DURALATION, false),      // 攻撃 上向き
         new Anim.SPRITE_ANIMATION(  ATACK_RU_ANIM, ATACK_RU_ANIM_DURALATION, false),    // 攻撃 右上
         new Anim.SPRITE_ANIMATION(  ATACK_R_ANIM, ATACK_R_ANIM_DURALATION, false),      // 攻撃 右向き
         new Anim.SPRITE_ANIMATION(  ATACK_RD_ANIM, ATACK_RD_ANIM_DURALATION, false),    // 攻撃 右下

         new Anim.SPRITE_ANIMATION(  DAMAGE_R_ANIM, DAMAGE_R_ANIM_DURALATION, false ),           // ダメージ 右向き
         new Anim.SPRITE_ANIMATION(  DAMAGE_L_ANIM, DAMAGE_L_ANIM_DURALATION, false ),           // ダメージ 左向き
         new Anim.SPRITE_ANIMATION(  DEAD_ANIM, DEAD_ANIM_DURALATION, false),                    // 戦闘不能
         new Anim.SPRITE_ANIMATION(  WIN_ANIM, WIN_ANIM_DURALATION, false),                      // 勝利
         new Anim.SPRITE_ANIMATION(  SKIL_ANIM, SKIL_ANIM_DURALATION, false ),          // スキル

         new Anim.SPRITE_ANIMATION(  ASTAND_F_ANIM, ASTAND_F_ANIM_DURALATION, true ),    // 攻撃待機 下向き
         new Anim.SPRITE_ANIMATION(  ASTAND_LD_ANIM, ASTAND_LD_ANIM_DURALATION, true ),  // 攻撃待機 左下
         new Anim.SPRITE_ANIMATION(  ASTAND_L_ANIM, ASTAND_L_ANIM_DURALATION, true ),    // 攻撃待機 左向き
         new Anim.SPRITE_ANIMATION(  ASTAND_LU_ANIM, ASTAND_LU_ANIM_DURALATION, true ),  // 攻撃待機 左上
         new Anim.SPRITE_ANIMATION(  ASTAND_U_ANIM, ASTAND_U_ANIM_DURALATION, true ),    // 攻撃待機 上向き
         new Anim.SPRITE_ANIMATION(  ASTAND_RU_ANIM, ASTAND_RU_ANIM_DURALATION, true ),  // 攻撃待機 右上
         new Anim.SPRITE_ANIMATION(  ASTAND_R_ANIM, ASTAND_R_ANIM_DURALATION, true ),    // 攻撃待機 右向き
         new Anim.SPRITE_ANIMATION(  ASTAND_RD_ANIM, ASTAND_RD_ANIM_DURALATION, true ),  // 攻撃待機 右下

         new Anim.SPRITE_ANIMATION(  THROUGH_ANIM, THROUGH_ANIM_DURALATION, false ),    // スルー

    };
    

}
