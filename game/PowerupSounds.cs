/*
 * Two power-up sound identifiers; reordering them changes their underlying integer values.
 */
using UnityEngine;

[System.Serializable]
public enum PowerupSounds
{
	CurrencyCollection,
	PowerupCollection
}
