/*
 * Plays the rarity reveal for one summoned unit. Awake takes the unit from UsrData.GachaUnits at
 * the result list's puppetoNum index, requests its doll and starts a coroutine that runs Init once
 * resources finish loading. Setting MainPhase zeroes the timer and starts that phase's animation
 * or effect. Update then walks n_effect, r_effect and sr_effect in turn, dropping to end as soon
 * as the unit's rarity is below the next tier. The static ResultList is shared so each phase can
 * make the list wait on or run its fade, and a screen tap fades out at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pot;

public class ui_summon_direction : MonoBehaviour {
    [SerializeField]
    TextButton screen_button;
    [SerializeField]
    SpriteRenderer chara_sprite;
    [SerializeField]
    SpriteRenderer back_sprite;
    [SerializeField]
    GachaDirection gacha_direction;
    [SerializeField]
    RarityKind debug_rarity;

    public enum Phase//演出のフェーズ
    {
        _none,
        init,
        n_effect, r_effect, sr_effect,
        rarity_effect,
        fadeOutWait,
        end,
        exit
    }
    private Phase _phase;

    /// <summary>
    /// Static, so it must be set before this component's Awake runs; Awake indexes the summon units
    /// by its puppetoNum.
    /// </summary>
    private static ui_summon_result_list _result_list = null;
    public static ui_summon_result_list ResultList {
        set {
            _result_list = value;
        }
        get {
            return _result_list;
        }
    }

    /// <summary>
    /// Yields until RuntimeData.loadResource finishes, so Init can read the doll sprite that Awake
    /// requested.
    /// </summary>
    public IEnumerator WaitloadResource() {
        // load wait
        yield return StartCoroutine(RuntimeData.loadResource());
        // init process
        Init();
    }

    /// <summary>
    /// Seconds the current effect phase lasts before Update moves on; each effect phase overwrites
    /// it with one of the three delays below.
    /// </summary>
    float effect_delay = 1.5f;
    float EffectDelay1 = 0.4f;
    float EffectDelay2 = 1.0f;
    float EffectDelay3 = 1.8f;
    float effect_timer = 0f;

    GameObject effect_obj = null;
    RarityKind gacha_rarity = RarityKind.N;
    /// <summary>
    /// Every assignment zeroes effect_timer, so each phase's delay counts from the moment the phase
    /// is set.
    /// </summary>
    public Phase MainPhase {
        set {
            _phase = value;
            effect_timer = 0f;
            switch (_phase) {
                case Phase.n_effect:
                    gacha_direction.AnimStart(gacha_rarity);
                    effect_delay = EffectDelay1;
                    if (gacha_unit != null) {
                        // The effect and all its children are moved to this object's layer so they
                        // draw on the same layer as the rest of the reveal.
                        effect_obj = EffectManager.createEffect(46, 1, new Vector3(0f, 0f, -29f), Quaternion.identity, transform);
                        GameObjectCommon.ChildLayerUnifyAll(effect_obj, gameObject.layer);
                        effect_obj.layer = gameObject.layer;
                    }
                    break;
                case Phase.r_effect:
                    effect_delay = EffectDelay2;
                    if (gacha_unit != null) {
                        effect_obj = EffectManager.createEffect(47, 1, new Vector3(0f, 0f, -29f), Quaternion.identity, transform);
                        GameObjectCommon.ChildLayerUnifyAll(effect_obj, gameObject.layer);
                        effect_obj.layer = gameObject.layer;
                    }
                    break;
                case Phase.sr_effect:
                    effect_delay = EffectDelay3;
                    if (gacha_unit != null) {
                        effect_obj = EffectManager.createEffect(48, 1, new Vector3(0f, 0f, -29f), Quaternion.identity, transform);
                        GameObjectCommon.ChildLayerUnifyAll(effect_obj, gameObject.layer);
                        effect_obj.layer = gameObject.layer;
                    }
                    break;
                case Phase.rarity_effect:
                    gacha_direction.RarityAnimStart(gacha_rarity);
                    ui_root.instance.SE("11_召喚結果");
                    break;
                case Phase.end:
                    break;
            }
        }
    }
    /// <summary>
    /// Static, so the last unit stays reachable after this object is gone; Awake overwrites it on
    /// each reveal.
    /// </summary>
    public static UsrUnitData gacha_unit = null;//ユニットのデータ
    // Use this for initialization
    void Awake() {
        if (ResultList != null) {
            ui_summon_result_list.direction_secne = this;
        }
        ui_root.instance.BGM("81_進化");
        // Plain assignment replaces any handler already on the button instead of adding one.
        screen_button.onTapedEvent = new Control.Event(screenButton_onTaped);
        // result unit sprite
        UsrSummonResult summon_result = UsrData.GachaUnits;
        gacha_unit = summon_result.Units[ResultList.puppetoNum];
        // A null slot in the summon units gets a standalone unit with a fixed master ID, so the
        // reveal still has a doll to load.
        if (gacha_unit == null)
        {
            // tutorial gacha direction
            gacha_unit = UsrUnitData.createStandalone(26000200 ,0);
        }        
        // request doll
        RuntimeData.requestLoadDoll(gacha_unit.MstUnitData);
        // wait loading
        StartCoroutine(WaitloadResource());
    }
    void Init() {
        if (gacha_unit != null) {
            chara_sprite.sprite = RuntimeData.GetDollSprite(gacha_unit.MstID).Sprite;
            // Alpha starts at zero, so the sprite is invisible until something raises it.
            chara_sprite.color = new Color(1f, 1f, 1f, 0f);
            gacha_rarity = gacha_unit.Rarity;
        }
    }
    void Update() {
        // Update never leaves _none or init by itself; until MainPhase is set, each frame only
        // asks the result list to keep waiting on its fade.
        switch (_phase) {
            case Phase._none:
            case Phase.init:
                ResultList.DirectionFadeWait();
                break;
            case Phase.n_effect:
            case Phase.r_effect:
            case Phase.sr_effect:
                // Example: an R unit runs n_effect for 0.4 s, then r_effect for 1.0 s, then end;
                // an N unit goes from n_effect straight to end.
                if (effect_timer >= effect_delay) {
                    // end is the default, so sr_effect, and any rarity that does not reach the
                    // next tier, finishes here.
                    Phase next_phase = Phase.end;
                    switch (_phase) {
                        case Phase.n_effect:
                            if (gacha_rarity >= RarityKind.R) {
                                next_phase = Phase.r_effect;
                            }
                            break;
                        case Phase.r_effect:
                            if (gacha_rarity >= RarityKind.SR) {
                                next_phase = Phase.sr_effect;
                            }
                            break;
                    }
                    MainPhase = next_phase;
                } else {
                    // The timer only grows while it is below the delay, so the switch happens on
                    // the first frame that finds the delay reached.
                    effect_timer += Time.deltaTime;
                }
                break;
            case Phase.fadeOutWait:
                ResultList.DirectionFadeWait();
                break;
            case Phase.end:
                break;
            case Phase.exit:
                // DirectionFadeOut is called on every frame that stays in exit.
                ResultList.DirectionFadeOut();
                break;
        }
    }
    public void screenButton_onTaped(Control sender, int id, int status) {
        // A tap fades out from any phase, without waiting for the effects to finish.
        ResultList.DirectionFadeOut();
    }
}
