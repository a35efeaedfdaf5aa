/*
 * Relays animation events to the linked ui_summon_set as phase changes; ShowEndOne exits only when
 * the set holds a single puppet.
 */
using UnityEngine;
using pot;

public class ui_summon_anim : MonoBehaviour {
    [SerializeField]
    ui_summon_set setScript = null;

    public virtual void TapStart() {
        setScript.PhaseChangeTap();
    }

    public virtual void ShowEnd() {
        setScript.PhaseChangeExit();
    }

    public virtual void ShowEndOne() {
        if (setScript.puppetNum == 1) {
            setScript.PhaseChangeExit();
        }
    }
}
