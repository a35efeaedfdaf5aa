/*
 * Shows a treasure box that opens to reveal an acquired item card. show instantiates the prefab
 * and calls Init, which stores the item, picks the sprite set from the item's container kind and
 * spawns an AcquireCard under item_parent. Animation is driven through animeState: AnimeStart
 * moves to open, Anime_OpenEnd to show and Anime_ShowEnd to end, while the BoxAnime_ methods swap
 * the box frame sprite. Callers poll isEnd to learn when the sequence is over.
 */
using UnityEngine;
using pot;

public class AcquireTreasureBox : MonoBehaviour
{
    [SerializeField]
    GameObject acquireCardPrefab;
    [SerializeField]
    Sprite[] wood_sprite;
    [SerializeField]
    Sprite[] bronze_sprite;
    [SerializeField]
    Sprite[] silver_sprite;
    [SerializeField]
    Sprite[] gold_sprie;
    [SerializeField]
    Transform item_parent;
    [SerializeField]
    Animator _animator;
    [SerializeField]
    SpriteRenderer box_sprite;
    AcquireCard acquire_card;
	UsrItemContainer item_data;
    /// <summary>
    /// Stays silver until Init copies the item's containerKind; Init returns early on a null item,
    /// which leaves this default and creates no card.
    /// </summary>
    ContainerKind container_kind = ContainerKind.silver;

    public AcquireCard Card { get { return acquire_card; } }
	public UsrItemContainer ItemData { get { return item_data; } }

    /// <summary>
    /// Returns frame i of the current kind's sprite array, or null when the array is too short; for
    /// example, a two-sprite array gives null for i = 2, which clears the box sprite.
    /// </summary>
    Sprite GetContainerSprite(int i)
    {
        Sprite[] sprites = GetContainerSpriteArray(container_kind);
        if (sprites.Length <= i)
        {
            return null;
        }
        return sprites[i];
    }

    Sprite[] GetContainerSpriteArray(ContainerKind kind)
    {
        switch (kind)
        {
            // _none_ and any unlisted kind fall back to the wood sprites, so every kind yields an
            // array.
            case ContainerKind._none_:
            case ContainerKind.wood:
                return wood_sprite;
            case ContainerKind.bronze:
                return bronze_sprite;
            case ContainerKind.silver:
                return silver_sprite;
            case ContainerKind.gold:
                return gold_sprie;
            default:
                return wood_sprite;
        }
    }

    public enum AnimeState
    {
        _none_ = 0,
        open = 1,
        show,
        stay,
        end
    };

    AnimeState _anime_state;
    /// <summary>
    /// Write-only: stores the state and passes it to the animator's integer parameter "state" as 0
    /// to 3; end instead freezes the animator by setting its speed to 0 and leaves the parameter as
    /// it was.
    /// </summary>
    public AnimeState animeState
    {
        set
        {
            _anime_state = value;
            switch (_anime_state)
            {
                case AnimeState._none_:
                    _animator.SetInteger("state", 0);
                    break;
                case AnimeState.open:
                    _animator.SetInteger("state", 1);
                    break;
                case AnimeState.show:
                    _animator.SetInteger("state", 2);
                    break;
                case AnimeState.stay:
                    _animator.SetInteger("state", 3);
                    break;
                case AnimeState.end:
                    _animator.speed = 0;
                    break;
            }
        }
    }

    public void AnimeStart()
    {
        animeState = AnimeState.open;
    }

    public void Anime_OpenEnd()
    {
        animeState = AnimeState.show;
    }

    public void Anime_ShowEnd()
    {
        animeState = AnimeState.end;
    }

    public void BoxAnime_1()
    {
        box_sprite.sprite = GetContainerSprite(0);
    }

    public void BoxAnime_2()
    {
        box_sprite.sprite = GetContainerSprite(1);
    }

    public void BoxAnime_3()
    {
        box_sprite.sprite = GetContainerSprite(2);
    }

    /// <summary>
    /// Becomes true once Anime_ShowEnd, or a direct set to end, has run.
    /// </summary>
    public bool isEnd
    {
        get
        {
            return _anime_state == AnimeState.end;
        }
    }

    public static AcquireTreasureBox show(GameObject prefab, UsrItemContainer item, Control.controlTouchEvent move_event)
    {
        GameObject gameObject = (GameObject)Instantiate(prefab);
        AcquireTreasureBox controller = gameObject.GetComponent<AcquireTreasureBox>();
        controller.Init(item, move_event);
        return controller;
    }

    public void Init(UsrItemContainer item, Control.controlTouchEvent move_event)
    {
        if (item == null)
        {
            return;
        }
        item_data = item;
        container_kind = item.containerKind;
        box_sprite.sprite = GetContainerSprite(0);
        if (item == null)
        {
            return;
        }
        // The card is placed at the local origin of item_parent, and its whole hierarchy is given
        // this box's layer.
        acquire_card = AcquireCard.show(acquireCardPrefab, item, move_event);
        acquire_card.transform.parent = item_parent;
        acquire_card.transform.localPosition = Vector3.zero;
        GameObjectCommon.ChildLayerUnifyAll(acquire_card.gameObject, gameObject.layer);
    }
}
