/*
 * A CommonDialog subclass that adds nothing to the base dialog.
 */
using UnityEngine;

public class ComebackDialog : CommonDialog
{
}
