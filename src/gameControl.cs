/*
 * Turns this object into a button. A touch that begins on its GUITexture, or a mouse click, runs
 * the action named by toiminto: "End Game" quits and "Menu" loads scene 0.
 */
using System;
using UnityEngine;

[Serializable]
public class gameControl : MonoBehaviour
{
	public string toiminto;

	public virtual void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Began || !gameObject.guiTexture.HitTest(touch.position))
			{
				continue;
			}
			if (toiminto == "End Game")
			{
				Application.Quit();
			}
			if (toiminto == "Menu")
			{
				Application.LoadLevel(0);
			}
		}
	}

	public virtual void OnMouseDown()
	{
		// A GUIText reading "End Game" also quits, whatever toiminto holds.
		if (gameObject.guiText != null && gameObject.guiText.text == "End Game")
		{
			Application.Quit();
		}
		if (toiminto == "End Game")
		{
			Application.Quit();
		}
		if (toiminto == "Menu")
		{
			Application.LoadLevel(0);
		}
	}
}
