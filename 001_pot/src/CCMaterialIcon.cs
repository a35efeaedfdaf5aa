/*
 * Sets the card sprite for a class-change material kind from its master-list resource name. A
 * missing renderer or a missing entry leaves the sprite unchanged.
 */
using UnityEngine;

/// <summary>
/// クラスチェンジ素材のイメージ
/// </summary>
public class CCMaterialIcon : ItemIcon {

    [SerializeField]
    SpriteRenderer card;


    public void SetSprite( pot.CC_Material kind )
    {
        if (card == null) return;

        var listData = pot.MstData.LibraryClassChangeListData.Get(kind);

        if (listData == null) return;

        card.sprite = RuntimeData.GetCCMaterialCardSprite(listData.ResName);
    }
}
