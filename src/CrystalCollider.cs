/*
 * When an object tagged Player enters this trigger, plays the collection sound and passes this
 * crystal to GameGUI.gameGui.collectCrystal.
 */
using UnityEngine;

public class CrystalCollider : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			SoundEffect.Play(Sound.Collection);
			GameGUI.gameGui.collectCrystal(base.gameObject);
		}
	}
}
