/*
 * Shows a sprite for where a unit type is placed, derived from its move type and put position.
 */
using UnityEngine;

public class PlaceLabel : MonoBehaviour
{
    public enum PlacePosition
    {
        _none_,
        ground_forward,
        sky_forward,
        ground_backward,
        sky_backward,
    }

    [SerializeField] private Sprite[] spriteSets;
    [SerializeField] private Transform left;
    [SerializeField] private SpriteRenderer text;
    [SerializeField] private PlacePosition value = PlacePosition.ground_backward;

    public static PlacePosition GetPlacePosition(pot.MstDollTypeData type_data)
    {
        // Move type gives 0 for ground and 1 for sky; forward adds 1 and backward adds 3. So
        // ground forward is 1, sky forward 2, ground backward 3 and sky backward 4, matching the
        // enum order.
        int position = (int)PlacePosition._none_;
        switch (type_data.MoveType)
        {
            case pot.PlaceType.ground:
                position = 0;
                break;
            case pot.PlaceType.sky:
                position = 1;
                break;
        }

        switch (type_data.PutPosition)
        {
            case pot.PutPosition._none_:
                break;
            case pot.PutPosition.forward:
                position++;
                break;

            case pot.PutPosition.backward:
                position += 3;
                break;
        }
        return (PlacePosition)position;
    }

    public void setValue(PlacePosition place_pos)
    {
        this.value = place_pos;

        if (place_pos == 0)
        {
            this.text.sprite = null;
            return;
        }
        if ((int)value - 1 < 0)
        {
            this.text.sprite = null;
            return;
        }
        // _none_ clears the sprite; otherwise the enum value minus one indexes spriteSets, so
        // ground_forward uses entry 0 and sky_backward uses entry 3.
        this.text.sprite = spriteSets[(int)value - 1];
    }
}
