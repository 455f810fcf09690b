using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Bodies of coroutines whose scripts create them as classes.
/// </summary>
namespace CompilerGenerated
{
	public abstract class Generator : IEnumerator
	{
		protected IEnumerator body;

		public object Current
		{
			get { return body.Current; }
		}

		public bool MoveNext()
		{
			return body.MoveNext();
		}

		public void Reset()
		{
			body.Reset();
		}
	}

	/// <summary>
	/// BlinkText.Start: hides and shows the GUIText of textAnchor every interval seconds while the object lives.
	/// </summary>
	public class BlinkTextStart : Generator
	{
		public BlinkTextStart(BlinkText self)
		{
			body = Blink(self);
		}

		private static IEnumerator Blink(BlinkText self)
		{
			while (self)
			{
				yield return new WaitForSeconds(self.interval);
				self.textAnchor.guiText.enabled = !self.textAnchor.guiText.enabled;
			}
		}
	}

	/// <summary>
	/// Car.playHangtime: plays the clip once on audio_hangtime and waits for its length.
	/// </summary>
	public class CarPlayHangtime : Generator
	{
		public CarPlayHangtime(object clip, Car self)
		{
			body = Play((AudioClip)clip, self);
		}

		private static IEnumerator Play(AudioClip clip, Car self)
		{
			self.audio_hangtime.audio.PlayOneShot(clip);
			yield return new WaitForSeconds(clip.length);
		}
	}
}
