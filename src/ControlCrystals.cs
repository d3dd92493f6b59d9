/*
 * Spins the listed crystals about their y axis every 0.05 s and destroys those that have been
 * deactivated, after Start copies the inspector array into a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ControlCrystals : MonoBehaviour
{
	public GameObject[] arrayCrystals;

	private List<GameObject> activeCrystals;

	private void Start()
	{
		this.activeCrystals = new List<GameObject>();
		for (int i = 0; i < this.arrayCrystals.Length; i++)
		{
			this.activeCrystals.Add(this.arrayCrystals[i]);
		}
		base.InvokeRepeating("RotateCrystals", 0.05f, 0.05f);
	}

	private void Update()
	{
	}

	private void RotateCrystals()
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		for (int i = 0; i < this.activeCrystals.Count; i++)
		{
			if (this.activeCrystals[i].activeSelf)
			{
				if (GamePlay.otherversion != OtherVersion.WhiteBoard)
				{
					// 10 degrees per 0.05 s tick, about 200 degrees a second.
					this.activeCrystals[i].transform.Rotate(0f, 10f, 0f);
				}
			}
			else
			{
				// Returning right after removal means at most one crystal is dropped per tick.
				UnityEngine.Object.Destroy(this.activeCrystals[i]);
				this.activeCrystals.RemoveAt(i);
				return;
			}
		}
	}
}
