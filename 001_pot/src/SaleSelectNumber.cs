/*
 * Holds a public list of number sprites, empty by default.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaleSelectNumber : MonoBehaviour {
    public List<Sprite> numberSprite = new List<Sprite>();
}
