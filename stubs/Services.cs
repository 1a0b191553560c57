// Stand-ins for the outside services the game calls: the sound library's static SoundManager (the
// audio device's stand-in: an effect played is a log line, none while effects are muted), and the
// ad and leaderboard services, which each log one line. Nothing is shown, played or sent.
using UnityEngine;

public static class SoundManager
{
    static bool sfxMuted;

    public static void PlaySFX(string name, bool loop)
    {
        if (!sfxMuted)
            Debug.Log("sound: " + name);
    }

    public static void MuteSFX(bool mute)
    {
        sfxMuted = mute;
    }

    public static void MuteMusic(bool mute)
    {
        Debug.Log(mute ? "music: off" : "music: on");
    }
}

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void ShowFullScreen()
    {
        Debug.Log("ads: full-screen ad (stand-in, nothing shown)");
    }
}

public class GameCenterManager
{
    public static GameCenterManager Instance = new GameCenterManager();

    public void ShowLeaderBoard()
    {
        Debug.Log("leaderboard: shown (stand-in, nothing sent)");
    }
}
