/*
 * Plays the game's sounds for UI and gameplay scripts. Most effects go through source with
 * PlayOneShot, so they can overlap. source1 carries the background music, which
 * stopbackgroundmusic halts, and TextTypeSource plays the typing tick on its own channel.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioSource source,source1,TextTypeSource;
	public AudioClip buttonClip,horn,gameoverclip,gamecompleteclip,collision,carbreak,TextTickSound,peopleScream,hardBreak,doorOpen,busIgnitionSound;

    public void hornSound()
    {
		Debug.Log ("horn sound play");
		source.PlayOneShot (horn);
    }

	public void BusIgnitionSound()
    {
		source.PlayOneShot (busIgnitionSound);
    }

    public void playClickSound()
    {
         source.PlayOneShot(buttonClip);
	}

	public void playGameOverClip()
    {
		source.PlayOneShot (gameoverclip);
    }

	public void playGameCompClip()
    {
		source.PlayOneShot (gamecompleteclip);
	}

	public void playCollision()
    {
		source.PlayOneShot (collision);
	}

	public void stopbackgroundmusic()
    {
		source1.Stop ();
	}

    /// <summary>
    /// This stops source, the same channel that plays every effect except the typing tick.
    /// </summary>
    public void StopCollisionSound()
    {
		Debug.Log ("on stop sound");
		source.clip = collision;
		source.Stop();
    }

	public void TextClickSound()
    {
		TextTypeSource.PlayOneShot(TextTickSound);
    }

	public void peopleScreaming()
    {
		source.PlayOneShot (peopleScream);
    }

   public void HardBreak()
    {
		source.PlayOneShot(hardBreak);
    }

	public void BusDoorOpen()
    {
		source.PlayOneShot (doorOpen);
    }
}
