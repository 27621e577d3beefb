/*
 * Lists three house sizes, with BigHouse fixed at value zero.
 */
using UnityEngine;

public enum HouseTypesEnum
{
	BigHouse=0,
	MedHouse,
	SmallHouse
}
