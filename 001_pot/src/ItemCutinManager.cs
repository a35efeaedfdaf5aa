/*
 * Spawns item cut-in effects on the UI at the spot on the map where an item dropped, keeping them
 * in a list. doUpdate removes entries that have ended or been destroyed.
 */
using calrivio;
using System.Collections.Generic;
using UnityEngine;

public class ItemCutinManager : MonoBehaviour {

    [SerializeField]
    private Transform child_parent;
    [SerializeField]
    private GameObject itemCutinPrefab;
    [SerializeField]
    private Camera mapCameraObject;    // カメラ。

    private List<ItemCutin> item_cutin_list = new List<ItemCutin>();

    public Camera uiCamera
    {
        get { return ui_root.instance.controlCamera; }
    }
    public void Init()
    {

    }

    /// <summary>
    /// 落とした位置とアイテム種別を指定してアイテム演出を追加
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="kind"></param>
    public void AddItemCutin(Vector3 pos, pot.ItemKind kind)
    {
        // Starts one unit above the drop point, at z = -1, before projecting.
        pos.y += 1;
        pos.z = -1;
        ItemCutin cutin = ItemCutin.show(itemCutinPrefab, pos, kind);
        cutin.transform.parent = child_parent;
        // The map camera's screen point is written as the local position. The resulting world
        // position is then converted through the UI camera's ScreenToWorldPoint.
        cutin.transform.localPosition = mapCameraObject.WorldToScreenPoint(pos);
        cutin.transform.position = uiCamera.ScreenToWorldPoint(cutin.transform.position);
        item_cutin_list.Add(cutin);
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void doUpdate()
    {
        doRelease();
    }


    /// <summary>
    /// 再生終了したアイテム演出を後始末する
    /// </summary>
    private void doRelease()
    {
        // Collects first and removes afterwards, because removing from a List while iterating it
        // with foreach throws.
        List<ItemCutin> delete_list = new List<ItemCutin>();
        foreach (ItemCutin cutin in item_cutin_list)
        {
            if (cutin == null || cutin.isEnd)
            {
                delete_list.Add(cutin);
            }
        }

        foreach (ItemCutin del in delete_list)
        {
            item_cutin_list.Remove(del);
        }
    }
}
