/*
 * Five shop screen identifiers, implicitly numbered 0 to 4 in declaration order.
 */
using UnityEngine;

[System.Serializable]
public enum ShopMenus
{
	ShopHome,
	Costumes,
	Powerups,
	Utilities,
	IAPs
}
