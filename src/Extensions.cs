/*
 * Extension helpers for Unity transforms and strings. They destroy all children, parse integers,
 * and fill a parent transform with one prefab instance per list entry. The instances are placed
 * under the parent, but no item data is passed to them.
 */
using UnityEngine;
using System.Collections.Generic;
using UTools;

public static class Extensions
{
	public static void DeleteAllChild (this Transform t)
	{
		GameObject childObj;
		// Destroy is deferred to the end of the frame, so childCount does not change during the
		// loop and every child is visited.
		for (int i = 0; i<t.childCount; i++) {
			childObj = t.GetChild (i).gameObject;
			GameObject.Destroy (childObj);
		}
	}

	public static void RefreshUIGrid (this Transform t)
	{
	}

	public static int ToInt (this string s)
	{
		// int.Parse throws on null or non-numeric text.
		return int.Parse (s);
	}

	public static void AddItemToGrid(this Transform t ,GameObject prefab , List< Item> items ,bool isZero)
	{
		foreach(Item i in items)
		{
			GameObject dropItem = GameObject.Instantiate(prefab ,Vector3.zero,Quaternion.identity) as GameObject;
			dropItem.transform.parent = t;
			// With isZero the instances start at zero scale and stay invisible until something
			// scales them up.
			dropItem.transform.localScale = isZero?Vector3.zero:Vector3.one;
			dropItem.transform.localPosition = Vector3.zero;
		}
	}

	public static void AddItemToGrid(this Transform t ,GameObject prefab , List< string> items)
	{
		foreach(string i in items)
		{
			GameObject dropItem = GameObject.Instantiate(prefab ,Vector3.zero,Quaternion.identity) as GameObject;
			// Throws if the prefab has no child named Number.
			dropItem.transform.Find ("Number").gameObject.SetActive(false);
			dropItem.transform.parent = t;
			dropItem.transform.localScale = Vector3.one;
		}
	}
}
