/*
 * Shows or hides a countdown's root object and writes a count to it. Each member does nothing when
 * its serialized reference is unassigned.
 */
using UnityEngine;

public class BattleCharaCountDown : MonoBehaviour {
    [SerializeField]
    headerNum count;
    [SerializeField]
    GameObject root_parent;
    public void show()
    {
        if (root_parent == null)
        {
            return;
        }
        root_parent.SetActive(true);
    }

    public void hide()
    {
        if (root_parent == null)
        {
            return;
        }
        root_parent.SetActive(false);
    }

    public int Count
    {
        set
        {
            if (count == null)
            {
                return;
            }
            // The shown value is one more than the assigned one, capped at 9. For example, 3 shows
            // 4, and 8 or above shows 9.
            value++;
            if (value > 9)
            {
                value = 9;
            }
            count.setValue(value);
        }
    }
}
