/*
 * A CommonDialog subclass that adds nothing to the base dialog.
 */
using Calrivio;
using UnityEngine;
using mx4;
using pot;

public class GameOverAnime : CommonDialog
{
}
