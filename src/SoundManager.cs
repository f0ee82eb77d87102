/*
 * Plays sound effects for game events through one shared instance; its AudioSource is fetched in
 * Start, so the play methods need Start to have run.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour
{
		public static SoundManager _instance;
		private AudioSource _audio;
		public AudioClip _die;
		public AudioClip _touch;
		public AudioClip mushroom;
		public AudioClip _coin;
		public AudioClip _special;
    
		void  Awake ()
		{
			// The first instance to wake stays the shared one; later copies are ignored.
			if(_instance == null)
				_instance = this;
		}
    
		// Use this for initialization
		void  Start ()
		{
			_audio = GetComponent<AudioSource>();
		}
    
		public void  Die ()
		{
			_audio.PlayOneShot(_die);
		}
    
		public void  Touch ()
		{
			_audio.PlayOneShot(_touch);
		}
    
		public void  Mushroom ()
		{
			_audio.PlayOneShot(mushroom);
		}
    
		public void  Coin ()
		{
			_audio.PlayOneShot(_coin);
		}
    
		public void  Special ()
		{
			_audio.PlayOneShot(_special);
		}
}
