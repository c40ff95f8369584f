/*
 * Plays and stops sounds by SoundName over a serialized list of AudioSources, each identified by
 * the name field of a SoundClass component on its GameObject. Every lookup takes the first source
 * whose tag matches; if none does, Find returns null and the call that follows throws.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : Singleton<SoundManager>
{
	[SerializeField]
	List<AudioSource> Sounds; 

	// Use this for initialization
	void Start ()
	{
        
    }

	void Awake()
	{
		base.Awake ();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Play(SoundName n, ulong delayTime, bool isLoop)
    {
	    AudioSource sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == n);
	    // The ulong overload of AudioSource.Play takes its delay in samples, not seconds.
	    sound.Play(delayTime);

	    // Passing false leaves any loop flag already set on the source untouched.
	    if (isLoop)
        {
	        sound.loop = true;
        }
	}

	public void Play(SoundName n)
	{
		Sounds.Find (s => s.gameObject.GetComponent<SoundClass> ().name == n).Play ();

	}

	public void Play(SoundName n, ulong delayTime)
	{
		Sounds.Find (s => s.gameObject.GetComponent<SoundClass> ().name == n).Play (delayTime);
		
	}

	public void Play(SoundName n, bool isLoop)
	{
		AudioSource sound = Sounds.Find (s => s.gameObject.GetComponent<SoundClass> ().name == n);
		sound.Play ();

		if (isLoop) {
			sound.loop = true;
		}
	}

	public void Play(SoundName[] soundNames , bool isLoop, ulong delayTime)
	{
		foreach (SoundName sn in soundNames) 
		{
			AudioSource temp = Sounds.Find (s => s.gameObject.GetComponent<SoundClass> ().name == sn);
            temp.Play(delayTime);
			// Unlike the single-name overloads, the array forms assign loop directly, so false
			// turns looping off.
			temp.loop = isLoop;
		}
	}

    public void Play(SoundName[] soundNames, ulong delayTime)
    {
        foreach (SoundName sn in soundNames)
        {
            Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == sn).Play(delayTime);
        }
    }

    /// <summary>
    /// A call with only an array binds to the overload below, since C# prefers the candidate that
    /// needs no default argument.
    /// </summary>
    public void Play(SoundName[] soundNames , bool isLoop = false)
	{
		foreach (SoundName sn in soundNames) 
		{
			AudioSource temp = Sounds.Find (s => s.gameObject.GetComponent<SoundClass> ().name == sn);
			temp.Play ();
			temp.loop = isLoop;
		}
	}

	public void Play(SoundName[] soundNames)
	{
		foreach (SoundName sn in soundNames) 
		{
			Sounds.Find (s => s.gameObject.GetComponent<SoundClass> ().name == sn).Play ();
		}
	}

	public void Stop(SoundName n)
	{
		Sounds.Find (s => s.gameObject.GetComponent<SoundClass> ().name == n).Stop ();
	}

	public void StopExcept(SoundName n)
	{
		// Every source sharing the kept name goes on playing, not just the first.
		List<AudioSource> items = Sounds.FindAll (s => s.gameObject.GetComponent<SoundClass> ().name != n);
		foreach (AudioSource item in items) 
		{
			if (item.gameObject.GetComponent<SoundClass> ().name == n) 
			{
				continue;
			}

			item.Stop ();
		}
	}

	public void StopExcept(SoundName[] soundNames)
	{
		List<AudioSource> found = new List<AudioSource> ();
		foreach (SoundName sn in soundNames) 
		{
			AudioSource sound = Sounds.Find (s => s.gameObject.GetComponent<SoundClass> ().name == sn);
            found.Add(sound);
		}

		// Only the first source per listed name is spared, so a second source with the same tag is
		// stopped; a name with no source just adds null.
		foreach (AudioSource source in Sounds) 
		{
			if(!found.Contains(source))
            {
				source.Stop ();
			}
		}
	}
		
	public void StopAll()
	{
		foreach (AudioSource source in Sounds) 
		{
			source.Stop ();
		}
	}

	public AudioSource GetSound(SoundName n)
	{
		// Returns null when no source carries the name.
		return Sounds.Find (s => s.gameObject.GetComponent<SoundClass> ().name == n);
	}
	
}
