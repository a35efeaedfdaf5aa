/// <summary>
/// Defines, as static data only, the sprite animations for one unit type. Each animation is a table
/// of keyframes that pairs a start time in seconds with a sprite index, together with a total
/// length. Shared float constants set the timing grids, so all directional variants of a kind stay
/// in step. The tables and lengths are combined into the public _animSet array in a fixed order.
/// Each entry also gets a flag that is true for the standing, walking and attack-stand sets and
/// false for the rest. Static field initializers run top to bottom, so every table must be declared
/// above _animSet or it would still be null when the array is built.
/// </summary>
public class ResUnitSprite_dragon
{
    /// <summary>
    /// Time grid for the pick, standing, stand-damage and damage tables. These keyframes use only
    /// 0.0 and 0.5, so a two-frame table with a 1.0 length shows each sprite for half a second.
    /// </summary>
    private const float ANIM_FRAME_0 = 0.0f;
    private const float ANIM_FRAME_1 = 0.5f;
    private const float ANIM_FRAME_2 = 0.8f;
    private const float ANIM_FRAME_3 = 1.0f;

    //Stand
    private const float ANIM_FRAME_STAND_0 = 0.0f;
    /// <summary>
    /// Used only by the attack-stand tables. Sprites change at 0 and 0.5, and ANIM_FRAME_STAND_2
    /// serves as their total length rather than as a keyframe.
    /// </summary>
    private const float ANIM_FRAME_STAND_1 = 0.5f;
    private const float ANIM_FRAME_STAND_2 = 1.0f;

    //Move
    private const float ANIM_FRAME_MOV_RATE = 1.0f;/* 移動のフレームレートの調整値 このパラメータを勝手に*2倍とかしてるプログラムありそうだから尊重しましょう */
    /// <summary>
    /// Walk keyframes sit 0.2 s apart. ANIM_FRAME_MOV_3 is used as the walk length rather than as a
    /// keyframe, so the third sprite also spans 0.2 s, up to the end of the 0.6 s length.
    /// </summary>
    private const float ANIM_FRAME_MOV_0 = 0.0f;
    private const float ANIM_FRAME_MOV_1 = 0.2f;
    private const float ANIM_FRAME_MOV_2 = 0.4f;
    private const float ANIM_FRAME_MOV_3 = 0.6f;

    /* 攻撃アニメーションのフレームレート(複数使いまわしているため外にだす)*/
    private const float ANIM_FRAME_ATK_0 = 0.0f;
    /// <summary>
    /// Scaling from 1.0 gives keyframes at 0, 0.1 and 0.3 and a 0.4 length (ANIM_FRAME_ATK_3). The
    /// middle sprite therefore lasts 0.2 s, and the first and last last 0.1 s each. Changing one
    /// value retimes all eight attack directions together.
    /// </summary>
    private const float ANIM_FRAME_ATK_1 = 1.0f * 0.1f;
    private const float ANIM_FRAME_ATK_2 = 1.0f * 0.3f;
    private const float ANIM_FRAME_ATK_3 = 1.0f * 0.4f;

