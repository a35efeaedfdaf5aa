/*
 * Builds and lays out the turn-order column of other players' cards in a multi-player battle. Init
 * activates one order slot per deck that has units, places a card for the first unit of each such
 * deck under it and counts these slots in cardNum. It then does an initial layout.
 * TurnPlayerOrderShow stacks the slots vertically, hides the local player's slot, enlarges the
 * turn player's and dims absent players when presence data is given.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainOtherPlayerOrder : MonoBehaviour
{
	[SerializeField]
	private GameObject[] 		orderCards;
    [SerializeField]
	private SpriteRenderer[]    orderNumSprite;
    [SerializeField]
    private GameObject          cardObject;

	private int					cardNum;
    private int                 myTrunNumber;

    protected List<BattleCardPrefab>        cardPrefab = new List<BattleCardPrefab>();

	public void Init(List<MultiBattleDeck> decks, int multiPlayerNumber)
    {
		cardNum = 0;
        myTrunNumber = multiPlayerNumber;

        for (var i = 0; i < orderCards.Length; i++)
        {
            // A deck with no units, or a slot beyond the deck count, is deactivated and adds no
            // card entry.
            if ( (decks.Count > i) && (decks[i].Units.Count > 0) )
            {
                orderCards[i].gameObject.SetActive(true);
                foreach(CharaParameter card_param in decks[i].Units)
                {
                    if(card_param != null)
                    {
                        BattleCardPrefab card = BattleCardPrefab.show(cardObject,card_param);
                        GameObjectCommon.ObjectParent(orderCards[i],card.gameObject);
                        card.cardNumber = i;
                        cardPrefab.Add(card);
                        card.gameObject.transform.localScale = new Vector3(1,1,1);
                        card.CardAlphaSet(true);
                    }
                    else
                    {
                        // A null first unit still adds a null entry, so every active slot has one
                        // entry.
                        cardPrefab.Add(null);
                    }
					// Stops after the first unit, so each deck contributes at most one card.
					break;
                }
				cardNum++;
            }
            else
            {
                orderCards[i].gameObject.SetActive(false);
            }
        }
        // Initial layout with no presence data, so alphas are left unchanged and player 0 is drawn
        // as the turn player.
        TurnPlayerOrderShow(null,0);
	}

    public void doUpdate()
    {
    }

    /// <summary>
    /// ターンプレイヤーの順番を見せる順
    /// </summary>
    /// <param name="existencePlayerManager">プレイヤーの在席状況</param>
    /// <param name="number">ターンプレイヤーの番号</param>
    public void TurnPlayerOrderShow( ExistencePlayerManager existencePlayerManager ,int number )
    {
        // Each shown slot moves Y down by 4.5, and the turn player's slot takes an extra 2. With
        // number 0 and neither slot local, slot 0 sits at (-32, 6) with scale 0.75. Y then becomes
        // 0.5, so slot 1 sits at (-33, 0.5) with scale 0.5, and the next slot at (-33, -4).
        var X = -33.0F;
        var Y = 7.0F;
        var SPACE = -4.5f;

        for (var i = 0; i < cardNum; i++)
        {
            var card = orderCards[i];
            // The local player's slot is hidden and takes no vertical space.
            if( i == myTrunNumber )
            {
                card.SetActive(false);
                continue;
            }
            
            if ( i == number)
            {
                card.transform.localPosition = new Vector3(X+1.0f, Y-1.0f, 0);
                card.transform.localScale = new Vector3(0.75f,0.75f, 1);
                Y += -2.0f;
            }
            else
            {
                card.transform.localPosition = new Vector3(X, Y, 0);
                card.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            }

            // Absent players get CardAlphaSet(false) and their order number at half alpha; present
            // ones get full alpha.
            if( existencePlayerManager != null)
            {
                if( existencePlayerManager[i])
                {
                    if (cardPrefab[i] != null) cardPrefab[i].CardAlphaSet(true);
                    orderNumSprite[i].color = new Color(1.0f,1.0f,1.0f,1);
                }
                else
                {
                    if (cardPrefab[i] != null) cardPrefab[i].CardAlphaSet(false);
                    orderNumSprite[i].color = new Color(1.0f,1.0f,1.0f,0.5f);
                }
            }

            Y += SPACE;
        }
    }

    public GameObject[] TurnPlayerOrderObjectGet()
    {
        // Returns the array itself, so changes by the caller act on this layout.
        return orderCards;
    }
}
