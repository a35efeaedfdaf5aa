/*
 * Shows a life count and sets the heart animation speed and the princess face to match it.
 */
using UnityEngine;

public class LifeHeart : MonoBehaviour {
    [SerializeField]
    private headerNum life;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private SpriteRenderer princess;
    [SerializeField]
    private Sprite[] princessFaces;
    public void SetLife(int value)
    {
        life.setValue(value);
        // Above 2 plays at normal speed with face 0; at 2 and 1 the speed rises to 2× and 4× with
        // faces 1 and 2; at 0 the animation stops on face 3; a negative value only updates the
        // number.
        if (value > 2)
        {
            animator.speed = 1f;
            this.princess.sprite = princessFaces[0];
            return;
        }
        if (value == 0)
        {
            animator.speed = 0f;
            this.princess.sprite = princessFaces[3];
            return;
        }

        if (value == 1)
        {
            animator.speed = 4f;
            this.princess.sprite = princessFaces[2];
            return;
        }
        if (value == 2)
        {
            animator.speed = 2f;
            this.princess.sprite = princessFaces[1];
            return;
        }
    }
}