    /// <summary>
    /// No instance state exists. Every table is static and reached through the class, so creating
    /// an instance sets nothing up.
    /// </summary>
    public ResUnitSprite_dragon()
    {
    }
    //スプライトのキーフレーム
    private static Anim.SPRITE_KEYFRAME[] PICK_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 0),
    };
    /// <summary>
    /// A single keyframe on sprite 0 means this animation shows one still image for its whole 0.5 s
    /// length.
    /// </summary>
    private static float PICK_ANIM_DURALATION = 0.5f;
    private static Anim.SPRITE_KEYFRAME[] STAND_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 1),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 2),
    };
    private static float STAND_R_ANIM_DURALATION = 1.0f;
    private static Anim.SPRITE_KEYFRAME[] STAND_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 3),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 4),
    };
    private static float STAND_L_ANIM_DURALATION = 1.0f;
    /// <summary>
    /// Stand-damage variants use sprites 47 to 50, apart from the plain standing sprites 1 to 4,
    /// with the same two-frame, 1.0 s timing.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 47),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 48),
    };
    private static float STAND_DMG_R_ANIM_DURALATION = 1.0f;
    private static Anim.SPRITE_KEYFRAME[] STAND_DMG_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 49),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_1, 50),
    };
    private static float STAND_DMG_L_ANIM_DURALATION = 1.0f;
    /// <summary>
    /// Each walk direction adds a third sprite from the 51 to 54 range after its two lower-numbered
    /// sprites. The F, L, U and R sets map to 5/6/51, 7/8/52, 9/10/53 and 11/12/54.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WALK_F_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 5),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 6),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, 51),
    };
    private static float WALK_F_ANIM_DURALATION = ANIM_FRAME_MOV_3;
    private static Anim.SPRITE_KEYFRAME[] WALK_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 7),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 8),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, 52),
    };
    private static float WALK_L_ANIM_DURALATION = ANIM_FRAME_MOV_3;
    private static Anim.SPRITE_KEYFRAME[] WALK_U_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 9),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 10),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, 53),
    };
    private static float WALK_U_ANIM_DURALATION = ANIM_FRAME_MOV_3;
    private static Anim.SPRITE_KEYFRAME[] WALK_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_0, 11),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_1, 12),
		new Anim.SPRITE_KEYFRAME(ANIM_FRAME_MOV_2, 54),
    };
    private static float WALK_R_ANIM_DURALATION = ANIM_FRAME_MOV_3;
    /// <summary>
    /// Attack keyframes step through three consecutive sprites per direction, covering 13 to 36
    /// across the eight directions in the order F, LD, L, LU, U, RU, R, RD. Only the last keyframe
    /// of each passes a third argument, 1.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ATACK_F_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 14),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 15, 1),
    };
    /// <summary>
    /// This length is a float passed by value into the SPRITE_ANIMATION constructor when _animSet
    /// is built. Assigning this field afterwards does not change the entry already created; the
    /// same holds for every length field here.
    /// </summary>
    private static float ATACK_F_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    private static Anim.SPRITE_KEYFRAME[] ATACK_LD_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 17),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 18, 1),
    };
    private static float ATACK_LD_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    private static Anim.SPRITE_KEYFRAME[] ATACK_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 20),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 21, 1),
    };
    private static float ATACK_L_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    private static Anim.SPRITE_KEYFRAME[] ATACK_LU_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 23),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 24, 1),
    };
    private static float ATACK_LU_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    private static Anim.SPRITE_KEYFRAME[] ATACK_U_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 26),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 27, 1),
    };
    private static float ATACK_U_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    private static Anim.SPRITE_KEYFRAME[] ATACK_RU_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 29),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 30, 1),
    };
    private static float ATACK_RU_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    private static Anim.SPRITE_KEYFRAME[] ATACK_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 32),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 33, 1),
    };
    private static float ATACK_R_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    private static Anim.SPRITE_KEYFRAME[] ATACK_RD_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_1, 35),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_ATK_2, 36, 1),
    };
    private static float ATACK_RD_ANIM_DURALATION = ANIM_FRAME_ATK_3;
    /// <summary>
    /// Each attack-stand table reuses the first and last sprite of the matching attack table and
    /// skips the middle one. For F that is 13 and 15 from the 13/14/15 attack sequence.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] ASTAND_F_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 13),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 15),
    };
    private static float ASTAND_F_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LD_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 16),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 18),
    };
    private static float ASTAND_LD_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 19),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 21),
    };
    private static float ASTAND_L_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_LU_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 22),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 24),
    };
    private static float ASTAND_LU_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_U_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 25),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 27),
    };
    private static float ASTAND_U_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RU_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 28),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 30),
    };
    private static float ASTAND_RU_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 31),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 33),
    };
    private static float ASTAND_R_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    private static Anim.SPRITE_KEYFRAME[] ASTAND_RD_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_0, 34),
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_STAND_1, 36),
    };
    private static float ASTAND_RD_ANIM_DURALATION = ANIM_FRAME_STAND_2;
    /// <summary>
    /// A single keyframe holds sprite 37 for the full 0.5 s; the L variant uses 38 the same way.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_R_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0, 37),
    };
    private static float DAMAGE_R_ANIM_DURALATION = 0.5f;
    private static Anim.SPRITE_KEYFRAME[] DAMAGE_L_ANIM = {
        new Anim.SPRITE_KEYFRAME(ANIM_FRAME_0,38)
    };
    private static float DAMAGE_L_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Eighteen keyframes advance one sprite index every 0.1 s, so sprite n starts at n × 0.1 s;
    /// for example, sprite 12 starts at 1.2 s.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] DEAD_ANIM = {
        new Anim.SPRITE_KEYFRAME(0.0F, 0),
        new Anim.SPRITE_KEYFRAME(0.1f, 1),
        new Anim.SPRITE_KEYFRAME(0.2f, 2),
        new Anim.SPRITE_KEYFRAME(0.3f, 3),
        new Anim.SPRITE_KEYFRAME(0.4f, 4),
        new Anim.SPRITE_KEYFRAME(0.5f, 5),
        new Anim.SPRITE_KEYFRAME(0.6f, 6),
        new Anim.SPRITE_KEYFRAME(0.7f, 7),
        new Anim.SPRITE_KEYFRAME(0.8f, 8),
        new Anim.SPRITE_KEYFRAME(0.9f, 9),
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
    /// 1.8 s is the last keyframe time, 1.7, plus one 0.1 s step, so sprite 17 is shown as long as
    /// the others.
    /// </summary>
    private static float DEAD_ANIM_DURALATION = 1.8f;
    /// <summary>
    /// Sprites 5, 3, 7, 22, 9, 28, 11 and 1 cycle in 1/30 s steps and play twice between 0 and 0.5
    /// s. The key at about 0.533 s on sprite 5 is the only one here with a third argument, 0.25.
    /// The later keys run 5, 13, 14, 15 and back to 5 at 1.0 s. 0.73333335f + 0.2f gives about
    /// 0.933, still below the next key at 0.9666667, so the times keep rising.
    /// </summary>
    private static Anim.SPRITE_KEYFRAME[] WIN_ANIM = {
		 new Anim.SPRITE_KEYFRAME(0, 5),             new Anim.SPRITE_KEYFRAME(0.033333335f, 3),             new Anim.SPRITE_KEYFRAME(0.06666667f, 7),             new Anim.SPRITE_KEYFRAME(0.10000001f, 22),             new Anim.SPRITE_KEYFRAME(0.13333334f, 9),             new Anim.SPRITE_KEYFRAME(0.16666667f, 28),             new Anim.SPRITE_KEYFRAME(0.20000002f, 11),             new Anim.SPRITE_KEYFRAME(0.23333335f, 1),             new Anim.SPRITE_KEYFRAME(0.26666668f, 5),             new Anim.SPRITE_KEYFRAME(0.3f, 3),             new Anim.SPRITE_KEYFRAME(0.33333334f, 7),             new Anim.SPRITE_KEYFRAME(0.36666667f, 22),             new Anim.SPRITE_KEYFRAME(0.40000004f, 9),             new Anim.SPRITE_KEYFRAME(0.43333337f, 28),             new Anim.SPRITE_KEYFRAME(0.46666667f, 11),             new Anim.SPRITE_KEYFRAME(0.5f, 1),             new Anim.SPRITE_KEYFRAME(0.53333336f, 5, 0.25f),             new Anim.SPRITE_KEYFRAME(0.6333334f, 5),             new Anim.SPRITE_KEYFRAME(0.73333335f, 13),             new Anim.SPRITE_KEYFRAME(0.73333335f + 0.2f, 14),             new Anim.SPRITE_KEYFRAME(0.9666667f, 15),             new Anim.SPRITE_KEYFRAME(1.0f, 5),
    };
    /// <summary>
    /// This is 0.5 + 1.5 = 2.0 s. With the last keyframe at 1.0 s, sprite 5 stays on screen for the
    /// final second.
    /// </summary>
    private static float WIN_ANIM_DURALATION = 0.5f + 1.5f;

    // 全体攻撃時のキーフレーム/AoE effect frames
    private static Anim.SPRITE_KEYFRAME[] SKIL_ANIM = {
        new Anim.SPRITE_KEYFRAME(0.0000f, 15),
        new Anim.SPRITE_KEYFRAME(0.033333335f, 13),
        new Anim.SPRITE_KEYFRAME(0.06666667f, 16),
        new Anim.SPRITE_KEYFRAME(0.10000001f, 20),
        new Anim.SPRITE_KEYFRAME(0.13333334f, 23),
        new Anim.SPRITE_KEYFRAME(0.16666667f, 30),
        new Anim.SPRITE_KEYFRAME(0.20000002f, 33),
        new Anim.SPRITE_KEYFRAME(0.23333335f, 36),
        new Anim.SPRITE_KEYFRAME(0.26666668f, 5),
        new Anim.SPRITE_KEYFRAME(0.3f * 1f, 5, 0.25f),
        new Anim.SPRITE_KEYFRAME(0.36666667f, 15),
    };
    /// <summary>
    /// The first eight keys, in 1/30 s steps, use sprites from the attack ranges (15, 13, 16, 20,
    /// 23, 30, 33, 36) before settling on 5, with a 0.25 third argument at 0.3 s as in WIN_ANIM.
    /// The last key starts at about 0.367 s, so with this 0.5 s length sprite 15 holds for roughly
    /// the final 0.133 s.
    /// </summary>
    private static float SKIL_ANIM_DURALATION = 0.5f;

    /// <summary>
    /// Entries sit at fixed positions: 0 pick, 1–2 stand, 3–4 stand-damage, 5–8 walk, 9–16 attack,
    /// 17–18 damage, 19 dead, 20 win, 21 skill and 22–29 attack-stand, 30 in all. Attack-stand
    /// follows skill rather than attack, and inserting an entry in the middle shifts every later
    /// position. The boolean argument is true only for the stand, stand-damage, walk and
    /// attack-stand entries.
    /// </summary>
    public static Anim.SPRITE_ANIMATION[] _animSet = {
        new Anim.SPRITE_ANIMATION(PICK_ANIM,PICK_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(STAND_R_ANIM,STAND_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(STAND_L_ANIM,STAND_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(STAND_DMG_R_ANIM,STAND_DMG_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(STAND_DMG_L_ANIM,STAND_DMG_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(WALK_F_ANIM,WALK_F_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(WALK_L_ANIM,WALK_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(WALK_U_ANIM,WALK_U_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(WALK_R_ANIM,WALK_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ATACK_F_ANIM,ATACK_F_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_LD_ANIM,ATACK_LD_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_L_ANIM,ATACK_L_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_LU_ANIM,ATACK_LU_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_U_ANIM,ATACK_U_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_RU_ANIM,ATACK_RU_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_R_ANIM,ATACK_R_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(ATACK_RD_ANIM,ATACK_RD_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(DAMAGE_R_ANIM,DAMAGE_R_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(DAMAGE_L_ANIM,DAMAGE_L_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(DEAD_ANIM,DEAD_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(WIN_ANIM,WIN_ANIM_DURALATION,false),
        new Anim.SPRITE_ANIMATION(SKIL_ANIM, SKIL_ANIM_DURALATION,false),

        new Anim.SPRITE_ANIMATION(ASTAND_F_ANIM,ASTAND_F_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_LD_ANIM,ASTAND_LD_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_L_ANIM,ASTAND_L_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_LU_ANIM,ASTAND_LU_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_U_ANIM,ASTAND_U_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_RU_ANIM,ASTAND_RU_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_R_ANIM,ASTAND_R_ANIM_DURALATION,true),
        new Anim.SPRITE_ANIMATION(ASTAND_RD_ANIM,ASTAND_RD_ANIM_DURALATION,true),

    };

}
