/*
 * Declares a subclass of ui_material_select that adds no members of its own.
 */
using UnityEngine;

public class ui_sale_select : ui_material_select {
}
