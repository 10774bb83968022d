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
		// Stopping is skipped when sound is off, so a clip started earlier keeps playing if sound
		// is turned off afterwards.
		if(mbIsSoundOn)
			gameObject.GetComponent<AudioSource>().Stop();
	}
}
