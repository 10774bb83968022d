using UnityEngine;

/// <summary>
/// The sound and vibration flags live only in this instance and start on. Nothing here saves them.
/// </summary>
public class SoundMgr : MonoBehaviour {
	
	bool mbSound = true;
	bool mbVibration = true;

	public bool mbIsSoundOn
	{
		get
		{
			return mbSound;
		}
		set
		{
			mbSound = value;
		}
	}


	public bool mbIsVibrationOn
	{
		get
		{
			return mbVibration;
		}
		set
		{
			mbVibration = value;
		}
	}

	public void PlayDeadSound()
	{
		if(mbIsSoundOn)
		gameObject.GetComponent<AudioSource>().Play();

		
	}

	public void VibrateDevice()
	{
		if(mbIsVibrationOn)
		{
		}  
	}

	public void PlayBackgroundSound()
	{
		if(mbIsSoundOn)
			gameObject.GetComponent<AudioSource>().Play();
	}

	public void StopBackgroundSound()
	{
		// Stops whether or not sound is on, so a clip started before sound was turned off ends too.
		gameObject.GetComponent<AudioSource>().Stop();
	}
}
