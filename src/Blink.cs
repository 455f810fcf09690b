/*
 * Blinks a cursor glyph in the attached GUI text while a watched text stays empty, fading its
 * colour back and forth between color1 and color2. Blinking stops on any key press, or at Start if
 * the watched text already holds something. Update restarts it with an "i" or "|" glyph whenever
 * the watched text is empty again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Blink : MonoBehaviour
{
	public GUIText textToWatch;

	public Color color1;

	public Color color2;

	public float speed;

	public bool useOther;

	/// <summary>
	/// False means timer rises each frame, true means it falls.
	/// </summary>
	private bool direction;

	/// <summary>
	/// Lerp weight that bounces between 0 and 1; it can pass either end by one frame's step, which
	/// Color.Lerp clamps.
	/// </summary>
	private float timer;

	private bool stopBlinking;

	public Blink()
	{
		this.speed = 1f;
		this.direction = false;
		this.timer = 0f;
		this.stopBlinking = false;
	}

	public virtual void Start()
	{
		if (textToWatch.text != "")
		{
			this.stopBlinking = true;
		}

	}

	public virtual void Update()
	{
		if (!this.stopBlinking)
		{
			if (Input.anyKey)
			{
				this.stopBlinking = true;
			}
			else
			{
				this.FadeInFadeOut();
			}

		}
		else if (textToWatch.text == "")
		{
			if (useOther)
			{
				this.guiText.text = "i";
				this.stopBlinking = false;
			}
			else
			{
				this.guiText.text = "|";
				this.stopBlinking = false;
			}

		}

	}

	public virtual IEnumerator a(object t)
	{
		var show = false;
		if ((show ^= true))
		{
			if (this.guiText.text == "i")
			{
				this.guiText.text = "";
			}
			else
			{
				this.guiText.text = "i";
			}

		}

		yield return new WaitForSeconds(0.4f);
	}

	public virtual void FadeInFadeOut()
	{
		if (this.direction == false)
		{
			this.timer += Time.deltaTime * this.speed;
		}
		else
		{
			this.timer -= Time.deltaTime * this.speed;
		}

		// With speed 1, timer 0.98 plus a 0.05 frame step gives 1.03, so the direction flips and
		// later frames count down.
		if (this.timer >= 1)
		{
			this.direction = true;
		}

		if (this.timer <= 0)
		{
			this.direction = false;
		}

		this.guiText.material.color = Color.Lerp(color1, color2, timer);
	}

	public virtual void Main()
	{
	}
}
