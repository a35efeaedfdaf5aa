/*
 * Login-bonus screen that adds nothing to BaseUiLoginBonus.
 */
using UnityEngine;

public class ui_login_bonus_continuity : BaseUiLoginBonus
{
}
