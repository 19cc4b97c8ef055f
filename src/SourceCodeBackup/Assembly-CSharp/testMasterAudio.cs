using DarkTonic.MasterAudio;
using UnityEngine;


public class Master_audio_test : MonoBehaviour
{
    [SoundGroup] public string laserSound;
    [MasterCustomEvent] public string laserCustomEvent;

    [Playlist] public string playlist;

    public AudioClip clip;

    public DynamicSoundGroupCreator creator;

    // Start is called before the first frame update
    void Start()
    {
        // Sets the bus named Other to half volume once, at start.
        MasterAudio.SetBusVolumeByName("Other", 0.5f);
        DynamicSoundGroup sg = new DynamicSoundGroup();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
