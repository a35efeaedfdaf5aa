/*
 * Shows a list of user units as card prefabs under the cards transform, destroying the cards that
 * the previous call created. A null list changes nothing, and null entries are skipped without
 * taking a grid slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugPartyShow : MonoBehaviour {

    [SerializeField]
    private GameObject cardPrefabObject;
    [SerializeField]
    private Transform cards;

    private List<CardPrefab> card_prefab_list = new List<CardPrefab>();

    public void Init()
    {
    }

    public void PartyShow(List<pot.UsrUnitData> list)
    {
        if (list == null)
            return;

        foreach (var c in card_prefab_list)
        {
            if (c == null)
                continue;

            Destroy(c.gameObject);
        }

        card_prefab_list.Clear();

        float card_offset = 5.5f;
        float card_offset_y = -5.5f;
        int i = 0;
        foreach (var data in list)
        {
            if (data == null)
                continue;

            var prefab = CardPrefab.show(cardPrefabObject, data, false);
            prefab.transform.parent = cards;
            // Cards go in two columns 5.5 apart, with each row 5.5 lower than the one above, so
            // the fourth card (i = 3) lands at x 5.5, y -5.5.
            prefab.transform.localPosition = new Vector3((i%2) * card_offset, (i/2) * card_offset_y, 0.0f);
            prefab.transform.localScale = cards.localScale;
            card_prefab_list.Add(prefab);

            ++i;
        }
    }
}
