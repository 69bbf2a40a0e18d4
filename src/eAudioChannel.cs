/// <summary>
/// AudioManager's channels, one AudioSource each: background music first.
/// </summary>
public enum eAudioChannel
{
	BackGround = 0,
	Channel_1 = 1,
	Channel_2 = 2
}
