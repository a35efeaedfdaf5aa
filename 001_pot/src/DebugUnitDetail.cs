/*
 * Test component that creates one UnitDetail view from the prefab under detail_parent on start,
 * initialises it and hides its detail button; without a prefab it does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugUnitDetail : MonoBehaviour
{

    [SerializeField]
    GameObject prefab;

    [SerializeField]
    Transform detail_parent;

    [SerializeField]
    List<TextButton> button;

    UnitDetail unit_detail;

    void Start()
    {
        if (prefab == null)
            return;

        var obj = Instantiate(prefab) as GameObject;

        unit_detail = obj.GetComponent<UnitDetail>();

        unit_detail.transform.parent = detail_parent;
        unit_detail.transform.localPosition = Vector3.zero;

        unit_detail.Init();
        unit_detail.DetailButton = false;
	}
	
	void Update () {
	
	}
}
