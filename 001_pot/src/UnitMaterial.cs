/*
 * Builds a grid of material tiles under this object from a unit list. Earlier children are
 * destroyed and the list is padded with nulls to the requested count. Each slot becomes a tile
 * showing either the placeholder or the unit's card art and level. Tiles carry their slot index as
 * Id and share the given tap handler.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;

//素材表示プレファブ
//ユーザの持っているドール
public class UnitMaterial : MonoBehaviour
{
    [SerializeField]
    public GameObject basePrefab;
    [SerializeField]
    private Sprite notSelected;

    protected List<UnitMaterialPrefab> mateData = new List<UnitMaterialPrefab>();
    public void Init(List<UsrUnitData> unit, Control.Event taped, int cnt)
    {
        
        UnitObjClear();

        Vector3 startPos = new Vector3(-(16f), 0.0f, 0.0f);
        float update_x = 8f;
        int max_x = 5;
        // Pads the caller's own list in place, and each null becomes an empty placeholder tile.
        while (unit.Count < cnt)
        {
            unit.Add(null);
        }

        for (int i = 0; i < unit.Count; ++i)
        {
            Vector3 pos = startPos;
            // Five tiles per row, 8 units apart starting at x -16, with rows 9 units down; slot 7
            // lands at x 0, y -9.
            pos.x += i % max_x * update_x;
            pos.y -= (i / max_x) * 9;
            GameObject obj = Instantiate(basePrefab, pos, Quaternion.identity) as GameObject;
            //画像は「未設定」画像に揃ってる
            obj.GetComponent<UnitMaterialPrefab>().nomal.sprite = notSelected;
            //レベル
            obj.GetComponent<UnitMaterialPrefab>().level.text = string.Empty;
            //ここではユーザデータと紐付いていない。あくまでも整理番号として扱う。
            //選ばれたかを判定している
            obj.GetComponent<UnitMaterialPrefab>().Id = i;
            // Without a handler, tiles get no tap event.
            if(taped != null){
                obj.GetComponent<UnitMaterialPrefab>().onTapedEvent = new Control.Event(taped);
            }
            //ドールがあるなら
            if (unit[i] != null)
            {
                //画像設定
                if (RuntimeData.GetCardSprite(unit[i].MstID) != null)
                {
                    obj.GetComponent<UnitMaterialPrefab>().nomal.sprite = RuntimeData.GetCardSprite(unit[i].MstID).Sprite;
                }
                //レベル設定
                obj.GetComponent<UnitMaterialPrefab>().level.text = string.Format("Lv {0}",unit[i].Level);
            }

            GameObjectCommon.ObjectParent(this.gameObject, obj);

            obj.layer = this.gameObject.layer;
            // Copies the layer to direct children only.
            for (int j = obj.transform.childCount, k = 0; k < j; ++k)
            {
                Transform child = obj.transform.GetChild(k);
                child.gameObject.layer = this.gameObject.layer;
            }
            mateData.Add(obj.GetComponent<UnitMaterialPrefab>());
        }
    }
    
    //__________________________________________________-
    //クリア
    public void UnitObjClear()
    {
        // Destroy takes effect at frame end, so childCount and the indices stay fixed while this
        // loop runs.
        for (int i = this.gameObject.transform.childCount, j = 0; j < i; ++j)
        {
            Transform child = this.gameObject.transform.GetChild(j);
            Destroy(child.gameObject);
        }
    }

}
