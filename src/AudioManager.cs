/*
 * Plays a clip loaded from Resources under Sound/ at the world origin.
 */
using UnityEngine;

public class AudioManager
{
	public void PlaySound(string name)
	{
		AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Sound/" + name, typeof(AudioClip)), Vector3.zero);
	}
}
