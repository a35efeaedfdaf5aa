/*
 * Adds a hit-point field and a hold flag to a base character prefab. Setting the flag also hides
 * the object while it is held. isHoldChk is true only when base data exists and no hold is set.
 */
using UnityEngine;

public class TowerCharaPrefab : BaseCharaPrefab
{
    public int hp;



    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public bool isHoldChk()
    {
        if (baseData == null) return false;
        if (this.isHoldFlag()) return false;
        return true;
    }

    public bool isHoldFlag()
    {
        if (baseData == null) return false;
        return baseData.touchHold;
    }

    public void setHoldFlag(bool flag)
    {
        if (baseData == null) return;
        baseData.touchHold = flag;
        this.gameObject.SetActive(!baseData.touchHold);
    }
}
