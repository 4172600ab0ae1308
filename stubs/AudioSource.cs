// Stand-in for Unity's AudioSource: what would be heard is printed, "sound NAME" (the source's name,
// or the clip's for PlayOneShot).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Print("sound " + gameObject.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Engine.Print("sound " + clip.name);
		}
	}
}
