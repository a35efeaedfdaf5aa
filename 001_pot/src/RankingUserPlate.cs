/*
 * Draws one entry in an event ranking list: a unit card, a name, points and a rank badge. It also
 * switches its visuals off while far from the centre. show skips null info, instantiates the
 * prefab and calls Init, and Update then handles the culling every frame.
 */
using UnityEngine;

public class RankingUserPlate : MonoBehaviour {

    [SerializeField]
    card_0 unit_card;
    [SerializeField]
    TextMesh ranking_name;

    [SerializeField]
    TextMesh ranking_value;
    [SerializeField]
    SpriteRenderer plate_renderer;
    [SerializeField]
    Sprite[] plate_image;
    [SerializeField]
    SpriteRenderer rank_renderer;
    [SerializeField]
    Sprite[] rank_image;
    [SerializeField]
    headerNum rank_num;
    [SerializeField]
    TextButton button;
    [SerializeField]
    BoxCollider2D collider;
    [SerializeField]
    GameObject not_play;
    [SerializeField]
    GameObject plate_root;



    /// <summary>
    /// Exposes the serialized TextButton so callers can hook up the row's button.
    /// </summary>
    public TextButton Button
    {
        get
        {
            return button;
        }
    }


    public static RankingUserPlate show(
        GameObject prefab, pot.UsrEventRankingInfo ranking_info, bool my, int rank)
    {
        if (ranking_info == null) return null;
        GameObject plate_go = Instantiate(prefab) as GameObject;
        RankingUserPlate plate = plate_go.GetComponent<RankingUserPlate>();

        plate.Init(ranking_info, my, rank);

        return plate;
    }


    public void Init(pot.UsrEventRankingInfo ranking_info, bool my, int rank)
    {
        if (my)
        {
            // The player's own row disables its collider. It takes the first unit of the current
            // deck and the player's name from UsrData.Status instead of from ranking_info.
            collider.enabled = false;

            plate_renderer.sprite = plate_image[0];

            unit_card.init(pot.UsrData.Status.CurrentDeck.Units[0], 0);
            ranking_name.text = pot.UsrData.Status.PlayerName;




        }
        else
        {
            unit_card.init(ranking_info.Puppet, 0);
            ranking_name.text = ranking_info.Name;
        }


        ranking_value.text = ranking_info.Point.ToString();


        // The displayed rank always comes from ranking_info.Rank, replacing the value passed in.
        rank = ranking_info.Rank;

        // Rank 0 only shows not_play and leaves the badge and number objects as they were. Ranks 1
        // to 3 index rank_image at rank - 1, so it needs at least three sprites. Higher ranks show
        // the number through headerNum.
        if (rank == 0)
        {
            not_play.SetActive(true);
        }
        else if (rank <= 3)
        {
            not_play.SetActive(false);
            rank_num.gameObject.SetActive(false);
            rank_renderer.gameObject.SetActive(true);
            rank_renderer.sprite = rank_image[(rank - 1)];
        }
        else
        {
            not_play.SetActive(false);
            rank_renderer.gameObject.SetActive(false);
            rank_num.gameObject.SetActive(true);
            rank_num.value = rank;
        }

    }


    void Update()
    {
        Vector3 pos = this.gameObject.transform.position;

        // plate_root is hidden once the world y leaves the range -20 to 20 and shown again when it
        // returns, with both ends inclusive. SetActive runs only when the state changes.
        if (plate_root.activeSelf)
        {
            if (pos.y < -20.0f || pos.y > 20.0f)
            {
                plate_root.SetActive(false);
            }
        }
        else if (pos.y >= -20.0f && pos.y <= 20.0f)
        {
            plate_root.SetActive(true);
        }
    }
}
