/*
 * Plays clips loaded from Resources/Sounds by name, on a given AudioSource or on its own, made on
 * a new "SoundManager" object.
 */
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    public class SoundManager
    {
        private readonly AudioSource _audioSource = new GameObject("SoundManager").AddComponent<AudioSource>();

        public void PlaySound(string soundName, AudioSource audioSource = null)
        {
            AudioSource source = audioSource ?? _audioSource;
            source.clip = Resources.Load<AudioClip>("Sounds/" + soundName);
            source.Play();
        }
    }
}
