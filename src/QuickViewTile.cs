/*
 * Preview board cell; its behavior comes from QuickViewComponent.
 */
using UnityEngine;

public class QuickViewTile : QuickViewComponent {

}
