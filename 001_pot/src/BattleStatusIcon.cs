/*
 * Instantiates an icon prefab at the origin and tags its BattleStatusIcon component with a kind.
 * Callers can later tell icons apart through Kind.
 */
using UnityEngine;

public class BattleStatusIcon : MonoBehaviour
{
    pot.BattleStatusIconKind _kind; // アイコンの識別

    public pot.BattleStatusIconKind Kind
    {
        get { return _kind; }
        set { _kind = value; }
    }

    public static BattleStatusIcon show(GameObject prefab, pot.BattleStatusIconKind kind)
    {
        GameObject obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
        BattleStatusIcon icon = obj.GetComponent<BattleStatusIcon>();
        icon.Init(kind);
        return icon;
    }

    public void Init(pot.BattleStatusIconKind kind)
    {
        this.Kind = kind;
    }
}
