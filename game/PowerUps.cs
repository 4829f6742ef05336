/*
 * Three power-up kinds take implicit values 0 to 2 in declaration order.
 */
using UnityEngine;

[System.Serializable]
public enum PowerUps
{
	Magnetism,
	Ghost,
	Currency
}
